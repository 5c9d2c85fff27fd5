namespace CmdInterface
{
	/// <summary>
	/// An Dialog Interface for the Flow Chart Command
	/// </summary>
	internal interface IXlInterface
	{
		/// <summary>
		/// Executes the editing of a new XL file
		/// </summary>
		/// <returns>True if it worked, false if not</returns>
		bool Open ();
	}
}
