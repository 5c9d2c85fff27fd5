/*
 * Highlight states passed when highlighting or dehighlighting a selected object.
 */
namespace CmdInterface
{
	public enum clrHighlight_e : int
	{
		eNone = 0,
		eHighlight,
		eDehighlight,
		eDynamicHighlight,
		eDynamicDehighlight,
		eDialogHighlight
	} ;

}
