namespace CmdInterface
{
	/// <summary>
	/// Delegate for raising callout change events
	/// </summary>
	/// <param name="callout"></param>
	public delegate void UserChangedManipulatorEventHandler (ManipulatorEntry_c callout);
}
