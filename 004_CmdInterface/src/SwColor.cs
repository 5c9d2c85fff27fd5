namespace CmdInterface
{
	/// <summary>
	/// Selection colors one to six, numbered from zero, passed to GetColor.
	/// </summary>
	public enum SwColor : int
	{
		SelectionColor1 = 0,
		SelectionColor2,
		SelectionColor3,
		SelectionColor4,
		SelectionColor5,
		SelectionColor6
	};
}
