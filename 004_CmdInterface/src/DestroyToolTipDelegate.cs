namespace CmdInterface
{
	/// <summary>
	/// Delegate for the UI to destroy the current tooltip
	/// </summary>
	public delegate bool DestroyToolTipDelegate ();
}
