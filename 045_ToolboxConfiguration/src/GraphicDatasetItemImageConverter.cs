/*
 * Picks a preview picture for a toolbox configuration choice during WPF data binding. Convert
 * reads a GraphicDatasetItem and walks nested string switches. They key first on its
 * ConfigItemName, then on its DisplayText, and, where one choice is drawn differently per part, on
 * the toolbox file's Title or on values read through GetProperty. The result is a PNG file name or
 * an empty string. A single exit turns a non-empty name into a BitmapImage loaded from the
 * application's images resource folder and returns null otherwise. The class holds no fields, so
 * calls share no state and each call builds a fresh image.
 */
namespace ToolboxConfiguration
{
    using sldtoolboxdata;
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// An IValueConverter for a binding whose source is a GraphicDatasetItem and whose target takes
    /// an ImageSource, such as an Image's Source. It holds no state, so one instance can serve any
    /// number of bindings. Adding a picture means adding a case in Convert and a matching PNG under
    /// images in the application's resources. The file name in the case and the resource name must
    /// agree for the pack URI built at the end to find the file.
    /// </summary>
    public class GraphicDatasetItemImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The type test runs first so that any other source object returns null before a
            // property is read. This includes a null value, for which "is" is false. A WPF Image
            // treats a null Source as showing no picture, so an unexpected binding source simply
            // shows nothing.
            if (!(value is GraphicDatasetItem))
            {
                return null;
            }
            // After the is test passes, the as cast yields a non-null item, so the member reads
            // below need no null check on item itself.
            GraphicDatasetItem item = value as GraphicDatasetItem;
            // The empty string is the "no picture" marker. A path through the switches that
            // matches no case leaves it empty, and so does a branch that assigns "" directly; the
            // check after the switches maps both to null.
            string uriString = "";
            // The outer key is ConfigItemName passed through StringUtil.MakeUpper, and every case
            // label here is upper-case. A name therefore matches only when that call's output
            // equals a label exactly, because a C# string switch compares ordinally. A key
            // matching no label, or a null key, skips the whole switch, and Convert returns null.
            switch (StringUtil.MakeUpper(item.ConfigItemName))
            {
                // BODY FINISH compares DisplayText as it stands, not upper-cased, so "Finished"
                // and "Unfinished" must match in case. The picture does not depend on which
                // toolbox file the item belongs to.
                case "BODY FINISH":
                    switch (item.DisplayText)
                    {
                        case "Finished":
                            uriString = "Jig-Bushing_Body-Finish_Finished.png";
                            break;
                        case "Unfinished":
                            uriString = "Jig-Bushing_Body-Finish_Unfinished.png";
                            break;
                    }
                    break;

                // The cross recess choices H and Z go one level deeper, on the toolbox file's
                // Title, because the same recess is pictured on different screw bodies.
                // DisplayText is compared exactly here, so a lower-case "h" matches neither case.
                // A Title outside the listed ones leaves uriString empty and yields null.
                case "CROSS RECESS TYPE":
                    switch (item.DisplayText)
                    {
                        case "H":
                            // Title is compared exactly, including spaces, hyphens and the
                            // standard number, so a Title differing by a single character falls
                            // through with no picture.
                            switch (item.ToolboxFile.Title)
                            {
                                // The five DIN 7049, 7050, 7051, 7982 and 7983 titles share the
                                // DIN 7049 type H picture; DIN 968 has its own. The Z branch
                                // repeats the same grouping with Z pictures. A new title must
                                // therefore be added to both branches for both recess choices to
                                // get a picture.
                                case "Self Tapping Screws - DIN 7049":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_H.png";
                                    break;
                                case "Self Tapping Screws - DIN 7050":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_H.png";
                                    break;
                                case "Self Tapping Screws - DIN 7051":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_H.png";
                                    break;
                                case "Self Tapping Screws - DIN 7982":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_H.png";
                                    break;
                                case "Self Tapping Screws - DIN 7983":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_H.png";
                                    break;
                                case "Self Tapping Screws - DIN 968":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-968_Type_H.png";
                                    break;
                                // The AS/NZS 4407 title uses the same file name that the SLOT
                                // NUMBER branch gives the GB/T15856.2-1995 countersunk title, so
                                // both choices show one picture.
                                case "Cross Flat Countersunk Head Tapping Screw AS/NZS 4407":
                                    uriString = "GB_BS_tapping_csk-head_Slot-Number_H.png";
                                    break;
                                case "Cross Pan Head Tapping Screw AS/NZS 4406":
                                    uriString = "gb_bs_tapping_panhead_slot-number_h.png";
                                    break;
                                case "Cross Raised Countersunk Head Tapping Screw AS/NZS 4408":
                                    uriString = "gb_bs_tapping_raised-csk-head_slot-number_h.png";
                                    break;
                            }
                            break;
                        // Z mirrors the H list title for title; only the final letter of each file
                        // name changes from H to Z.
                        case "Z":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Self Tapping Screws - DIN 7049":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_Z.png";
                                    break;
                                case "Self Tapping Screws - DIN 7050":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_Z.png";
                                    break;
                                case "Self Tapping Screws - DIN 7051":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_Z.png";
                                    break;
                                case "Self Tapping Screws - DIN 7982":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_Z.png";
                                    break;
                                case "Self Tapping Screws - DIN 7983":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-7049_Type_Z.png";
                                    break;
                                case "Self Tapping Screws - DIN 968":
                                    uriString = "DIN_BS_STS_Self-Tapping-DIN-968_Type_Z.png";
                                    break;
                                case "Cross Flat Countersunk Head Tapping Screw AS/NZS 4407":
                                    uriString = "GB_BS_tapping_csk-head_Slot-Number_Z.png";
                                    break;
                                case "Cross Pan Head Tapping Screw AS/NZS 4406":
                                    uriString = "gb_bs_tapping_panhead_slot-number_z.png";
                                    break;
                                case "Cross Raised Countersunk Head Tapping Screw AS/NZS 4408":
                                    uriString = "gb_bs_tapping_raised-csk-head_slot-number_z.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // DISPLAY shows the ball bearing pictures regardless of which toolbox file the
                // item belongs to. The comparison is exact, so "detailed" in lower case would
                // match nothing and return null.
                case "DISPLAY":
                    switch (item.DisplayText)
                    {
                        case "Detailed":
                            uriString = "_Bearings_Ball-Bearings__Display_Detailed.png";
                            break;
                        case "Simplified":
                            uriString = "_Bearings_Ball-Bearings__Display_Simplified.png";
                            break;
                    }
                    break;

                // DRIVE TYPE is the largest group. Unlike most groups, DisplayText is also passed
                // through StringUtil.MakeUpper, so the inner labels are upper-case. Most drive
                // types then branch on Title. The drilled hex types branch on the PART_SIZE
                // property instead, and several tapping screw titles branch on both.
                case "DRIVE TYPE":
                    // Example: a file titled "Oval Head" with a DisplayText that upper-cases to
                    // "CROSS" reaches the CROSS case and yields
                    // "AI_BS_MSC_Oval-Head_Drive-Type_Cross.png". The same file with "SLOTTED"
                    // yields "AI_BS_MSC_Oval-Head_Drive-Type_Slotted.png".
                    switch (StringUtil.MakeUpper(item.DisplayText))
                    {
                        // CROSS and SLOTTED list the same nine machine screw titles, each pointing
                        // to a Cross or Slotted file for that screw. A title present in one list
                        // and missing from the other gets a picture for one drive and null for the
                        // other.
                        case "CROSS":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Binding Head Screw":
                                    uriString = "AI_BS_BindingHead_Cross.png";
                                    break;
                                case "Fillister Head Screw":
                                    uriString = "AI_BS_MS_Fillister_Drive-Type_Cross.png";
                                    break;
                                case "Round Head Screw":
                                    uriString = "AI_BS_MS_Round-Head_Drive-Type_Cross.png";
                                    break;
                                case "Truss Head Screw":
                                    uriString = "AI_BS_MS_Truss-Head_Drive-Type_Cross.png";
                                    break;
                                case "Flat Head Screw (100)":
                                    uriString = "AI_BS_MSC_Flat(100)_Drive-Type_Cross.png";
                                    break;
                                case "Flat Head Screw (82)":
                                    uriString = "AI_BS_MSC_Flat(82)_Drive-Type_Cross.png";
                                    break;
                                case "Oval Head":
                                    uriString = "AI_BS_MSC_Oval-Head_Drive-Type_Cross.png";
                                    break;
                                // The two ANSI B18.6.7M titles have their own AM_ files, separate
                                // from the AI_ files used for the flat and oval titles above.
                                case "Flat Head Screw - ANSI B18.6.7M":
                                    uriString = "AM_BS_MSC_Flat-Head_Drive-Type_Cross.png";
                                    break;
                                case "Oval Head Screw - ANSI B18.6.7M":
                                    uriString = "AM_BS_MSC_Oval-Head_Drive-Type_Cross.png";
                                    break;
                            }
                            break;

                        // HEX covers the five set screw point styles, each in a plain title and an
                        // ANSI B18.3.5M title with separate AI_ and AM_ files, plus the socket cap
                        // screw titles. SPLINE below lists the same fourteen titles with Spline
                        // files.
                        case "HEX":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Socket Set Screw Cone Point":
                                    uriString = "AI_BS_SS_Cone-Point_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Cone Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSConePoint_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Cup Point":
                                    uriString = "AI_BS_SS_Cup-Point_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Cup Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSCupPoint_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Flat Point":
                                    uriString = "AI_BS_SS_Flat-Point_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Flat Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSFlatPoint_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Half Dog Point":
                                    uriString = "AI_BS_SS_Half-Dog-Point_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Half Dog Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSHalfDogPoint_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Oval Point":
                                    uriString = "AI_BS_SS_Oval-Point_Drive-Type_Hex.png";
                                    break;
                                case "Socket Set Screw Oval Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSOvalPoint_Drive-Type_Hex.png";
                                    break;
                                // The socket button head and socket countersunk head titles each
                                // have their own Hex file.
                                case "Socket Button Head Cap Screw":
                                    uriString = "AI_BS_SHS_SBHCS_Drive-Type_Hex.png";
                                    break;
                                case "Socket Countersunk Head Cap Screw":
                                    uriString = "AI_BS_SHS_SCHCS_Drive-Type_Hex.png";
                                    break;
                                case "Socket Head Cap Screw":
                                    uriString = "AI_BS_SHCS_Hex.png";
                                    break;
                                case "Socket Head Cap Screw - ANSI B18.3.1M":
                                    uriString = "AI_BS_SHCS_Hex.png";
                                    break;
                            }
                            break;

                        // The drilled hex choices ignore Title and switch on the PART_SIZE
                        // property. Only "Ansi Inch" and "Ansi Metric" are recognised, and both
                        // give the same file here. Any other value, or a null property, leaves
                        // uriString empty and yields null.
                        case "HEX DRILLED(2)":
                            switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                            {
                                case "Ansi Inch":
                                    uriString = "AI_BS_SHCS_HexDrilled2.png";
                                    break;
                                case "Ansi Metric":
                                    uriString = "AI_BS_SHCS_HexDrilled2.png";
                                    break;
                            }
                            break;

                        // HEX DRILLED(4) follows the same two-value PART_SIZE pattern as HEX
                        // DRILLED(2), with its own file.
                        case "HEX DRILLED(4)":
                            switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                            {
                                case "Ansi Inch":
                                    uriString = "AI_BS_SHCS_HexDrilled4.png";
                                    break;
                                case "Ansi Metric":
                                    uriString = "AI_BS_SHCS_HexDrilled4.png ";
                                    break;
                            }
                            break;

                        // HEX DRILLED(6) has the same PART_SIZE pattern as the (2) and (4) cases,
                        // with its own file.
                        case "HEX DRILLED(6)":
                            switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                            {
                                case "Ansi Inch":
                                    uriString = "AI_BS_SHCS_HexDrilled6.png";
                                    break;
                                case "Ansi Metric":
                                    uriString = "AI_BS_SHCS_HexDrilled6.png ";
                                    break;
                            }
                            break;

                        // SLOT branches on Title. The flat countersunk, oval countersunk and pan
                        // head tapping screws then also switch on PART_SIZE, taking an AI_ file
                        // for "Ansi Inch" and an AM_ file for "Ansi Metric". The fillister and
                        // undercut titles map straight to one file. The two trim head titles set
                        // an empty name and so return null.
                        case "SLOT":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Fillister Head Tapping Screw":
                                    uriString = "AI_BS_STS_Fillister_Drive-Type_slot.png";
                                    break;
                                case "Flat Countersunk Head Tapping Screw":
                                    // Example: Title "Flat Countersunk Head Tapping Screw" with
                                    // PART_SIZE "Ansi Metric" yields
                                    // "AM_BS_STS_FlatCskHeadTapping_Drive-Type_slot.png". The same
                                    // title with "Ansi Inch" yields
                                    // "AI_BS_STS_Flat-Csk-Head_Drive-Type_slot.png". Any other
                                    // PART_SIZE leaves the name empty.
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Flat-Csk-Head_Drive-Type_slot.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_FlatCskHeadTapping_Drive-Type_slot.png";
                                            break;
                                    }
                                    break;
                                case "Flat Countersunk Trim Head Tapping Screw":
                                    uriString = "";
                                    break;
                                case "Oval Countersunk Head Tapping Screw":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Oval-Csk-Head_Drive-Type_slot.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_OvalCskHeadTapping_Drive-Type_slot.png";
                                            break;
                                    }
                                    break;
                                case "Oval Countersunk Trim Head Tapping Screw":
                                    uriString = "";
                                    break;
                                case "Pan Head Tapping Screw":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Pan-Head_Drive-Type_slot.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_Pan-Head-Tapping_Drive-Type_slot.png";
                                            break;
                                    }
                                    break;
                                case "Undercut Flat Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Ucut-Flat-Csk_Drive-Type_slot.png";
                                    break;
                                case "Undercut Oval Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Ucut-Oval-Csk_Drive-Type_slot.png";
                                    break;
                            }
                            break;

                        // SLOTTED is the counterpart of CROSS above, covering the same nine
                        // titles; a Title not listed gives null.
                        case "SLOTTED":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Binding Head Screw":
                                    uriString = "AI_BS_BindingHead_Slot.png";
                                    break;
                                case "Fillister Head Screw":
                                    uriString = "AI_BS_MS_Fillister_Drive-Type_Slotted.png";
                                    break;
                                case "Round Head Screw":
                                    uriString = "AI_BS_MS_Round-Head_Drive-Type_Slotted.png";
                                    break;
                                case "Truss Head Screw":
                                    uriString = "AI_BS_MS_Truss-Head_Drive-Type_Slotted.png";
                                    break;
                                case "Flat Head Screw (100)":
                                    uriString = "AI_BS_MSC_Flat(100)_Drive-Type_Slotted.png";
                                    break;
                                case "Flat Head Screw (82)":
                                    uriString = "AI_BS_MSC_Flat(82)_Drive-Type_Slotted.png";
                                    break;
                                case "Oval Head":
                                    uriString = "AI_BS_MSC_Oval-Head_Drive-Type_Slotted.png";
                                    break;
                                case "Flat Head Screw - ANSI B18.6.7M":
                                    uriString = "AM_BS_MSC_Flat-Head_Drive-Type_Slotted.png";
                                    break;
                                case "Oval Head Screw - ANSI B18.6.7M":
                                    uriString = "AM_BS_MSC_Oval-Head_Drive-Type_Slotted.png";
                                    break;
                            }
                            break;

                        // SLOTTED DRILLED applies to a single Title and uses an if rather than a
                        // switch. Any other title, including a Title differing only in case,
                        // leaves the name empty.
                        case "SLOTTED DRILLED":
                            if (item.ToolboxFile.Title == "Fillister Head Screw")
                            {
                                uriString = "ai_bs_ms_fillister_drive-type_slotteddrilled.png";
                            }
                            break;

                        // SPLINE covers the same fourteen titles as HEX, each with a Spline file;
                        // a Title missing from this list gets a Hex picture but no Spline picture.
                        case "SPLINE":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Socket Set Screw Cone Point":
                                    uriString = "AI_BS_SS_Cone-Point_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Cone Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSConePoint_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Cup Point":
                                    uriString = "AI_BS_SS_Cup-Point_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Cup Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSCupPoint_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Flat Point":
                                    uriString = "AI_BS_SS_Flat-Point_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Flat Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSFlatPoint_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Half Dog Point":
                                    uriString = "AI_BS_SS_Half-Dog-Point_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Half Dog Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSHalfDogPoint_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Oval Point":
                                    uriString = "AI_BS_SS_Oval-Point_Drive-Type_Spline.png";
                                    break;
                                case "Socket Set Screw Oval Point - ANSI B18.3.5M":
                                    uriString = "AM_BS_SS_SSSOvalPoint_Drive-Type_Spline.png";
                                    break;
                                case "Socket Head Cap Screw":
                                    uriString = "AI_BS_SHCS_Spline.png";
                                    break;
                                case "Socket Head Cap Screw - ANSI B18.3.1M":
                                    uriString = "AM_BS_SHS_SHCS_Drive-Type_Spline.png";
                                    break;
                                case "Socket Button Head Cap Screw":
                                    uriString = "AI_BS_SHS_SBHCS_Drive-Type_Spline.png";
                                    break;
                                case "Socket Countersunk Head Cap Screw":
                                    uriString = "AI_BS_SHS_SCHCS_Drive-Type_Spline.png";
                                    break;
                            }
                            break;

                        // SQUARE DRIVE has three tapping screw titles and no PART_SIZE check, so
                        // inch and metric parts of one title share a picture; all three names
                        // start with AM_.
                        case "SQUARE DRIVE":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Flat Countersunk Head Tapping Screw":
                                    uriString = "AM_BS_STS_FlatCskHeadTapping_Drive-Type_Sq.png";
                                    break;
                                case "Oval Countersunk Head Tapping Screw":
                                    uriString = "AM_BS_STS_OvalCskHeadTapping_Drive-Type_Sq.png";
                                    break;
                                case "Pan Head Tapping Screw":
                                    uriString = "AM_BS_STS_Pan-Head-Tapping_Drive-Type_Square.png";
                                    break;
                            }
                            break;

                        // For TYPE AA and TYPE BB, both listed titles assign an empty name, so
                        // Convert returns null for these drive types whatever the Title.
                        case "TYPE AA":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Flat Countersunk Trim Head Tapping Screw":
                                    uriString = "";
                                    break;
                                case "Oval Countersunk Trim Head Tapping Screw":
                                    uriString = "";
                                    break;
                            }
                            break;

                        case "TYPE BB":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Flat Countersunk Trim Head Tapping Screw":
                                    uriString = "";
                                    break;
                                case "Oval Countersunk Trim Head Tapping Screw":
                                    uriString = "";
                                    break;
                            }
                            break;

                        case "TYPE I":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Flat Countersunk Head Tapping Screw":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Flat-Csk-Head_Drive-Type_type-I.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_FlatCskHeadTapping_Drive-Type_tI.png";
                                            break;
                                    }
                                    break;
                                case "Oval Countersunk Head Tapping Screw":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Oval-Csk-Head_Drive-Type_type-I.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_OvalCskHeadTapping_Drive-Type_tI.png";
                                            break;
                                    }
                                    break;
                                case "Pan Head Tapping Screw":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Pan-Head_Drive-Type_type-I.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_Pan-Head-Tapping_Drive-Type_type-I.png";
                                            break;
                                    }
                                    break;
                                // The five titles from here down map to one AI_ file each with no
                                // PART_SIZE check, so their picture is the same for any size
                                // system.
                                case "Fillister Head Tapping Screw":
                                    uriString = "AI_BS_STS_Fillister_Drive-Type_type-I.png";
                                    break;
                                case "Flat Countersunk Trim Head Tapping Screw":
                                    uriString = "AI_BS_STS_Flat-Csk-Trim_Drive-Type_type-I.png";
                                    break;
                                case "Oval Countersunk Trim Head Tapping Screw":
                                    uriString = "AI_BS_STS_Oval-Csk-Trim-Hd_Drive-Type_type-I.png";
                                    break;
                                case "Undercut Flat Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Ucut-Flat-Csk_Drive-Type_type-I.png";
                                    break;
                                case "Undercut Oval Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Ucut-Oval-Csk_Drive-Type_type-I.png";
                                    break;
                            }
                            break;

                        // TYPE IA has the same titles and the same PART_SIZE split as TYPE I; only
                        // the suffixes change, from type-I and tI to type-IA and tIA.
                        case "TYPE IA":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Flat Countersunk Head Tapping Screw":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Flat-Csk-Head_Drive-Type_type-IA.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_FlatCskHeadTapping_Drive-Type_tIA.png";
                                            break;
                                    }
                                    break;
                                case "Oval Countersunk Head Tapping Screw":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Oval-Csk-Head_Drive-Type_type-IA.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_OvalCskHeadTapping_Drive-Type_tIA.png";
                                            break;
                                    }
                                    break;
                                case "Pan Head Tapping Screw":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                                    {
                                        case "Ansi Inch":
                                            uriString = "AI_BS_STS_Pan-Head_Drive-Type_type-IA.png";
                                            break;
                                        case "Ansi Metric":
                                            uriString = "AM_BS_STS_Pan-Head-Tapping_Drive-Type_type-IA.png";
                                            break;
                                    }
                                    break;
                                case "Fillister Head Tapping Screw":
                                    uriString = "AI_BS_STS_Fillister_Drive-Type_type-IA.png";
                                    break;
                                case "Flat Countersunk Trim Head Tapping Screw":
                                    uriString = "AI_BS_STS_Flat-Csk-Trim_Drive-Type_type-IA.png";
                                    break;
                                case "Oval Countersunk Trim Head Tapping Screw":
                                    uriString = "AI_BS_STS_Oval-Csk-Trim-Hd_Drive-Type_type-IA.png";
                                    break;
                                case "Undercut Flat Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Ucut-Flat-Csk_Drive-Type_type-IA.png";
                                    break;
                                case "Undercut Oval Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Ucut-Oval-Csk_Drive-Type_type-IA.png";
                                    break;
                            }
                            break;

                        case "TYPE II":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Flat Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Flat-Csk-Head_Drive-Type_type-II.png";
                                    break;
                                case "Oval Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Oval-Csk-Head_Drive-Type_type-II.png";
                                    break;
                                case "Pan Head Tapping Screw":
                                    uriString = "AI_BS_STS_Pan-Head_Drive-Type_type-II.png";
                                    break;
                                case "Fillister Head Tapping Screw":
                                    uriString = "AI_BS_STS_Fillister_Drive-Type_type-II.png";
                                    break;
                                case "Flat Countersunk Trim Head Tapping Screw":
                                    uriString = "AI_BS_STS_Flat-Csk-Head_Drive-Type_type-II.png ";
                                    break;
                                case "Oval Countersunk Trim Head Tapping Screw":
                                    uriString = "AI_BS_STS_Oval-Csk-Trim-Hd_Drive-Type_type-II.png";
                                    break;
                                case "Undercut Flat Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Ucut-Flat-Csk_Drive-Type_type-II.png";
                                    break;
                                case "Undercut Oval Countersunk Head Tapping Screw":
                                    uriString = "AI_BS_STS_Ucut-Oval-Csk_Drive-Type_type-II.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // END compares DisplayText exactly and picks a split pin file for either point
                // style, whatever the toolbox file.
                case "END":
                    switch (item.DisplayText)
                    {
                        case "Cone point":
                            uriString = "DIN_Pins_Parallel_Split-Pin_End_Cone-point.png";
                            break;
                        case "Flat point":
                            uriString = "DIN_Pins_Parallel_Split-Pin_End_Flat-point.png";
                            break;
                    }
                    break;

                // END TYPE mixes choices from several standards in one flat list keyed on exact
                // DisplayText. "Round End" is the one choice here that also looks at the Title.
                case "END TYPE":
                    switch (item.DisplayText)
                    {
                        case "As-rolled":
                            uriString = "JIS_BS_Thumb-Screws_End-Type_As-rolled.png";
                            break;
                        case "Chamfered":
                            uriString = "JIS_BS_Thumb-Screws_End-Type_Chamfered.png";
                            break;
                        case "Rounded":
                            uriString = "JIS_BS_Thumb-Screws_End-Type_Rounded.png";
                            break;
                        case "Chamfer End":
                            uriString = "KS_squarebolt_ks_b_1004_type_chamfered_end.png";
                            break;
                        case "K":
                            uriString = "DIN_STUD_BOLT_DIN_976-1_TYPE_K.png";
                            break;
                        case "Ko":
                            uriString = "DIN_STUD_BOLT_DIN_976-1_TYPE_KO.png";
                            break;
                        case "Flat End":
                            uriString = "KS_Flat_head_bolt_KS_B_1017_Type_flat_end.png";
                            break;
                        // Round End has a default, so it never leaves uriString empty. The four
                        // listed KS titles share the flat head bolt file, and any other title gets
                        // the square bolt file.
                        case "Round End":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Flat Head Bolt KS B 1017":
                                case "Flat Head Bolt with Reverse Key KS B 1017":
                                case "Eye Bolt KS B 1033":
                                case "T-Slot Bolt KS B 1038":
                                    uriString = "KS_Flat_head_bolt_KS_B_1017_Type_round_end.png";
                                    break;
                                default:
                                    uriString = "KS_squarebolt_ks_b_1004_type_round_end.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // FINISH upper-cases DisplayText. Most finishes map to one file. The chamfer
                // choices branch on Title, and the washer face choices branch on the PART_FAMILY
                // property.
                case "FINISH":
                    switch (StringUtil.MakeUpper(item.DisplayText))
                    {
                        case "SLOT":
                            uriString = "AI_BS_CH_Countersunk-Bolt_Finish_Slot.png";
                            break;
                        case "NO SLOT":
                            uriString = "AI_BS_CH_Countersunk-Bolt_Finish_No-Slot.png";
                            break;
                        case "BEARING FACE":
                            uriString = "_Bolts-and-Screws___Finish_Washer-face.png";
                            break;
                        // NO BEARING FACE uses the generic nuts double chamfer file, the same one
                        // that the DOUBLE CHAMFER default below falls back to.
                        case "NO BEARING FACE":
                            uriString = "_Nuts___Finish_Double-Chamfer.png";
                            break;
                        // Both spellings, "DOUBLE CHAMFERED" and "DOUBLE CHAMFER", share this
                        // body. Five nut titles get their own files, and the default sends any
                        // other title to the generic nuts double chamfer file, so this choice
                        // never returns null.
                        case "DOUBLE CHAMFERED":
                        case "DOUBLE CHAMFER":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Machine Screw Nut Hex":
                                    uriString = "AI_Nuts_MS_MSNH_Finish_Double-Chamfer.png";
                                    break;
                                case "Heavy Hex Jam Nut":
                                    uriString = "AI_Nuts_HN_HHJN_Finish_Double-Chamfer.png";
                                    break;
                                case "Heavy Hex Slotted Nut":
                                    uriString = "AI_Nuts_HS_HHSN_Finish_Double-Chamfer.png";
                                    break;
                                case "Heavy Square Nut":
                                    uriString = "AI_Nuts_SN_HSN_Finish_Double-Chamfer.png";
                                    break;
                                case "Square Nut":
                                    uriString = "AI_Nuts_SN_SN_Finish_Double-Chamfer.png";
                                    break;
                                default:
                                    uriString = "_Nuts___Finish_Double-Chamfer.png";
                                    break;
                            }
                            break;
                        // SINGLE CHAMFER has no default. A Title other than the three listed nuts
                        // leaves the name empty, so the result is null.
                        case "SINGLE CHAMFER":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Machine Screw Nut Hex":
                                    uriString = "AI_Nuts_MS_MSNH_Finish_Single-Chamfer.png";
                                    break;
                                case "Heavy Square Nut":
                                    uriString = "AI_Nuts_SN_HSN_Finish_Single-Chamfer.png";
                                    break;
                                case "Square Nut":
                                    uriString = "AI_Nuts_SN_SN_Finish_Single-Chamfer.png";
                                    break;
                            }
                            break;
                        // The CHAMFERED END, FLAT END and ROUNDED END labels below belong to
                        // FINISH, not END TYPE. They point to wing bolt files, while END TYPE's
                        // similarly worded texts point elsewhere, because ConfigItemName decides
                        // first.
                        case "CHAMFER":
                            uriString = "Finish_Chamfer.png";
                            break;
                        case "CHAMFERED END":
                            uriString = "KS_Wing_Bolt_type_chamfered_End.png";
                            break;
                        case "FLAT END":
                            uriString = "KS_Wing_Bolt_type_flat_End.png";
                            break;
                        case "ROUNDED END":
                            uriString = "KS_Wing_Bolt_type_Round_End.png";
                            break;
                        case "NO WASHER-FACE":
                            uriString = "_Bolts-and-Screws___Finish_No-Washer-face.png";
                            break;
                        // Both spellings share one body. A PART_FAMILY of exactly "Nuts" selects
                        // the nuts file. Any other value, null included (null == "Nuts" is false),
                        // selects the generic Finish_WasherFace file, so this choice always yields
                        // a name.
                        case "WASHER-FACE":
                        case "WASHER-FACED":
                            if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_FAMILY) == "Nuts")
                            {
                                uriString = "_Nuts___Finish_Washer-face.png";
                            }
                            else
                            {
                                uriString = "Finish_WasherFace.png";
                            }
                            break;
                    }
                    break;

                // FORM keys on exact DisplayText. A, B and C give ISO square key files. "Normal"
                // and "Whitney" use Key_Type_Round and Key_Type_Flat, the same files that TYPE
                // gives "Full Radius" and "Flat Bottom".
                case "FORM":
                    switch (item.DisplayText)
                    {
                        case "A":
                            uriString = "ISO_Keys_Parallel-Keys_Square-Key_Form_A.png";
                            break;
                        case "B":
                            uriString = "ISO_Keys_Parallel-Keys_Square-Key_Form_B.png";
                            break;
                        case "C":
                            uriString = "ISO_Keys_Parallel-Keys_Square-Key_Form_C.png";
                            break;
                        case "Normal":
                            uriString = "Key_Type_Round.png";
                            break;
                        case "Whitney":
                            uriString = "Key_Type_Flat.png";
                            break;
                    }
                    break;

                // HEAD OPTIONS upper-cases DisplayText, then switches on Title for the first four
                // options. "Hex Screw" and "Hex Washer Screw" appear under all four. The ANSI
                // B18.6.7M hex screw and hex flange screw appear only under INDENTED and PLAIN,
                // and the DIN 464 knurled thumb screw only under PLAIN.
                case "HEAD OPTIONS":
                    switch (StringUtil.MakeUpper(item.DisplayText))
                    {
                        case "INDENTED":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Hex Screw":
                                    uriString = "AI_BS_MS_Hex-Screw_Head-Options_Indented.png";
                                    break;
                                case "Hex Washer Screw":
                                    uriString = "AI_BS_MS_Hex-Washer_Head-Options_Indented.png";
                                    break;
                                case "Hex Flange Screw - ANSI B18.6.7M":
                                    uriString = "AM_BS_MS_Hex-Flange_Head-Options_Indented.png";
                                    break;
                                case "Hex Screw - ANSI B18.6.7M":
                                    uriString = "AM_BS_MS_Hex-Screw_Head-Options_Indented.png";
                                    break;
                            }
                            break;
                        case "PLAIN":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Hex Screw":
                                    uriString = "AI_BS_MS_Hex-Screw_Head-Options_Plain.png";
                                    break;
                                case "Hex Washer Screw":
                                    uriString = "AI_BS_MS_Hex-Washer_Head-Options_Plain.png";
                                    break;
                                case "Hex Flange Screw - ANSI B18.6.7M":
                                    uriString = "AM_BS_MS_Hex-Flange_Head-Options_Plain.png";
                                    break;
                                case "Knurled Thumb Screw - DIN 464":
                                    uriString = "DIN_BS_TS_Knurled-Thumb_Head-Options_Plain.png";
                                    break;
                                case "Hex Screw - ANSI B18.6.7M":
                                    uriString = "AM_BS_MS_Hex-Screw_Head-Options_Plain.png";
                                    break;
                            }
                            break;
                        case "SLOTTED":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Hex Screw":
                                    uriString = "ai_bs_hexscrew_headoption_slotted.png";
                                    break;
                                case "Hex Washer Screw":
                                    uriString = "ai_bs_hws_headoption_slotted.png";
                                    break;
                                // The "Hex Flange Screw" title, without the ANSI suffix, sets an
                                // empty name here and in SLOTTED AND INDENTED, so those
                                // combinations return null.
                                case "Hex Flange Screw":
                                    uriString = "";
                                    break;
                            }
                            break;
                        case "SLOTTED AND INDENTED":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Hex Screw":
                                    uriString = "ai_bs_hexscrew_headoption_slottedindented.png";
                                    break;
                                case "Hex Washer Screw":
                                    uriString = "AI_BS_HWS_HeadOption_SlottedIndented.png";
                                    break;
                                case "Hex Flange Screw":
                                    uriString = "";
                                    break;
                            }
                            break;
                        // TYPE SZ needs no Title check and always names the DIN 464 knurled thumb
                        // screw file.
                        case "TYPE SZ":
                            uriString = "DIN_BS_TS_Knurled-Thumb_Head-Options_Type-Sz.png";
                            break;
                    }
                    break;

                // HEAD TYPE compares DisplayText exactly ("Indented head" and "Plain head",
                // lower-case h), then picks between the hex flange head and hex head tapping screw
                // titles. Any other Title gives null.
                case "HEAD TYPE":
                    switch (item.DisplayText)
                    {
                        case "Indented head":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Hex Flange Head Tapping Screw":
                                    uriString = "AM_BS_STS_HexFlangeTapping_Head-type_Indented.png";
                                    break;
                                case "Hex Head Tapping Screw":
                                    uriString = "AM_BS_STS_HexHeadTapping_Head-type_Indented.png";
                                    break;
                            }
                            break;
                        case "Plain head":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Hex Flange Head Tapping Screw":
                                    uriString = "AM_BS_STS_HexFlangeTapping_Head-type_Plain.png";
                                    break;
                                case "Hex Head Tapping Screw":
                                    uriString = "AM_BS_STS_HexHeadTapping_Head-type_Plain.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // HOLE TYPE offers two timber washer hole styles, matched exactly with no Title
                // check; the text includes the letter and the shape, as in "Type R-Round".
                case "HOLE TYPE":
                    switch (item.DisplayText)
                    {
                        case "Type R-Round":
                            uriString = "DIN_Washers_Timber_Rnd_Hole-Type_Type-R-rnd.png";
                            break;
                        case "Type V-Square":
                            uriString = "DIN_Washers_Timber_Rnd_Hole-Type_Type-V-sq.png";
                            break;
                    }
                    break;

                // HUB STYLE uses one file each for None, One Side and Both Sides, whatever the
                // toolbox file. Type A, B and C depend on whether Title is "Helical Gear" or "Spur
                // Gear". The helical gear Type A to C files are also used by the TYPE group for
                // the KS gear titles.
                case "HUB STYLE":
                    switch (item.DisplayText)
                    {
                        case "None":
                            uriString = "____Hub-Style_None.png";
                            break;
                        case "One Side":
                            uriString = "____Hub-Style_One-Side.png";
                            break;
                        case "Both Sides":
                            uriString = "____Hub-Style_Both-Sides.png";
                            break;
                        // Example: DisplayText "Type A" on a file titled "Spur Gear" yields
                        // "___Spur-Gear_Hub-Style_Type-A.png". A gear with any other Title, such
                        // as a KS spur gear title, gets nothing here.
                        case "Type A":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Helical Gear":
                                    uriString = "___Helical-Gear_Hub-Style_Type-A.png";
                                    break;
                                case "Spur Gear":
                                    uriString = "___Spur-Gear_Hub-Style_Type-A.png";
                                    break;
                            }
                            break;
                        case "Type B":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Helical Gear":
                                    uriString = "___Helical-Gear_Hub-Style_Type-B.png";
                                    break;
                                case "Spur Gear":
                                    uriString = "___Spur-Gear_Hub-Style_Type-B.png";
                                    break;
                            }
                            break;
                        case "Type C":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Helical Gear":
                                    uriString = "___Helical-Gear_Hub-Style_Type-C.png";
                                    break;
                                case "Spur Gear":
                                    uriString = "___Spur-Gear_Hub-Style_Type-C.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // KEY END TYPE has two exact-match choices, A and C, each pointing to a JIS
                // parallel key file.
                case "KEY END TYPE":
                    switch (item.DisplayText)
                    {
                        case "A":
                            uriString = "JIS_Keys_ParallelKeys_Parallel_Key-End-Type_A.png";
                            break;
                        case "C":
                            uriString = "JIS_Keys_ParallelKeys_Parallel_Key-End-Type_C.png";
                            break;
                    }
                    break;

                // KEYWAY has five exact choices with generic files. The parenthesised number is
                // part of both DisplayText and the file name, so "Square(1)" must match with no
                // space before the parenthesis.
                case "KEYWAY":
                    switch (item.DisplayText)
                    {
                        case "None":
                            uriString = "____Keyway_None.png";
                            break;
                        case "Rectangular(1)":
                            uriString = "____Keyway_Rectangular(1).png";
                            break;
                        case "Rectangular(2)":
                            uriString = "____Keyway_Rectangular(2).png";
                            break;
                        case "Square(1)":
                            uriString = "____Keyway_Square(1).png";
                            break;
                        case "Square(2)":
                            uriString = "____Keyway_Square(2).png";
                            break;
                    }
                    break;

                // KNURL DISPLAY splits on Title between the DIN 653 thin thumb screw and the DIN
                // 464 thumb screw. The full Title text, including the " - DIN" suffix, must match.
                case "KNURL DISPLAY":
                    switch (item.DisplayText)
                    {
                        case "Detailed":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Knurled Thin Thumb Screw - DIN 653":
                                    uriString = "DIN_BS_TS_Knurled-Thin_Knurl-Display_Detailed.png";
                                    break;
                                case "Knurled Thumb Screw - DIN 464":
                                    uriString = "DIN_BS_TS_Knurled-Thumb_Knurl-Disp_Detailed.png";
                                    break;
                            }
                            break;
                        case "Simplified":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Knurled Thin Thumb Screw - DIN 653":
                                    uriString = "DIN_BS_TS_Knurled-Thin_Knurl-Display_Simp.png";
                                    break;
                                case "Knurled Thumb Screw - DIN 464":
                                    uriString = "DIN_BS_TS_Knurled-Thumb_Knurl-Disp_Simplified.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // LONG TAB BEND has two exact choices, one tab lock washer file each.
                case "LONG TAB BEND":
                    switch (item.DisplayText)
                    {
                        case "Bend down":
                            uriString = "DIN_Washers_Tab-Lock_LongTabBend_Bend-dn.png";
                            break;
                        case "Bend up":
                            uriString = "DIN_Washers_Tab-Lock_LongTabBend_Bend-up.png";
                            break;
                    }
                    break;

                // MODEL NUMBER A and B each list the same seven GB titles. The four double end
                // stud titles (bm=1d, 1.25d, 1.5d and 2d) share one studs file per letter, while
                // round nuts, split washers and weld studs have their own.
                case "MODEL NUMBER":
                    switch (item.DisplayText)
                    {
                        case "A":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Round nuts with drilled holes in one face GB/T 815-1988":
                                    uriString = "GB_Nuts_Round-Nuts_Round-nuts_Model-Number_A.png";
                                    break;
                                case "Washers with split GB/T 851-1988":
                                    uriString = "GB_Washer_SplitType_A.png";
                                    break;
                                case "Double end studs bm=1.25d GB/T898-1988":
                                    uriString = "GB_BS_Studs__Model-Number_A.png";
                                    break;
                                case "Double end studs bm=1.5d GB/T899-1988":
                                    uriString = "GB_BS_Studs__Model-Number_A.png";
                                    break;
                                case "Double end studs bm=1d GB/T897-1988":
                                    uriString = "GB_BS_Studs__Model-Number_A.png";
                                    break;
                                case "Double end studs bm=2d GB/T900-1988":
                                    uriString = "GB_BS_Studs__Model-Number_A.png";
                                    break;
                                case "Weld studs for manual welding GB/T902.1-1989":
                                    uriString = "GB_BS_Studs_Weldstudsformanualwelding_Model_A.png";
                                    break;
                            }
                            break;
                        case "B":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Round nuts with drilled holes in one face GB/T 815-1988":
                                    uriString = "GB_Nuts_Round-Nuts_Round-nuts_Model-Number_B.png";
                                    break;
                                case "Washers with split GB/T 851-1988":
                                    uriString = "gb_washer_splittype_b.png";
                                    break;
                                case "Double end studs bm=1.25d GB/T898-1988":
                                    uriString = "GB_BS_Studs__Model-Number_B.png";
                                    break;
                                case "Double end studs bm=1.5d GB/T899-1988":
                                    uriString = "GB_BS_Studs__Model-Number_B.png";
                                    break;
                                case "Double end studs bm=1d GB/T897-1988":
                                    uriString = "GB_BS_Studs__Model-Number_B.png";
                                    break;
                                case "Double end studs bm=2d GB/T900-1988":
                                    uriString = "GB_BS_Studs__Model-Number_B.png";
                                    break;
                                case "Weld studs for manual welding GB/T902.1-1989":
                                    uriString = "GB_BS_Studs_Weldstudsformanualwelding_Model_B.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // PULLEY STYLE picks the flanged or unflanged timing belt pulley file by exact
                // match.
                case "PULLEY STYLE":
                    switch (item.DisplayText)
                    {
                        case "Flanged":
                            uriString = "AI_PT_TBP_TBeltPulley_PulleyStyle_Flanged.png";
                            break;
                        case "Unflanged":
                            uriString = "AI_PT_TBP_TBeltPulley_PulleyStyle_Unflanged.png";
                            break;
                    }
                    break;

                // SCREW END TYPE has three exact choices. Its "Rounded" and "Flat End" texts also
                // occur under END TYPE with other files; the outer ConfigItemName switch keeps
                // them apart.
                case "SCREW END TYPE":
                    switch (item.DisplayText)
                    {
                        case "Cone End":
                            uriString = "DIN_BS_STS_Screw-End-Type_Cone-End.png";
                            break;
                        case "Flat End":
                            uriString = "DIN_BS_STS_Screw-End-Type_Flat-End.png";
                            break;
                        case "Rounded":
                            uriString = "DIN_BS_STS_Screw-End-Type_Rounded.png";
                            break;
                    }
                    break;

                // SLOT NUMBER A and B give knurled thumb screw files for any Title. H and Z switch
                // on the GB cross recessed titles, where GB/T 819.1 and 819.2 are stacked on one
                // case label so they share a file.
                case "SLOT NUMBER":
                    switch (item.DisplayText)
                    {
                        case "A":
                            uriString = "GB_BS_waisted-shank_Knurled-thumb_SlotNum_A.png";
                            break;
                        case "B":
                            uriString = "GB_BS_waisted-shank_Knurled-thumb_SlotNum_B.png";
                            break;
                        case "H":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Cross recessed cheese head screws GB/T822-2000":
                                    uriString = "GB_BS_MS_cheese-head_Slot-Number_H.png";
                                    break;
                                case "Cross recessed countersunk head screws GB/T 819.1-2000":
                                case "Cross recessed countersunk head screws GB/T 819.2-2000":
                                    uriString = "GB_BS_MS_countersunk-head_Slot-Number_H.png";
                                    break;
                                case "Cross recessed pan head screws GB/T818-2000":
                                    uriString = "GB_BS_MS_pan-head_Slot-Number_H.png";
                                    break;
                                case "Cross recessed raised countersunk head screws GB/T 820-2000":
                                    uriString = "GB_BS_MS_raised-csk-head_Slot-Number_H.png";
                                    break;
                                case "Cross recessed countersunk head GB/T15856.2-1995":
                                    uriString = "GB_BS_tapping_csk-head_Slot-Number_H.png";
                                    break;
                                case "Cross recessed pan head GB/T 15856.1-1995":
                                    uriString = "GB_BS_tapping_panhead_Slot-Number_H.png";
                                    break;
                                case "Cross recessed raised countersunk head GB/T15856.3-1995":
                                    uriString = "GB_BS_tapping_raised-csk-head_Slot-Number_H.png";
                                    break;
                            }
                            break;
                        // Z mirrors the H list title for title, with Z files.
                        case "Z":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Cross recessed cheese head screws GB/T822-2000":
                                    uriString = "GB_BS_MS_cheese-head_Slot-Number_Z.png";
                                    break;
                                case "Cross recessed countersunk head screws GB/T 819.1-2000":
                                case "Cross recessed countersunk head screws GB/T 819.2-2000":
                                    uriString = "GB_BS_MS_countersunk-head_Slot-Number_Z.png";
                                    break;
                                case "Cross recessed pan head screws GB/T818-2000":
                                    uriString = "GB_BS_MS_pan-head_Slot-Number_Z.png";
                                    break;
                                case "Cross recessed raised countersunk head screws GB/T 820-2000":
                                    uriString = "GB_BS_MS_raised-csk-head_Slot-Number_Z.png";
                                    break;
                                case "Cross recessed countersunk head GB/T15856.2-1995":
                                    uriString = "GB_BS_tapping_csk-head_Slot-Number_Z.png";
                                    break;
                                case "Cross recessed pan head GB/T 15856.1-1995":
                                    uriString = "GB_BS_tapping_panhead_Slot-Number_Z.png";
                                    break;
                                case "Cross recessed raised countersunk head GB/T15856.3-1995":
                                    uriString = "GB_BS_tapping_raised-csk-head_Slot-Number_Z.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // SPROCKET TYPE has three levels. DisplayText picks Type A, B or C, PART_SIZE
                // picks DIN, ISO or JIS, and for DIN and ISO the Title picks a chain-specific
                // file. JIS skips the Title check and gets one file per type. Titles containing
                // two spaces before DIN 8181 or ISO 1275 are matched exactly, both spaces
                // included.
                case "SPROCKET TYPE":
                    switch (item.DisplayText)
                    {
                        case "Type A":
                            // Example: DisplayText "Type A", PART_SIZE "ISO" and Title "Short
                            // Pitch Roller Chain - Simple ISO 606" yield
                            // "ISO_PT_CW_SPitchRoller-S_SprocketType_Type-A.png". A PART_SIZE
                            // other than DIN, ISO or JIS leaves the name empty.
                            switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                            {
                                case "DIN":
                                    switch (item.ToolboxFile.Title)
                                    {
                                        case "American Type Roller Chain - Duplex DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Duplex_Sprocket-Type_Type-A.png";
                                            break;
                                        case "American Type Roller Chain - Simple DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Simple_Sprocket-Type_Type-A.png";
                                            break;
                                        case "American Type Roller Chain - Triplex DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Triplex_Sprocket-Type_Type-A.png";
                                            break;
                                        case "European Type Roller Chain - Duplex DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Duplex_Sprocket-Type_Type-A.png";
                                            break;
                                        case "European Type Roller Chain - Simple DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Simple_Sprocket-Type_Type-A.png";
                                            break;
                                        case "European Type Roller Chain - Triplex DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Triplex_Sprocket-Type_Type-A.png";
                                            break;
                                        case "Double Pitch Roller Chain  DIN 8181":
                                            uriString = "DIN_PT_CW_Chain_Sprocket-Type_Type-A.png";
                                            break;
                                    }
                                    break;
                                case "ISO":
                                    switch (item.ToolboxFile.Title)
                                    {
                                        case "Double Pitch Conveyor Chain  ISO 1275":
                                            uriString = "ISO_PT_CW_DPitchConveyor_SprocketType_Type-A.png";
                                            break;
                                        case "Double Pitch Roller Chain  ISO 1275":
                                            uriString = "ISO_PT_CW_DPitchRoller_SprocketType_Type-A.png";
                                            break;
                                        case "Short Pitch Roller Chain - Duplex ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-D_SprocketType_Type-A.png";
                                            break;
                                        case "Short Pitch Roller Chain - Simple ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-S_SprocketType_Type-A.png";
                                            break;
                                        case "Short Pitch Roller Chain - Triplex ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-T_SprocketType_Type-A.png";
                                            break;
                                    }
                                    break;
                                case "JIS":
                                    uriString = "JIS_PT_Chain-Sprockets_Sprocket-Type_Type-A.png";
                                    break;
                            }
                            break;
                        // Type B repeats the Type A structure with Type-B files; Type C below does
                        // the same with Type-C files. A new chain title must be added under all
                        // three.
                        case "Type B":
                            switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                            {
                                case "DIN":
                                    switch (item.ToolboxFile.Title)
                                    {
                                        case "American Type Roller Chain - Duplex DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Duplex_Sprocket-Type_Type-B.png";
                                            break;
                                        case "American Type Roller Chain - Simple DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Simple_Sprocket-Type_Type-B.png";
                                            break;
                                        case "American Type Roller Chain - Triplex DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Triplex_Sprocket-Type_Type-B.png";
                                            break;
                                        case "European Type Roller Chain - Duplex DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Duplex_Sprocket-Type_Type-B.png";
                                            break;
                                        case "European Type Roller Chain - Simple DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Simple_Sprocket-Type_Type-B.png";
                                            break;
                                        case "European Type Roller Chain - Triplex DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Triplex_Sprocket-Type_Type-B.png";
                                            break;
                                        case "Double Pitch Roller Chain  DIN 8181":
                                            uriString = "DIN_PT_CW_Chain_Sprocket-Type_Type-B.png";
                                            break;
                                    }
                                    break;
                                case "ISO":
                                    switch (item.ToolboxFile.Title)
                                    {
                                        case "Double Pitch Conveyor Chain  ISO 1275":
                                            uriString = "ISO_PT_CW_DPitchConveyor_SprocketType_Type-B.png";
                                            break;
                                        case "Double Pitch Roller Chain  ISO 1275":
                                            uriString = "ISO_PT_CW_DPitchRoller_SprocketType_Type-B.png";
                                            break;
                                        case "Short Pitch Roller Chain - Duplex ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-D_SprocketType_Type-B.png";
                                            break;
                                        case "Short Pitch Roller Chain - Simple ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-S_SprocketType_Type-B.png";
                                            break;
                                        case "Short Pitch Roller Chain - Triplex ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-T_SprocketType_Type-B.png";
                                            break;
                                    }
                                    break;
                                case "JIS":
                                    uriString = "JIS_PT_Chain-Sprockets_Sprocket-Type_Type-B.png";
                                    break;
                            }
                            break;
                        case "Type C":
                            switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                            {
                                case "DIN":
                                    switch (item.ToolboxFile.Title)
                                    {
                                        case "American Type Roller Chain - Duplex DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Duplex_Sprocket-Type_Type-C.png";
                                            break;
                                        case "American Type Roller Chain - Simple DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Simple_Sprocket-Type_Type-C.png";
                                            break;
                                        case "American Type Roller Chain - Triplex DIN 8188-1":
                                            uriString = "DIN_PT_CW_AT-Triplex_Sprocket-Type_Type-C.png";
                                            break;
                                        case "European Type Roller Chain - Duplex DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Duplex_Sprocket-Type_Type-C.png";
                                            break;
                                        case "European Type Roller Chain - Simple DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Simple_Sprocket-Type_Type-C.png";
                                            break;
                                        case "European Type Roller Chain - Triplex DIN 8187-1":
                                            uriString = "DIN_PT_CW_ET-Triplex_Sprocket-Type_Type-C.png";
                                            break;
                                        case "Double Pitch Roller Chain  DIN 8181":
                                            uriString = "DIN_PT_CW_Chain_Sprocket-Type_Type-C.png";
                                            break;
                                    }
                                    break;
                                case "ISO":
                                    switch (item.ToolboxFile.Title)
                                    {
                                        case "Double Pitch Conveyor Chain  ISO 1275":
                                            uriString = "ISO_PT_CW_DPitchConveyor_SprocketType_Type-C.png";
                                            break;
                                        case "Double Pitch Roller Chain  ISO 1275":
                                            uriString = "ISO_PT_CW_DPitchRoller_SprocketType_Type-C.png";
                                            break;
                                        case "Short Pitch Roller Chain - Duplex ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-D_SprocketType_Type-C.png";
                                            break;
                                        case "Short Pitch Roller Chain - Simple ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-S_SprocketType_Type-C.png";
                                            break;
                                        case "Short Pitch Roller Chain - Triplex ISO 606":
                                            uriString = "ISO_PT_CW_SPitchRoller-T_SprocketType_Type-C.png";
                                            break;
                                    }
                                    break;
                                case "JIS":
                                    uriString = "JIS_PT_Chain-Sprockets_Sprocket-Type_Type-C.png";
                                    break;
                            }
                            break;
                    }
                    break;

                // STYLE mixes wing nut styles A and B with the hexagon nut Normal and Permitted
                // styles. The text "Normal Style" here points to a different file from the same
                // text under TYPE, because ConfigItemName decides first.
                case "STYLE":
                    switch (item.DisplayText)
                    {
                        case "A":
                            uriString = "GB_Nuts_Special-Nuts_Wing-nuts_Style_A.png";
                            break;
                        case "B":
                            uriString = "GB_Nuts_Special-Nuts_Wing-nuts_Style_B.png";
                            break;
                        case "Normal Style":
                            uriString = "GB_Nuts_Hexagon-Nuts__Style_Normal-Style.png";
                            break;
                        case "Permitted Style":
                            uriString = "GB_Nuts_Hexagon-Nuts__Style_Permitted-Style.png";
                            break;
                    }
                    break;

                // THREAD DISPLAY offers three generic thread pictures, the same for every toolbox
                // file.
                case "THREAD DISPLAY":
                    switch (item.DisplayText)
                    {
                        case "Simplified":
                            uriString = "Simplified_Threads.png";
                            break;
                        case "Schematic":
                            uriString = "Schematic_Threads.png";
                            break;
                        case "Cosmetic":
                            uriString = "Cosmetic_Threads.png";
                            break;
                    }
                    break;

                // TIP TYPE maps each tip name into the self-tapping screws file family. BP and G
                // take one name each with no property check. The other five tips first compare
                // PART_SIZE with "Ansi Metric" before assigning a name.
                case "TIP TYPE":
                    switch (item.DisplayText)
                    {
                        case "AB":
                            if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE) == "Ansi Metric")
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_AB.png ";
                            }
                            else
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_AB.png";
                            }
                            break;
                        case "B":
                            if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE) == "Ansi Metric")
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_B.png ";
                            }
                            else
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_B.png";
                            }
                            break;
                        case "BF":
                            if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE) == "Ansi Metric")
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_BF.png ";
                            }
                            else
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_BF.png";
                            }
                            break;
                        case "BP":
                            uriString = "__Self-Tapping-Screws__Tip-Type_BP.png";
                            break;
                        case "G":
                            uriString = "__Self-Tapping-Screws__Tip-Type_G.png";
                            break;
                        case "BT":
                            if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE) == "Ansi Metric")
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_BT.png ";
                            }
                            else
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_BT.png";
                            }
                            break;
                        case "D":
                            if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE) == "Ansi Metric")
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_D.png ";
                            }
                            else
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_D.png";
                            }
                            break;
                        case "F":
                            if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE) == "Ansi Metric")
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_F.png ";
                            }
                            else
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_F.png";
                            }
                            break;
                        case "T":
                            if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE) == "Ansi Metric")
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_T.png ";
                            }
                            else
                            {
                                uriString = "__Self-Tapping-Screws__Tip-Type_T.png";
                            }
                            break;
                    }
                    break;

                // TOOTH TIP FORM matches its two texts exactly, parentheses included, and picks a
                // sprocket tooth tip file.
                case "TOOTH TIP FORM":
                    switch (item.DisplayText)
                    {
                        case "Rounded(topped)":
                            uriString = "AI_PT_CS_SLS_ToothTipForm_Rounded-Topped.png";
                            break;
                        case "Square(turned)":
                            uriString = "AI_PT_CS_SLS_ToothTipForm_Square-Turned.png";
                            break;
                    }
                    break;

                // TYPE is the broadest group, serving washers, pins, keys, gears, nuts, bearings
                // and seals, keyed on exact DisplayText. Only "A" checks PART_SIZE first. "B" and
                // "C" go straight to Title, so a listed Title gets its picture whatever its
                // PART_SIZE. Most of the other texts map to one file with no further check.
                case "TYPE":
                    switch (item.DisplayText)
                    {
                        case "A":
                            switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_SIZE))
                            {
                                // For DIN parts, A branches again on PART_FAMILY. Washers pick by
                                // Title with a default, pins pick by PART_TYPE between rivets and
                                // parallel pins, and "Bolts and Screws" gets the DIN 444 eyebolt
                                // file. Any other family yields null.
                                case "DIN":
                                    switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_FAMILY))
                                    {
                                        case "Washers":
                                            switch (item.ToolboxFile.Title)
                                            {
                                                case "Washer - Serrated Lock - DIN 6798":
                                                    uriString = "DIN_Washers_Toothed-Lock_Serrated-Lock_Type_A.png";
                                                    break;
                                                case "Washer - Toothed Lock Type A J":
                                                    uriString = "DIN_Washers_Toothed-Lock_Toothed-Lock_Type_A.png";
                                                    break;
                                                // The default means any DIN washer Title other than
                                                // the two listed still gets the generic DIN type A
                                                // washer file, the same file used for the "Type A"
                                                // text further down.
                                                default:
                                                    uriString = "DIN_Washers___Type_A.png";
                                                    break;
                                            }
                                            break;
                                        case "Pins":
                                            // Example: DisplayText "A", PART_SIZE "DIN",
                                            // PART_FAMILY "Pins" and PART_TYPE "Rivets" yield
                                            // "DIN_Pins_Rivets__Type_A.png". A pin with any other
                                            // PART_TYPE gets no picture.
                                            switch (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_TYPE))
                                            {
                                                case "Rivets":
                                                    uriString = "DIN_Pins_Rivets__Type_A.png";
                                                    break;
                                                case "Parallel":
                                                    uriString = "DIN_Pins_Parallel_Parallel-Pin_Type_A.png";
                                                    break;
                                            }
                                            break;
                                        case "Bolts and Screws":
                                            uriString = "DIN_Eyebolt_444_Type_A.png";
                                            break;
                                    }
                                    break;
                                // Ansi Metric and Ansi Inch share one body. Only the Washers
                                // family gets a picture, the toothed washer type A file; other
                                // families under these size systems return null.
                                case "Ansi Metric":
                                case "Ansi Inch":
                                    if (item.ToolboxFile.GetProperty(ToolboxProperties.TOOLBOX_FILE_PROP_MEMBER_PART_FAMILY) == "Washers")
                                    {
                                        uriString = "Toothed-Washer_Type-A.png";
                                    }
                                    break;
                                // For GB type A, feather keys get their own file, and three other
                                // key titles share the taper key type A file.
                                case "GB":
                                    switch (item.ToolboxFile.Title)
                                    {
                                        case "Feather keys GB1097-79":
                                            uriString = "GB_PinsKeys_Parallel-Keys_Feather-Keys_Type_A.png";
                                            break;
                                        case "Plain parallel keys GB1096-79":
                                        case "Thin flat keys GB1567-79":
                                        case "Taper keys for general use GB1564-79":
                                            uriString = "GB_PinsKeys_Taper-Keys_Taper-key_Type_Type-A.png";
                                            break;
                                    }
                                    break;
                                // The KS helical and spur gear titles both use the helical gear
                                // hub style type A file from HUB STYLE.
                                case "KS":
                                    switch (item.ToolboxFile.Title)
                                    {
                                        case "Helical Gear KS B 1415":
                                        case "Spur Gear KS B 1414":
                                            uriString = "___Helical-Gear_Hub-Style_Type-A.png";
                                            break;
                                    }
                                    break;
                                // IS covers only the spring lock washer title; any other IS title
                                // leaves the name empty.
                                case "IS":
                                    if (item.ToolboxFile.Title == "Spring Lock Washer IS 3063")
                                    {
                                        uriString = "IS_Spring_Lock_Washer_IS_3063_Type_A.png";
                                    }
                                    break;
                            }
                            break;
                        // B ignores PART_SIZE, and the Title alone picks among GB key, toothed
                        // washer, DIN eyebolt, KS gear and IS spring washer files. The four tooth
                        // lock washer titles are stacked on one case label and share one file.
                        case "B":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Feather keys GB1097-79":
                                    uriString = "GB_PinsKeys_Parallel-Keys_Feather-Keys_Type_B.png";
                                    break;
                                case "Plain parallel keys GB1096-79":
                                case "Thin keys GB1566-2003":
                                case "Thin flat keys GB1567-79":
                                case "Taper keys for general use GB1564-79":
                                    uriString = "GB_PinsKeys_Taper-Keys_Taper-key_Type_Type-B.png";
                                    break;
                                case "External Tooth Lock Washer":
                                case "Internal Tooth Lock Washer":
                                case "Heavy Internal Tooth Lock":
                                case "Internal Tooth Lock":
                                    uriString = "Toothed-Washer_Type-B.png";
                                    break;
                                case "Eyebolt - DIN 444":
                                    uriString = "DIN_Eyebolt_444_Type_B_C.png";
                                    break;
                                case "Helical Gear KS B 1415":
                                case "Spur Gear KS B 1414":
                                    uriString = "___Helical-Gear_Hub-Style_Type-B.png";
                                    break;
                                case "Spring Lock Washer IS 3063":
                                    uriString = "IS_Spring_Lock_Washer_IS_3063_Type_B.png";
                                    break;
                            }
                            break;
                        // C follows the same title-only pattern as B with fewer titles. The DIN
                        // 444 eyebolt maps to the same DIN_Eyebolt_444_Type_B_C file under both B
                        // and C.
                        case "C":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Plain parallel keys GB1096-79":
                                case "Thin keys GB1566-2003":
                                case "Thin flat keys GB1567-79":
                                case "Taper keys for general use GB1564-79":
                                    uriString = "GB_PinsKeys_Taper-Keys_Taper-key_Type_Type-C.png";
                                    break;
                                case "Eyebolt - DIN 444":
                                    uriString = "DIN_Eyebolt_444_Type_B_C.png";
                                    break;
                                case "Helical Gear KS B 1415":
                                case "Spur Gear KS B 1414":
                                    uriString = "___Helical-Gear_Hub-Style_Type-C.png";
                                    break;
                            }
                            break;
                        // From here on, each text maps to one file with no further check, except
                        // "J" and "Cylindrical bore", which switch on Title.
                        case "A - Countersunk":
                            uriString = "DIN_Pins_Rivets_Rivet---(Pin)_Type_A-Csk.png";
                            break;
                        case "A - Flat":
                            uriString = "DIN_Pins_Rivets_Rivet---(Pin)_Type_A-Flat.png";
                            break;
                        case "B - Flat":
                            uriString = "DIN_Pins_Rivets_Rivet---(Pin)_Type_B-Flat.png";
                            break;
                        // "Flat Bottom" and "Full Radius" use the same key files that FORM assigns
                        // to "Whitney" and "Normal".
                        case "Flat Bottom":
                            uriString = "Key_Type_Flat.png";
                            break;
                        case "Full Radius":
                            uriString = "Key_Type_Round.png";
                            break;
                        case "Normal Style":
                            uriString = "GB_Nuts_Hexagon-Nuts_HexNuts_Type_Normal.png";
                            break;
                        case "Washer Style":
                            uriString = "GB_Nuts_Hexagon-Nuts_HexNuts_Type_Washer.png";
                            break;
                        // "Type A" and "Type B" use the generic DIN washer files; "Type A" shares
                        // its file with the DIN washer default under "A".
                        case "Type A":
                            uriString = "DIN_Washers___Type_A.png";
                            break;
                        case "Type B":
                            uriString = "DIN_Washers___Type_B.png";
                            break;
                        // "Type C" sets an empty name, so it returns null, unlike "Type A" and
                        // "Type B" just above.
                        case "Type C":
                            uriString = "";
                            break;
                        case "Type Drum":
                            uriString = "GB_Seals_Seals_Rubber-seals_Type_Type-Drum.png";
                            break;
                        case "Type Hill":
                            uriString = "GB_Seals_Seals_Rubber-seals_Type_Type-Hill.png";
                            break;
                        case "Low":
                            uriString = "KS_Wing_Type_Low.png";
                            break;
                        case "High":
                            uriString = "KS_Wing_Type_High.png";
                            break;
                        // J picks between the serrated lock and toothed lock washer files by exact
                        // Title; any other title returns null.
                        case "J":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Washer - Serrated Lock - DIN 6798":
                                    uriString = "DIN_Washers_Toothed-Lock_Serrated-Lock_Type_J.png";
                                    break;
                                case "Washer - Toothed Lock Type A J - DIN 6797":
                                    uriString = "DIN_Washers_Toothed-Lock_Toothed-Lock_Type_J.png";
                                    break;
                            }
                            break;
                        case "L":
                            uriString = "KS_Square_tapered_washer_KS_B_1326_type_L.png";
                            break;
                        case "S":
                            uriString = "KS_Square_tapered_washer_KS_B_1326_type_S.png";
                            break;
                        // Under Cylindrical bore, the four self-aligning ball bearing titles share
                        // one file, and the default gives any other title the deep groove bearing
                        // file, so this choice always yields a name.
                        case "Cylindrical bore":
                            switch (item.ToolboxFile.Title)
                            {
                                case "Self Aligning Ball Bearing 12 KS B 2025":
                                case "Self Aligning Ball Bearing 13 KS B 2025":
                                case "Self Aligning Ball Bearing 22 KS B 2025":
                                case "Self Aligning Ball Bearing 23 KS B 2025":
                                    uriString = "KS_Bearings_Self_Aligning_Type_Cyl_Bore.png";
                                    break;
                                default:
                                    uriString = "KS_Deep_Groove_Bearing_Type_Cylindrical_Bore.png";
                                    break;
                            }
                            break;
                        // The sealed, shielded and groove bore choices map to deep groove bearing
                        // files, while "Tapered bore" maps to the self-aligning file; none of them
                        // checks Title.
                        case "Single Sealed":
                            uriString = "KS_Deep_Groove_Bearing_Type_Single_Sealed.png";
                            break;
                        case "Double Sealed":
                            uriString = "KS_Deep_Groove_Bearing_Type_Double_Sealed.png";
                            break;
                        case "Single Shielded":
                            uriString = "KS_Deep_Groove_Bearing_Type_Single_Shielded.png";
                            break;
                        case "Double Shielded":
                            uriString = "KS_Deep_Groove_Bearing_Type_Double_Shielded.png";
                            break;
                        case "Groove bore":
                            uriString = "KS_Deep_Groove_Bearing_Type_Groove_Bore.png";
                            break;
                        case "Tapered bore":
                            uriString = "KS_Bearings_Self_Aligning_Type_Tapered_Bore.png";
                            break;
                        // Type1 and Type2 are stacked on one case label and share one domed cap
                        // nut file; Type3 has its own.
                        case "Type1":
                        case "Type2":
                            uriString = "KS_Domed_Cap_nut_KS-B-1026_Type_1_Type_2.png";
                            break;
                        case "Type3":
                            uriString = "KS_Domed_Cap_nut_KS-B-1026_Type_3.png";
                            break;
                    }
                    break;

                // TYPE DISPLAY offers three hex socket countersunk screw pictures. The texts have
                // no space, as in "TypeC", and must match exactly.
                case "TYPE DISPLAY":
                    switch (item.DisplayText)
                    {
                        case "TypeC":
                            uriString = "ISO_BS_STS_Hex-Socket-Csk_Type-Display_TypeC.png";
                            break;
                        case "TypeF":
                            uriString = "ISO_BS_STS_Hex-Socket-Csk_Type-Display_TypeF.png";
                            break;
                        case "TypeR":
                            uriString = "ISO_BS_STS_Hex-Socket-Csk_Type-Display_TypeR.png";
                            break;
                    }
                    break;
            }
            // This is the single exit. An empty name from any path, whether because no case
            // matched or because a branch set "", gives null. Any other name is joined to the pack
            // URI prefix. Every assignment above is a string literal, so uriString is never null
            // here.
            if (!string.IsNullOrEmpty(uriString))
            {
                uriString = "pack://application:,,,/images/" + uriString;
                // A new Uri and BitmapImage are built on every call, with no cache, so repeated
                // conversions of the same item produce separate image objects.
                return new BitmapImage(new Uri(uriString));
            }
            return null;
        }

        /// <summary>
        /// Turning an image back into an item is not supported. A TwoWay or OneWayToSource binding
        /// that pushes a value back would get NotSupportedException, so bindings using this
        /// converter must be OneWay.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
