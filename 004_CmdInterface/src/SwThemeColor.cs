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
		pm_groupbox_title_back_clr,
		// The slots in the same order under the names the environment coupler looks up.
		BACKGROUND = manager_back_clr,
		TITLE_BACKGROUND = pm_title_text_clr,
		IMAGE_BACKGROUND = pm_groupbox_back_clr,
		HIGHLIGHT = pm_groupbox_border_clr,
		HIGHLIGHT_BACKGROUND = pm_groupbox_title_text_clr,
		HIGHLIGHT_BORDER = pm_groupbox_title_back_clr,
		// The names the pages use, by the brush they colour.
		themecolor_PopupBackground = manager_back_clr,
		themecolor_ForegroundDialogColor = pm_groupbox_back_clr,
		themecolor_ItemBackTop = pm_groupbox_border_clr,
		themecolor_HyperLinkText = pm_groupbox_title_text_clr,
		themecolor_LightTextColor = pm_title_text_clr
	};
}
