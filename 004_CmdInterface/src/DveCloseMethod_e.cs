namespace CmdInterface
{
	/// <summary>
	/// How a direct-edit session closed. eInternal is zero, so a default value reads as an internal
	/// close.
	/// </summary>
	public enum DveCloseMethod_e
	{
		eInternal = 0,
		eExternal,
		eAbort,
		// The name the couplers' Abort uses.
		CANCEL = eAbort
	};
}
