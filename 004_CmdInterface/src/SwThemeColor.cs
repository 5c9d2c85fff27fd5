namespace CmdInterface
{
	public enum SwThemeColor : int
	{
		/// <summary>
		/// Theme color slots for the property manager, numbered from zero, passed to GetThemeColor.
		/// </summary>
		manager_back_clr = 0,
		pm_title_text_clr,
		pm_groupbox_back_clr,
		pm_groupbox_border_clr,
		pm_groupbox_title_text_clr,
		pm_groupbox_title_back_clr
	};
}
