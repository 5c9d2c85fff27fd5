/*
 * Six selection colour slots numbered 0 to 5, each also reachable under a lower-case alias with
 * the same value.
 */
namespace CmdInterface
{
	public enum SwColor : int
	{
		SelectionColor1 = 0,
		SelectionColor2,
		SelectionColor3,
		SelectionColor4,
		SelectionColor5,
		SelectionColor6,
		// The names the pages use.
		color_selection1 = SelectionColor1,
		color_selection2 = SelectionColor2,
		color_selection3 = SelectionColor3,
		color_selection4 = SelectionColor4,
		color_selection5 = SelectionColor5,
		color_selection6 = SelectionColor6
	};
}
