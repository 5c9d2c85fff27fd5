/*
 * Maps toolbox rule data and hole-wizard objects to user-interface choices. GetConfigureType picks
 * the kind of editor for a rule property from its display type, its upper-cased name and, for some
 * names, the fastener's standard, table name or title. GetIcon turns a hole item, hole type or
 * standard into an image resource path. Both are static lookups with no shared state; input that
 * matches nothing falls back to eTypeNone or eTypeInteger, or to an empty string.
 */
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Utility class to help map hole wizard data to standard user icons
    /// </summary>
    public static class IconMap
    {
        #region Public/Internal Methods

        /// <summary>
        /// Method to acquire the associated configure control display type based on 
        /// rule data
        /// </summary>
        /// <param name="sRuleName">Rule property name</param>
        /// <param name="eRuleDisplayType">Rule display type</param>
        /// <param name="theFastener">Expanded file</param>
        /// <returns></returns>
        public static RuleConfigureType GetConfigureType(string sRuleName,
                    RuleDisplayTypeEnum eRuleDisplayType, ToolboxFile theFastener)
        {
            // Only the text-cell and text-combo display types are classified; every other display
            // type skips the switch and gets eTypeNone at the end.
            if ((eRuleDisplayType == RuleDisplayTypeEnum.eCellText) ||
               (eRuleDisplayType == RuleDisplayTypeEnum.eComboText))
            {
                // All case labels are upper-case, so the rule name is passed through
                // StringUtil.MakeUpper before it is matched.
                switch (StringUtil.MakeUpper(sRuleName))
                {
                    case "BODY FINISH":
                    case "CAGE":
                    case "CROSS RECESS TYPE":
                    case "DISPLAY":
                    case "DRIVE TYPE":
                    case "END":
                    case "END TYPE":
                    case "FINISH":
                        // For this group the standard decides: a standard string containing the
                        // inch variant text edits as an integer, and any other standard jumps by
                        // goto to the shared combo-box group below.
                        if (theFastener.GetProperty(ToolboxProperties.eStandard)
                            .Contains("PEM® Inch"))
                        {// special case for PEM® Inch; the properties are just numbers
                            return RuleConfigureType.eTypeInteger;
                        }
                        else // not PEM
                            goto case "FORM";
                    // Target of the goto above; every name from here down to "TOOTH TIP FORM"
                    // edits as a combo box.
                    case "FORM":
                    case "HEAD OPTIONS":
                    case "HEAD TYPE":
                    case "HOLE TYPE":
                    case "HUB STYLE":
                    case "KEY END TYPE":
                    case "KEYWAY":
                    case "KNURL DISPLAY":
                    case "LONG TAB BEND":
                    case "MODEL NUMBER":
                    case "PULLEY STYLE":
                    case "SCREW END TYPE":
                    case "SLOT NUMBER":
                    case "SPROCKET TYPE":
                    case "STYLE":
                    case "THREAD DISPLAY":
                    case "TIP TYPE":
                    case "TOOTH TIP FORM":
                        return RuleConfigureType.eTypeComboBox;
                    // "TYPE" is checked in order: the "Pins" table or a matching standard gives
                    // integer, then one exact standard name with certain titles gives integer, and
                    // anything else gives combo box.
                    case "TYPE":
                        // This standard check uses Contains on the marker text without the "Inch"
                        // suffix, so it matches both the inch and metric variants, unlike the
                        // inch-only check in the group above.
                        if (theFastener.GetProperty(ToolboxProperties.eTableName) == "Pins" ||
                            theFastener.GetProperty(ToolboxProperties.eStandard).Contains("PEM®"))
                        {

                            return RuleConfigureType.eTypeInteger;
                        }
                        // Exact equality, so a standard whose name only contains this text falls
                        // through to the combo box.
                        if (theFastener.GetProperty(ToolboxProperties.eStandard) == "KS")
                        {// some KS bearings use numbers for their type
                            string sTitle = theFastener.Title;
                            // The title must equal one of these eight strings exactly; any other
                            // title under the same standard falls through to the combo box below.
                            if (sTitle == "Angular Contact Ball Bearing 70 KS B 2024" ||
                                sTitle == "Angular Contact Ball Bearing 72 KS B 2024" ||
                                sTitle == "Angular Contact Ball Bearing 73 KS B 2024" ||
                                sTitle == "Angular Contact Ball Bearing 74 KS B 2024" ||
                                sTitle == "Cylindrical Roller Bearing - NU2 Series KS B 2026" ||
                                sTitle == "Cylindrical Roller Bearing - NU23 Series KS B 2026" ||
                                sTitle == "Cylindrical Roller Bearing - NU3 Series KS B 2026" ||
                                sTitle == "Cylindrical Roller Bearing - NU4 Series KS B 2026")
                            {
                                return RuleConfigureType.eTypeInteger;
                            }
                        }
                        return RuleConfigureType.eTypeComboBox;
                    case "TYPE DISPLAY":
                        return RuleConfigureType.eTypeComboBox;
                    // A text rule name that is not listed at all edits as an integer, not as
                    // eTypeNone.
                    default:
                        return RuleConfigureType.eTypeInteger;
                }
            }

            // Reached only for display types other than the two text types checked above.
            return RuleConfigureType.eTypeNone;
        }

        /// <summary>
        /// Method to acquire the associated icon to a user
        /// </summary>
        /// <param name="theObject">Hole wizard object to acquire assocaited icon</param>
        /// <param name="small">request for a small icon (not used)</param>
        /// <returns>icon associated with the hole wizard object</returns>
        public static string GetIcon(object theObject, bool small)
        {
            // Stays empty when no branch sets a name, which makes the method return an empty
            // string.
            string sIcon = "";

            #region Hole Wizard Data to Icon mapping (64x)

            // The three type checks are separate ifs, not else-ifs, so an object matching more
            // than one would keep the icon from the last branch that sets one.
            if (theObject is HwHoleItem)
            {
                var hwItem = theObject as HwHoleItem;
                // eBag and any unlisted hole type set no icon and so give an empty result.
                switch (hwItem.HoleType)
                {
                    case HoleType.eBag:
                        break;

                    case HoleType.eCounterbore:
                        sIcon = @"64x_counterbore_no-folder.ico";
                        break;

                    case HoleType.eCountersink:
                        sIcon = @"64x_countersink_no-folder.ico";
                        break;

                    case HoleType.eStraightHole:
                        sIcon = @"64x_straight_no-folder.ico";
                        break;

                    case HoleType.eTappedHole:
                        sIcon = @"64x_tapped_no-folder.ico";
                        break;

                    case HoleType.eTaperTappedHole:
                        sIcon = @"64x_taper-tapped_no-folder.ico";
                        break;
                    default:
                        break;
                }
            }

            // Hole types use the folder form of the same icons; hole items above use the
            // "no-folder" form.
            if (theObject is HwType)
            {
                var hType = theObject as HwType;
                switch (hType.HoleType)
                {
                    case HoleType.eBag:
                        break;

                    case HoleType.eCounterbore:
                        sIcon = @"64x_counterbore.ico";
                        break;

                    case HoleType.eCountersink:
                        sIcon = @"64x_countersink.ico";
                        break;

                    case HoleType.eStraightHole:
                        sIcon = @"64x_straight.ico";
                        break;

                    case HoleType.eTappedHole:
                        sIcon = @"64x_tapped.ico";
                        break;

                    case HoleType.eTaperTappedHole:
                        sIcon = @"64x_taper-tapped.ico";
                        break;
                    default:
                        break;
                }
            }

            if (theObject is HwStandard)
            {
                var hwStandard = theObject as HwStandard;
                // Matched by exact, case-sensitive name; a name differing only in case goes to the
                // default.
                switch (hwStandard.Name)
                {
                    // Several names share one icon; for example "MIL" gets the same icon as both
                    // ANSI variants.
                    case "Ansi Inch":
                    case "Ansi Metric":
                    case "MIL":
                        sIcon = @"standardansi.ico";
                        break;

                    case "BSI":
                        sIcon = @"standardbsi.ico";
                        break;

                    case "DME":
                        sIcon = @"standarddme.ico";
                        break;

                    case "ISO":
                        sIcon = @"standardiso.ico";
                        break;

                    case "JIS":
                        sIcon = @"standardjis.ico";
                        break;

                    case "DIN":
                        sIcon = @"standarddin.ico";
                        break; 

                    case "CISC":
                        sIcon = @"standardcisc.ico";
                        break;

                    case "GB":
                        sIcon = @"standardgb.ico";
                        break;

                    case "KS":
                        sIcon = @"standardks.ico";
                        break;

                    case "IS":
                        sIcon = @"standardis.ico";
                        break;

                    // These four named standards and "INDUSTRY" all share the generic industry
                    // icon.
                    case "Torrington® Inch":
                    case "Torrington® Metric":
                    case "Helicoil® Inch":
                    case "Helicoil® Metric":
                    case "INDUSTRY":
                        sIcon = @"standardindustry.ico";
                        break;

                    case "PEM® Inch":
                    case "PEM® Metric":
                        sIcon = @"standardpem.ico";
                        break;

                    case "SKF®":
                        sIcon = @"standardskf.ico";
                        break;

                    case "Truarc®":
                        sIcon = @"standardtruarc.ico";
                        break;

                    case "Unistrut®":
                        sIcon = @"standardunistrut.ico";
                        break;

                    case "AS":
                        sIcon = @"standardas.ico";
                        break;

                    // Any standard name not listed, such as a standard copied under a new name,
                    // gets the user-standard icon, so a standard object never yields an empty
                    // result.
                    default:
                        sIcon = @"standarduser.ico";
                        break;
                }
            }

            #endregion

            // A non-empty file name is prefixed with the application's images folder as a WPF pack
            // URI; for example "standardiso.ico" becomes that prefix followed by
            // "standardiso.ico".
            if (!string.IsNullOrEmpty(sIcon))
                return "pack://application:,,,/images/" + sIcon;
            else
                return "";

        }
        #endregion
    }
}
