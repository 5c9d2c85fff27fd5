/*
 * Signature for looking up a string resource by its name.
 */
namespace CmdInterface
{
	public delegate string FindStringResourceDelegate (string name);
}
