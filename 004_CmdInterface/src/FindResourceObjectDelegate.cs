/*
 * Signature for looking up any resource object by its name.
 */
namespace CmdInterface
{
	public delegate object FindResourceObjectDelegate (string name);
}
