using CoreInterface;

namespace CmdInterface
{
	/// <summary>
	/// Delegate for the UI to display a message in a MessageBox
	/// </summary>
	public delegate bool DisplayMessageBoxDelegate (
		CoreStatus_c status);
}
