/*
 * Holds the Toolbox configuration options and the smart fastener options for a data-bound settings
 * page, reading them when the object is built and writing them back on Save. Each group lives
 * either in a table of the application's Toolbox database (global mode) or under a registry path
 * reached through TbReg (local mode). Load picks the mode from whether the table exists, and Save
 * writes to the store the current mode names, dropping the table when local mode is chosen. Every
 * property setter goes through OnPropertyChanged, which raises the dirty flag that Save checks
 * before writing anything. Generic smart fastener choices per standard are kept in a lazily built
 * list, and its "Unknown" entry is the default fastener shown in the directory selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.IO;
using sldtoolboxdata;
using ToolboxSettingRS = ContentBase.ToolboxSettingRS;
using SFSettingsRS = ContentBase.SFSettingsRS;
using SFGenericsRS = ContentBase.SFGenericsRS;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Implements INotifyPropertyChanged so bound controls see each change, and adds
    /// SettingsChanged as a second signal with no arguments, raised on the same changes.
    /// </summary>
    public class ToolboxSettings : INotifyPropertyChanged
    {
        //Default settings
        #region Member Variables and Constructor

        public delegate void SettingsChangeHandler();
        /// <summary>
        /// Backing delegate for SettingsChanged; OnPropertyChanged invokes it before
        /// PropertyChanged on every property change.
        /// </summary>
        private event SettingsChangeHandler _settingsChanged;
        public event SettingsChangeHandler SettingsChanged
        {
            add { _settingsChanged += value; }
            remove { _settingsChanged -= value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters keep at most one of the three create-mode flags true: CreateParts,
        /// CreateConfigs and CreatePartsOnCtrlDrag each clear the other two when given true. Save
        /// resolves any overlap by letting the later check win.
        /// </summary>
        private bool _create_parts;
        private bool _create_configs;
        private bool _create_parts_on_ctrl_drag;
        private string _copy_part_folder;
        private bool _show_as_compname_in_featmgr;
        private bool _show_as_desc_in_bom;
        private bool _show_as_partnumber_in_bom;
        private bool _allow_duplicate_part_numbers;
        /// <summary>
        /// True when the main Toolbox options are kept in the SW_ToolboxSettings table, false when
        /// they live in the registry; Load sets it from whether that table exists, and Save uses it
        /// to choose where to write.
        /// </summary>
        private bool _global_toolbox_setting_mode;
        /// <summary>
        /// Same role as _global_toolbox_setting_mode, but for the smart fastener options and the
        /// SW_SFSettings table.
        /// </summary>
        private bool _global_sf_toolbox_setting_mode;
        private bool _change_read_only_mode;

        /// <summary>
        /// Washer match mode, exposed below as three radio-style boolean properties and stored as
        /// its integer value.
        /// </summary>
        private SF_WasherMatchMode _show_washer_sizes;
        private bool _stack_change;
        private bool _length_change;
        /// <summary>
        /// Kept as text, as the database record and the registry hold them; Load defaults them to
        /// "20", "2" and "1.5", and nothing here parses or range-checks them.
        /// </summary>
        private string _washer_tolerance;
        private string _beyond_nut_length;
        private string _into_tapped_hole_length;
        /// <summary>
        /// Open state of the fastener pick-list popup; the selection handler closes it.
        /// </summary>
        private bool _popup_open;
        /// <summary>
        /// Set by every OnPropertyChanged call and by IsDirty; Save writes only while it is true
        /// and clears it after a successful write.
        /// </summary>
        private bool _dirty = false;

        /// <summary>
        /// Container for generic settings 
        /// </summary>
        private List<SFGenericSetting> _sf_generic_fasteners;
        /// <summary>
        /// Cached directory selection, built on the first read of SmartFasteners or by
        /// updateSmartFasteners; null means it is rebuilt on the next access.
        /// </summary>
        private ToolboxDirectorySelection iToolboxDirectorySelection;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ToolboxSettings()
        {
            // Load assigns fields directly without notifications, and this reset makes sure a
            // freshly built instance reports no unsaved changes.
            Load();
            _dirty = false;
        }
        #endregion  

        /// <summary>
        /// Load Toolbox settings 
        /// </summary>
        internal void Load()
        {
            //Set some defaults
            _create_configs = true;
            // Defaults are assigned first, so any value the database or registry does not supply
            // keeps them; configuration mode is the default create mode.
            _create_parts_on_ctrl_drag = false;
            _create_parts = false;
            _show_as_compname_in_featmgr = false;
            _show_as_desc_in_bom = false;
            _show_as_partnumber_in_bom = false;
            _show_washer_sizes = SF_WasherMatchMode.WasherUnrestricted;
            _stack_change = false;
            _length_change = false;
            _washer_tolerance = "20";
            _beyond_nut_length = "2";
            _into_tapped_hole_length = "1.5";
            _copy_part_folder = "";

            // The existence of this table alone selects global mode, and the record's values then
            // override the defaults.
            if (App.Database.TableExists("SW_ToolboxSettings"))
            {
                using (ToolboxSettingRS rs = new ToolboxSettingRS(App.Database))
                {
                    _global_toolbox_setting_mode = true;
                    _allow_duplicate_part_numbers = rs.m_bAllowDuplicatePN;
                    _show_as_compname_in_featmgr = rs.m_bShowAsCompNameInFeatMgr;
                    _show_as_desc_in_bom = rs.m_bShowAsDescInBOM;
                    _show_as_partnumber_in_bom = rs.m_bShowAsPartNumInBOM;
                    _change_read_only_mode = rs.m_bWritingReadOnlyDocStatus;

                    // The stored number maps to the three flags. A mode of NewPart, for example,
                    // turns on _create_parts and clears the default _create_configs, while an
                    // unrecognised number matches no case and leaves configuration mode in place.
                    int mode = rs.m_nCreatePartMode;
                    _copy_part_folder = rs.m_szCopyPartFolder;

                    switch (mode)
                    {
                        case (int)TBEnums.CreatePartModes.SameConfigNameAsPart:
                            _create_configs = true;
                            break;
                        case (int)TBEnums.CreatePartModes.NewPart:
                            _create_parts = true;
                            _create_configs = false;
                            break;
                        case (int)TBEnums.CreatePartModes.NewPartWithControlDrag:
                            _create_parts_on_ctrl_drag = true;
                            _create_configs = false;
                            break;
                    }
                }
            }
            else
            {
                // Local mode: each registry read that finds nothing leaves its field at the
                // default set above.
                _global_toolbox_setting_mode = false;
                const string REG_PATH = "Solidworks Toolbox Browser";
                TbReg tbReg = new TbReg(REG_PATH);
                string sRetVal = "";

                //read kink copy mode
                tbReg.GetStringValue("CopyFileDirectory", ref _copy_part_folder);


                // The copy mode is stored as a string, then parsed to an int and cast to the enum.
                // A value outside the three modes keeps the defaults, and Convert.ToInt32 throws
                // FormatException if the text is not numeric.
                if (tbReg.GetStringValue("CopyFileType", ref sRetVal))
                {
                    int iCopy_mode = System.Convert.ToInt32(sRetVal);
                    switch ((TBEnums.CreatePartModes)iCopy_mode)
                    {
                        case TBEnums.CreatePartModes.SameConfigNameAsPart:
                            _create_configs = true;
                            break;
                        case TBEnums.CreatePartModes.NewPart:
                            _create_parts = true;
                            _create_configs = false;
                            break;
                        case TBEnums.CreatePartModes.NewPartWithControlDrag:
                            _create_parts_on_ctrl_drag = true;
                            _create_configs = false;
                            break;
                    }
                }

                //READ other settings
                tbReg.GetBoolValue("ShowAsCompNameInFeatMgr", ref _show_as_compname_in_featmgr);
                tbReg.GetBoolValue("ShowAsDescInBOM", ref _show_as_desc_in_bom);
                tbReg.GetBoolValue("ShowAsPartNumInBOM", ref _show_as_partnumber_in_bom);
                tbReg.GetBoolValue("AllowPartNumberDuplicates", ref _allow_duplicate_part_numbers);
                // When the ReadOnlyFlagDocuments value is not found, this option is turned on
                // rather than left at the field's initial false.
                if (!tbReg.GetBoolValue("ReadOnlyFlagDocuments", ref _change_read_only_mode))
                    _change_read_only_mode = true;
            }

            //Smart Fasteners
            if (App.Database.TableExists("SW_SFSettings"))
            {
                // Global smart fastener mode: the record supplies all six values, replacing the
                // defaults.
                SFSettingsRS rs = new SFSettingsRS(App.Database);
                _global_sf_toolbox_setting_mode = true;
                // The stored integer is cast straight to the washer match enum.
                _show_washer_sizes = (SF_WasherMatchMode)rs.ShowWasherSizes;
                // The record's integer flags become booleans through Convert.ToBoolean, so any
                // non-zero value reads as true.
                _stack_change = System.Convert.ToBoolean(rs.StackChange);
                _length_change = System.Convert.ToBoolean(rs.LengthChange);
                _washer_tolerance = rs.WasherTolerance;
                _beyond_nut_length = rs.BeyondNutLength;
                _into_tapped_hole_length = rs.IntoTappedHoleLength;

            }
            else 
            {
                _global_sf_toolbox_setting_mode = false;
                const string REG_PATH = "Solidworks Toolbox Browser";
                TbReg tbReg = new TbReg(REG_PATH);
                int iRetVal = 0;
                // The washer mode is cast to the enum only when the registry value exists;
                // otherwise WasherUnrestricted remains.
                if (tbReg.GetIntValue("SmartFastenerShowWasherSizes", ref iRetVal))
                    _show_washer_sizes = (SF_WasherMatchMode)iRetVal;
                tbReg.GetBoolValue("SmartFastenerStackChange", ref _stack_change);
                tbReg.GetBoolValue("SmartFastenerLengthChange", ref _length_change);
                tbReg.GetStringValue("SmartFastenerShowWasherSizesTolPerc", ref _washer_tolerance);
                tbReg.GetStringValue("SmartFastenerBeyondNutLength", ref _beyond_nut_length);
                tbReg.GetStringValue("SmartFastenerIntoTappedHoleLength", ref _into_tapped_hole_length);
            };
        }

        #region GenericSmartFastener methods and properties

        /// <summary>
        /// Gets the generic smart fastener.
        /// </summary>
        /// <value>The generic smart fastener.</value>
        public ToolboxFile GenericSmartFastener
        {
            // Looks up the default ("Unknown") generic setting and loads the matching Toolbox file
            // through the library by its part number ID; the as-cast yields null if the loaded
            // object is not a ToolboxFile.
            get
            {
                SFGenericSetting setting = GetGenericSmartFastener();
                return App.ToolboxLibrary.LoadByPartNumberID(setting.PartNumberID) as ToolboxFile;
            }
        }

        /// <summary>
        /// Gets the name of the generic smart fastener filename.
        /// </summary>
        /// <value>The name of the generic smart fastener filename.</value>
        public string GenericSmartFastenerFilename 
        { 
            get 
            {
                // Each read repeats the whole lookup and library load done by
                // GenericSmartFastener.
                return GenericSmartFastener.Filename; 
            } 
        }

        /// <summary>
        /// API I provide for plugins to allow them to modify the settings
        /// </summary>
        /// <param name="sStandardName"></param>
        /// <param name="swConstEnum"></param>
        /// <param name="sSmartFastenerPartNumberID"></param>
        public void SetSmartFastenerPartNumberID(string sStandardName, int swConstEnum, string sSmartFastenerPartNumberID)
        {
            // The key joins the standard name and the integer code; for example, standard "DIN"
            // with code 3 gives "GenericFastener_DIN###3". The value goes straight to the registry
            // in either mode, bypassing the in-memory list and the dirty flag.
            string key = "GenericFastener_" + sStandardName + "###" + swConstEnum.ToString();
            const string REG_PATH = "Solidworks Toolbox Browser";
            TbReg tbReg = new TbReg(REG_PATH);
            tbReg.SetValue(key, sSmartFastenerPartNumberID);
        }

        /// <summary>
        /// Gets the smart fastener part number ID.
        /// </summary>
        /// <param name="sStandardName">Name of the s standard.</param>
        /// <param name="sHolePartNumberID">The s hole part number ID.</param>
        /// <param name="swStandardType">Type of the sw standard.</param>
        /// <returns></returns>
        public string GetSmartFastenerPartNumberID(string sStandardName, string sHolePartNumberID, int swConstEnum)
        {
            //get the default value just in case it is not set for this ctandard
            string sRetval = "SHCSCREW_AI_BS_PN";
            string sValue = string.Empty;

            //check if it has been set
            string key = "GenericFastener_" + sStandardName + "###" + swConstEnum.ToString();
            const string REG_PATH = "Solidworks Toolbox Browser";
            TbReg tbReg = new TbReg(REG_PATH);
            // The lookup order is: first the per-code key written by SetSmartFastenerPartNumberID,
            // then the hole's own part number ID if one is given, then the older per-standard key,
            // then a fixed part number per standard name. When the name matches none of these, the
            // ANSI Inch value set above is used.
            if (tbReg.GetStringValue(key, ref sValue))
                //if set get a smart fastener with same part number as the toolbox one 
                sRetval = sValue;
            else
            {
                //if not set get the old settings
                if (string.IsNullOrEmpty(sHolePartNumberID))
                {
                    //default to hole wizard behvior
                    key = "GenericFastener_" + sStandardName;
                    // This older key has no code suffix, the same form Save uses in local mode for
                    // SmartFastenerGenericSettings entries.
                    if (!tbReg.GetStringValue(key, ref sValue))
                    {
                        //default to hole wizard behvior
                        switch (sStandardName.ToUpper())
                        {
                            // Names are compared after ToUpper, so "Ansi Inch" and "ansi inch"
                            // both match this case.
                            case "ANSI INCH":
                                sRetval = "SHCSCREW_AI_BS_PN";
                                break;
                            case "ANSI METRIC":
                                sRetval = "SHCSCREW_AM_BS_PN";
                                break;
                            case "BSI":
                                sRetval = "SHCSCREW4762_BSI_BS_PN";
                                break;
                            case "DIN":
                                sRetval = "SHCSCREW912_DIN_BS_PN";
                                break;
                            case "GB":
                                sRetval = "GB_FASTENER_BOLTS_TYPE_17";
                                break;
                            case "IS":
                                sRetval = "IS_BS_SHCS2269_PN";
                                break;
                            case "ISO":
                                sRetval = "SHCSCREW4762_ISO_BS_PN";
                                break;
                            case "JIS":
                                sRetval = "SBHSCREW1174_JIS_BS_PN";
                                break;
                            case "KS":
                                sRetval = "KS_BS_SHSCREW_PN";
                                break;
                            case "AS":
                                sRetval = "AS_BS_HEX_SOCKET_S_1420_PN";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        //we got back an entire path with the properties after the last ~
                        string[] parts = sValue.Split(new char[] { '~' });
                        // The stored value is a '~'-separated path whose last segment is the part
                        // number ID. For example, "A~B~C" yields "C", and a value with no '~' is
                        // returned whole.
                        if (parts.Length > 0)
                            sRetval = parts[parts.Length - 1];
                    }                       
                }
                else
                    sRetval = sHolePartNumberID;
            }
            return sRetval;
        }

        /// <summary>
        /// Saves settings
        /// </summary>
        /// <returns></returns>
        public bool Save(ref string sErrorMessage)
        {
            // When no property has changed since the last load or save, nothing is written and
            // true is returned.
            if (_dirty) 
            {
                // On a validation failure, Save returns false with the message set and the dirty
                // flag still on, so nothing is written and a later Save tries again.
                if (!IsValid(ref sErrorMessage))
                    return false;

                if (_global_toolbox_setting_mode)
                {
                    using (ToolboxSettingRS rs = new ToolboxSettingRS(App.Database))
                    {
                        rs.m_bAllowDuplicatePN = _allow_duplicate_part_numbers;
                        rs.m_bShowAsCompNameInFeatMgr = _show_as_compname_in_featmgr;
                        rs.m_bShowAsDescInBOM = _show_as_desc_in_bom;
                        rs.m_bShowAsPartNumInBOM = _show_as_partnumber_in_bom;
                        rs.m_bWritingReadOnlyDocStatus = _change_read_only_mode;

                        rs.m_szCopyPartFolder = _copy_part_folder;
                        // If more than one flag were true, the last matching assignment wins:
                        // ctrl-drag beats new part, which beats configuration. If none is true, no
                        // assignment is made to the record's mode.
                        if (_create_configs)
                            rs.m_nCreatePartMode = (int)TBEnums.CreatePartModes.SameConfigNameAsPart;

                        if (_create_parts)
                            rs.m_nCreatePartMode = (int)TBEnums.CreatePartModes.NewPart;

                        if (_create_parts_on_ctrl_drag)
                            rs.m_nCreatePartMode = (int)TBEnums.CreatePartModes.NewPartWithControlDrag;

                        rs.Save();
                    }
                }
                else
                {
                    // Switching to local mode drops the global table, so the next Load, which
                    // tests only whether the table exists, reads the registry instead.
                    string sRetval = "";
                    if (App.Database.TableExists("SW_ToolboxSettings"))
                        App.Database.ExecuteSQL("drop table [sw_toolboxsettings]", ref sRetval);

                    const string REG_PATH = "Solidworks Toolbox Browser";
                    TbReg tbReg = new TbReg(REG_PATH);
                    // Starting from configuration mode means the registry gets one of the three
                    // modes even when all three flags are false.
                    int iCopyMethod = (int)TBEnums.CreatePartModes.SameConfigNameAsPart;
                    if (_create_configs)
                        iCopyMethod = (int)TBEnums.CreatePartModes.SameConfigNameAsPart;

                    if (_create_parts)
                        iCopyMethod = (int)TBEnums.CreatePartModes.NewPart;

                    if (_create_parts_on_ctrl_drag)
                        iCopyMethod = (int)TBEnums.CreatePartModes.NewPartWithControlDrag;

                    // Every local option is written unconditionally, replacing whatever the
                    // registry held.
                    tbReg.SetValue("CopyFileType", iCopyMethod);
                    tbReg.SetValue("CopyFileDirectory", _copy_part_folder);

                    tbReg.SetValue("ShowAsCompNameInFeatMgr", _show_as_compname_in_featmgr);
                    tbReg.SetValue("ShowAsDescInBOM", _show_as_desc_in_bom);
                    tbReg.SetValue("ShowAsPartNumInBOM", _show_as_partnumber_in_bom);
                    tbReg.SetValue("AllowPartNumberDuplicates", _allow_duplicate_part_numbers);
                    tbReg.SetValue("ReadOnlyFlagDocuments", _change_read_only_mode);

                }

                //Smart Fasteners
                if (_global_sf_toolbox_setting_mode)
                {
                    // Global smart fastener mode writes the six values to the record, storing the
                    // booleans as 0 or 1 through Convert.ToInt32.
                    using (SFSettingsRS rs = new SFSettingsRS(App.Database))
                    {
                        rs.ShowWasherSizes = (int)_show_washer_sizes;
                        rs.StackChange = System.Convert.ToInt32(_stack_change);
                        rs.LengthChange = System.Convert.ToInt32(_length_change);
                        rs.WasherTolerance = _washer_tolerance;
                        rs.BeyondNutLength = _beyond_nut_length;
                        rs.IntoTappedHoleLength = _into_tapped_hole_length;
                        rs.Save();
                    }

                    //save the generic settings
                    SFGenericsRS gr = new SFGenericsRS(App.Database);
                    // The stored rows are replaced wholesale: first cleared, then one row per
                    // in-memory entry. Reading the list may first build it with only the generic
                    // "Unknown" entry, read from the rows, so it is read before they are cleared.
                    List<SFGenericSetting> generics = this.SmartFastenerGenericSettings;
                    gr.ClearAll();
                    foreach (SFGenericSetting genItem in generics)
                    {
                        // Each entry becomes one row holding its standard name and its settings as
                        // a delimited string.
                        gr.AddNew();
                        gr.Standard = genItem.Standard;
                        gr.GenericSettings = genItem.DelimitedString;
                        gr.Update();
                    }

                }
                else
                {
                    string sRetval = "";
                    // As with the main options, dropping the table makes the next Load fall back
                    // to the registry for the smart fastener options.
                    if (App.Database.TableExists("SW_SFSettings"))
                        App.Database.ExecuteSQL("drop table [sw_sfsettings]", ref sRetval);


                    const string REG_PATH = "Solidworks Toolbox Browser";
                    TbReg tbReg = new TbReg(REG_PATH);

                    tbReg.SetValue("SmartFastenerShowWasherSizes", (int)_show_washer_sizes);
                    tbReg.SetValue("SmartFastenerStackChange", System.Convert.ToInt32(_stack_change));
                    tbReg.SetValue("SmartFastenerLengthChange", System.Convert.ToInt32(_length_change));
                    tbReg.SetValue("SmartFastenerShowWasherSizesTolPerc", _washer_tolerance);
                    tbReg.SetValue("SmartFastenerBeyondNutLength", _beyond_nut_length);
                    tbReg.SetValue("SmartFastenerIntoTappedHoleLength", _into_tapped_hole_length);

                    // The list is read first, as building it reads the values removed below.
                    List<SFGenericSetting> generics = this.SmartFastenerGenericSettings;
                    //need to remove any existing
                    Microsoft.Win32.RegistryKey key = tbReg.GetKey();
                    // Every registry value whose name starts with "GenericFastener" is removed,
                    // including the per-code values written by SetSmartFastenerPartNumberID. The
                    // list is then written back under "GenericFastener_" plus each entry's
                    // standard name.
                    foreach (string key_name in key.GetValueNames())
                    {
                        if (key_name.StartsWith("GenericFastener"))
                            key.DeleteValue(key_name);
                    }

                    //now save the generic settings
                    if (generics != null)
                    {
                        foreach (SFGenericSetting genItem in generics)
                            tbReg.SetValue("GenericFastener_" + genItem.Standard, genItem.DelimitedString);
                    }
                }

                //mark as not dirty
                _dirty = false;
            }
            return true;
        }

        /// <summary>
        /// Test helper that sets a known mix of options through the public setters, creating the
        /// folder it names, and then saves; any exception is written to sw and reported as false.
        /// </summary>
        private bool setCustom(System.IO.StreamWriter sw)
        {
            try
            {
                string sErrorMessage = "";
                this.ShowHelpPanel1 = false;
                this.CreateParts = true;
                this.CreateConfigs = false;
                // CreateParts is true, so IsValid inside Save requires this folder to exist.
                Directory.CreateDirectory("C:\\junk2");
                this.copyPartFolder = "C:\\junk2";
                this.AllowDuplicatePartNumbers = false;
                this.WasherMatchExact = true;
                this.BeyondNutLength = "20";
                this.Save(ref sErrorMessage);
                return true;
            }
            catch (Exception e)
            {
                sw.WriteLine("Error in setting standards " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Compares each option set by setCustom and writes the first mismatch to sw, prefixed by
        /// local. ShowHelpPanel1 is re-read from the registry, while the other checks read this
        /// instance's fields.
        /// </summary>
        private bool checkCustom(System.IO.StreamWriter sw, string local)
        {
            if (this.ShowHelpPanel1)
            {
                sw.WriteLine(local+" Help Panel not correctly saved");
                return false;
            }
            if (!this.CreateParts)
            {
                sw.WriteLine(local + " Create Parts Option not correctly saved");
                return false;
            }
            if (this.copyPartFolder != "C:\\junk2")
            {
                sw.WriteLine(local + " Copy Parts Folder not correctly saved");
                return false;
            }
            if (this.AllowDuplicatePartNumbers)
            {
                sw.WriteLine(local + " Duplicate parts opotion not correctly saved");
                return false;
            }
            if (!this.WasherMatchExact)
            {
                sw.WriteLine(local + " Exact Match washers setting not correctly saved");
                return false;
            }

            if (this.BeyondNutLength != "20")
            {
                sw.WriteLine(local + " Beyond nut length not correctly saved");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Runs the set-and-check pair first in global mode, then in local mode. Because of
        /// &amp;&amp;, a failure in the global pass skips the local pass, and the result is true
        /// only if all four steps pass.
        /// </summary>
        internal Boolean test(System.IO.StreamWriter sw)
        {
            Boolean success = true;
            LocalToolboxSettings = false;
            GlobalToolboxSettings = true;
            success = setCustom(sw);
            success = success && checkCustom(sw, "On Global");
            GlobalToolboxSettings = false;
            LocalToolboxSettings = true;
            success = success && setCustom(sw);
            success = success && checkCustom(sw, "On Local");
            return success ;
        }

        /// <summary>
        /// Kept only in the registry in both modes and written on assignment, outside the dirty
        /// flag and Save; retval starts true, so true is returned unless the read sets it.
        /// </summary>
        public bool ShowHelpPanel1
        {
            get
            {
                const string REG_PATH = "Solidworks Toolbox Browser";
                TbReg tbReg = new TbReg(REG_PATH);
                bool retval = true;
                tbReg.GetBoolValue("ShowHelpPanel1", ref retval);
                return retval;
            }

            set
            {
                const string REG_PATH = "Solidworks Toolbox Browser";
                TbReg tbReg = new TbReg(REG_PATH);
                tbReg.SetValue("ShowHelpPanel1", value);
            }
        }

        /// <summary>
        /// Handled like ShowHelpPanel1, under its own registry value name.
        /// </summary>
        public bool ShowHelpPanel2
        {
            get
            {
                const string REG_PATH = "Solidworks Toolbox Browser";
                TbReg tbReg = new TbReg(REG_PATH);
                bool retval = true;
                tbReg.GetBoolValue("ShowHelpPanel2", ref retval);
                return retval;
            }

            set
            {
                const string REG_PATH = "Solidworks Toolbox Browser";
                TbReg tbReg = new TbReg(REG_PATH);
                tbReg.SetValue("ShowHelpPanel2", value);
            }
        }

        /// <summary>
        /// Only the two copy modes need a folder, which must be non-empty and must exist on disk;
        /// otherwise the resource string for the failure goes into sErrorMessage. Configuration
        /// mode, or no mode at all, always passes.
        /// </summary>
        public bool IsValid(ref string sErrorMessage)
        {
            //error check everything
            if (this._create_parts || this._create_parts_on_ctrl_drag)
            {
                if (string.IsNullOrEmpty(this._copy_part_folder))
                {
                    sErrorMessage = App.GetResourceString(ResourceStrings.errCopyPartFolderEmpty);
                    return false;
                }
                else
                {
                    //verify that it exists
                    if (!Directory.Exists(this._copy_part_folder))
                    {
                        sErrorMessage = App.GetResourceString(ResourceStrings.errCopyPartFolderDoesNotExist);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
#region Property accessors

        /// <summary>
        /// Do we want copy mode
        /// </summary>
        public bool CreateParts
        {
            get
            {
                return _create_parts;
            }
            set
            {
                _create_parts = value;
                // Turning this on switches the other two modes off, while turning it off leaves
                // all three false. All three mode properties and UICopyPartFolderEnabled are
                // notified because any of them may have changed.
                if (_create_parts)
                    _create_configs = _create_parts_on_ctrl_drag = false;

                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");
                OnPropertyChanged("UICopyPartFolderEnabled");
            }
        }

        /// <summary>
        /// Do we want configure mode
        /// </summary>
        public bool CreateConfigs
        {
            get
            {
                return _create_configs;
            }
            set
            {
                _create_configs = value;
                // Same exclusive-mode rule as CreateParts; UICopyPartFolderEnabled depends on this
                // flag.
                if (_create_configs)
                    _create_parts = _create_parts_on_ctrl_drag = false;

                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");

                OnPropertyChanged("UICopyPartFolderEnabled");
                
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [create parts on ctrl drag].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [create parts on ctrl drag]; otherwise, <c>false</c>.
        /// </value>
        public bool CreatePartsOnCtrlDrag
        {
            get { return _create_parts_on_ctrl_drag; }
            set
            {
                _create_parts_on_ctrl_drag = value;
                // Same exclusive-mode rule as the other two create-mode setters.
                if (_create_parts_on_ctrl_drag)
                    _create_configs = _create_parts = false;

                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");

                OnPropertyChanged("UICopyPartFolderEnabled");
            }
        }

        /// <summary>
        /// Our new write folder
        /// </summary>
        public string copyPartFolder
        {
            get
            {
                return _copy_part_folder;
            }
            // No check is made here; IsValid checks the folder only when Save runs in a copy mode.
            set
            {
                _copy_part_folder = value;
                OnPropertyChanged("copyPartFolder");
            }
        }

        public bool UICopyPartFolderEnabled
        {
            get
            {
                // The folder field is enabled only outside configuration mode and when the running
                // application's access control allows configuring settings; Application.Current is
                // cast to tbConfigureApp to reach it.
                return (!_create_configs) && ((tbConfigureApp)(System.Windows.Application.Current)).ToolboxAccessControl.UiAllowConfigureSettings;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show as comp name in feat mgr].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show as comp name in feat mgr]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAsCompNameInFeatMgr
        {
            get
            {
                return _show_as_compname_in_featmgr;
            }
            set
            {
                _show_as_compname_in_featmgr = value;
                OnPropertyChanged("ShowAsCompNameInFeatMgr");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show as part number in BOM].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show as part number in BOM]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAsPartNumInBOM
        {
            get
            {
                return _show_as_partnumber_in_bom;
            }
            set
            {
                _show_as_partnumber_in_bom = value;
                OnPropertyChanged("ShowAsPartNumInBOM");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show as desc in BOM].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show as desc in BOM]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAsDescInBOM
        {
            get
            {
                return _show_as_desc_in_bom;
            }
            set
            {
                _show_as_desc_in_bom = value;
                OnPropertyChanged("ShowAsDescInBOM");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [global toolbox settings].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [global toolbox settings]; otherwise, <c>false</c>.
        /// </value>
        public bool GlobalToolboxSettings
        {
            get
            {
                return _global_toolbox_setting_mode;
            }
            set
            {
                // Changing the mode only changes where the next Save writes; values are not
                // reloaded from the new store.
                _global_toolbox_setting_mode = value;
                OnPropertyChanged("GlobalToolboxSettings");
                OnPropertyChanged("LocalToolboxSettings");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [local toolbox settings].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [local toolbox settings]; otherwise, <c>false</c>.
        /// </value>
        public bool LocalToolboxSettings
        {
            get
            {
                return !_global_toolbox_setting_mode;
            }
            // Inverse view of the same flag for a second radio button, and both names are
            // notified.
            set
            {
                _global_toolbox_setting_mode = !value;
                OnPropertyChanged("GlobalToolboxSettings");
                OnPropertyChanged("LocalToolboxSettings");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [global SF settings].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [global smart fastener settings]; otherwise, <c>false</c>.
        /// </value>
        public bool GlobalSFSettings
        {
            get
            {
                return _global_sf_toolbox_setting_mode;
            }
            // Smart fastener counterpart of GlobalToolboxSettings, and it also decides where
            // GetSmartFastenerForStandard reads stored generic settings.
            set
            {
                _global_sf_toolbox_setting_mode = value;
                OnPropertyChanged("GlobalSFSettings");
                OnPropertyChanged("LocalSFSettings");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [local smart fastener settings].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [local smart fastener settings]; otherwise, <c>false</c>.
        /// </value>
        public bool LocalSFSettings
        {
            get
            {
                return !_global_sf_toolbox_setting_mode;
            }
            // Inverse view of _global_sf_toolbox_setting_mode, as LocalToolboxSettings is for the
            // main options.
            set
            {
                _global_sf_toolbox_setting_mode = !value;
                OnPropertyChanged("GlobalSFSettings");
                OnPropertyChanged("LocalSFSettings");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow duplicate part numbers].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [allow duplicate part numbers]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowDuplicatePartNumbers
        {
            get
            {
                return _allow_duplicate_part_numbers;
            }
            set
            {
                _allow_duplicate_part_numbers = value;
                OnPropertyChanged("AllowDuplicatePartNumbers");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [read only mode].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [read only mode]; otherwise, <c>false</c>.
        /// </value>
        public bool ChangeReadonlyMode
        {
            get
            {
                return _change_read_only_mode;
            }
            set
            {
                _change_read_only_mode = value;
                OnPropertyChanged("ChangeReadonlyMode");
                OnPropertyChanged("ErrorreadOnlystatus");
            }
        }

        /// <summary>
        /// Inverse of ChangeReadonlyMode over the same field, so two radio-style controls can bind
        /// to it.
        /// </summary>
        public bool ErrorreadOnlystatus
        {
            get
            {
                return !_change_read_only_mode;
            }
            set
            {
                _change_read_only_mode = !value;
                OnPropertyChanged("ErrorreadOnlystatus");
                OnPropertyChanged("ChangeReadonlyMode");
                
            }
        }

        /// <summary>
        /// Notify bound prperties have changed
        /// </summary>
        /// <param name="info"></param>
        protected virtual void OnPropertyChanged(string info)
        { 
            // Every notification, including one sent only to refresh a derived property, marks the
            // settings as changed; SettingsChanged then fires before PropertyChanged.
            _dirty = true;
            //Flag settings modified
            if (_settingsChanged != null)
                _settingsChanged();

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Lets other code in the assembly raise a notification by name, and like any notification
        /// it also sets the dirty flag.
        /// </summary>
        internal void RefreshProperty(string p)
        {
            OnPropertyChanged(p);
        }
        public bool WasherMatchExact
        {
            // Three properties share one field for radio-style binding. Assigning true to any of
            // them selects its own mode, while false, as an unchecked radio button sends, changes
            // nothing. All three are notified because the other two change with it.
            get { return _show_washer_sizes == SF_WasherMatchMode.WasherExactMatch; }
            set 
            { 
                if (!value)
                    return;
                _show_washer_sizes = SF_WasherMatchMode.WasherExactMatch;
                OnPropertyChanged("WasherMatchExact");
                OnPropertyChanged("WasherMatchGreaterThanTolerance");
                OnPropertyChanged("WasherMatchUnrestricted");
            }
        }

        public bool WasherMatchGreaterThanTolerance
        {
            get { return _show_washer_sizes == SF_WasherMatchMode.WasherGreaterThanTol; }
            set 
            { 
                if (!value)
                    return;
                _show_washer_sizes = SF_WasherMatchMode.WasherGreaterThanTol;
                OnPropertyChanged("WasherMatchExact");
                OnPropertyChanged("WasherMatchGreaterThanTolerance");
                OnPropertyChanged("WasherMatchUnrestricted");
            }
        }

        public bool WasherMatchUnrestricted
        {
            get { return _show_washer_sizes == SF_WasherMatchMode.WasherUnrestricted; }
            set 
            { 
                if (!value)
                    return;
                _show_washer_sizes = SF_WasherMatchMode.WasherUnrestricted;
                OnPropertyChanged("WasherMatchExact");
                OnPropertyChanged("WasherMatchGreaterThanTolerance");
                OnPropertyChanged("WasherMatchUnrestricted");
            }
        }

        public bool StackChange
        {
            get { return _stack_change; }
            set 
            { 
                _stack_change = value;
                OnPropertyChanged("StackChange");
            }
        }

        public bool LengthChange
        {
            get { return _length_change; }
            set 
            { 
                _length_change = value;
                OnPropertyChanged("LengthChange");
            }
        }

        /// <summary>
        /// Stored and saved exactly as entered, with no numeric check.
        /// </summary>
        public string WasherTolerance
        {
            get { return _washer_tolerance; }
            set 
            { 
                _washer_tolerance = value;
                OnPropertyChanged("WasherTolerance");
            }
        }

        public string BeyondNutLength
        {
            get { return _beyond_nut_length; }
            set 
            { 
                _beyond_nut_length = value;
                OnPropertyChanged("BeyondNutLength");
            }
        }

        public string IntoTappedHoleLength
        {
            get { return _into_tapped_hole_length; }
            set 
            { 
                _into_tapped_hole_length = value;
                OnPropertyChanged("IntoTappedHoleLength");
            }
        }

        /// <summary>
        /// Matches by an exact, case-sensitive comparison with the standard's Name and returns null
        /// when no entry exists; reading SmartFastenerGenericSettings may first build the list.
        /// </summary>
        public SFGenericSetting GetSFSettingForStandard(HwStandard stdIn)
        {
            //start from begining
            foreach (SFGenericSetting setting in this.SmartFastenerGenericSettings)
            {
                if (setting.Standard == stdIn.Name)
                    return setting;
            }

            return null;
        }

        /// <summary>
        /// Unlike GetGenericSmartFastener, this builds no default and returns null when the list
        /// has no "Unknown" entry.
        /// </summary>
        public SFGenericSetting GetGenericSFSetting()
        {
            //start from begining
            foreach (SFGenericSetting setting in this.SmartFastenerGenericSettings)
            {
                if (setting.Standard == "Unknown")
                    return setting;
            }

            return null;
        }

        /// <summary>
        /// Gets or sets the smart fasteners.
        /// </summary>
        /// <value>The smart fasteners.</value>
        public ToolboxDirectorySelection SmartFasteners
        {
            get 
            {
                // Built once and cached; the handler is attached when the selection is built, and
                // the current generic fastener is preselected by its part number ID.
                if (iToolboxDirectorySelection == null)
                {
                    using (new WaitCursor())
                    {
                        
                        iToolboxDirectorySelection = new ToolboxDirectorySelection(App.ToolboxLibrary.ToolboxDirectory, null);
                        iToolboxDirectorySelection.OnSmartFastenerChanged += new ToolboxDirectorySelection.SmartFastenerChangedHandler(iToolboxDirectorySelection_OnSmartFastenerChanged);
                        iToolboxDirectorySelection.SetSelectedItem(GenericSmartFastener.PartNumberID);
                    }
                }

                return iToolboxDirectorySelection;
            } 
            set
            {
                // Any assigned value is ignored, because assignment only drops the cache so the
                // next read rebuilds it.
                iToolboxDirectorySelection = null;
            }
        }
        /// <summary>
        /// Rebuilds the cached selection at once, instead of on the next read, with the same
        /// handler and preselection as the getter.
        /// </summary>
        public void updateSmartFasteners()
        {
            using (new WaitCursor())
            {

                iToolboxDirectorySelection = new ToolboxDirectorySelection(App.ToolboxLibrary.ToolboxDirectory, null);
                iToolboxDirectorySelection.OnSmartFastenerChanged += new ToolboxDirectorySelection.SmartFastenerChangedHandler(iToolboxDirectorySelection_OnSmartFastenerChanged);
                iToolboxDirectorySelection.SetSelectedItem(GenericSmartFastener.PartNumberID);
            }
        }
        /// <summary>
        /// Handles the OnSmartFastenerChanged event of the iToolboxDirectorySelection control.
        /// </summary>
        /// <param name="SmartFastenerSelected">The selected smart fastener.</param>
        void iToolboxDirectorySelection_OnSmartFastenerChanged(ToolboxFile SmartFastenerSelected)
        {                   
            // Closing the popup goes through PopupOpen, which notifies and so sets the dirty flag
            // when the popup was open.
            this.PopupOpen = false;

            //check to see if it changed
            if (this.GenericSmartFastener.PartNumberID != SmartFastenerSelected.PartNumberID)
            {
                // Only a different part number ID updates the "Unknown" entry and refreshes the
                // filename binding; picking the current fastener changes no setting.
                this.SetGenericSmartFastener(SmartFastenerSelected);
                this.OnPropertyChanged("GenericSmartFastenerFilename");
                this.IsDirty=true;
            }
        }

        /// <summary>
        /// Gets the name of the generic smart fastener.
        /// </summary>
        /// <returns></returns>
        private SFGenericSetting GetGenericSmartFastener()
        {
            // Returns the list's "Unknown" entry if present, otherwise the stored one read per
            // LocalSFSettings, otherwise a new setting built from the fixed ANSI Inch path.
            // Neither fallback is added to the list here; SmartFastenerGenericSettings adds it
            // when it builds the list.
            string generic = "Unknown";
            string default_setting = "AI_CATEGORIES~AI_TYPE_BS~AI_BS_SHS~SHCSCREW_AI_BS_PN";

            //check in the listing
            foreach (SFGenericSetting setting in this.SmartFastenerGenericSettings)
            {
                if (setting.Standard == "Unknown")
                    return setting;
            }

            //not found so construct the default
            SFGenericSetting ret_val = GetSmartFastenerForStandard("Unknown");
            if (ret_val == null)
                ret_val = new SFGenericSetting(generic, default_setting);

            return ret_val;
        }

        private SFGenericSetting GetSmartFastenerForStandard(string std)
        {
            string items = "";
            // Local mode reads the registry value "GenericFastener_" plus the standard name, while
            // global mode scans the SFGenericsRS rows in order until one has the same Standard.
            if (LocalSFSettings)
            {
                //registry based settings
                string key = "GenericFastener_" + std;
                string value = "";
                const string REG_PATH = "SolidWorks Toolbox Browser";
                TbReg tbReg = new TbReg(REG_PATH);

                if (tbReg.GetStringValue(key, ref value))
                {
                    items = value;
                }
            }
            else
            {
                SFGenericsRS rs = new SFGenericsRS(App.Database);
            
                while (!rs.IsEOF())
                {
                    if (rs.Standard == std)
                    {
                        items = rs.GenericSettings;
                        break;
                    }
                    rs.MoveNext();
                }
            }

            // An empty or missing stored value yields null, leaving the caller to supply a
            // default.
            if (!string.IsNullOrEmpty(items))
            {
                return new SFGenericSetting(std, items);
            }
            return null;
        }


        /// <summary>
        /// Same lookup as the string overload, keyed by std.Name, but when nothing is stored it
        /// falls back to a fixed path for each known standard name before returning null.
        /// </summary>
        private SFGenericSetting GetSmartFastenerForStandard(HwStandard std)
        {
            string items = "";
            if (LocalSFSettings)
            {
                //registry based settings
                string key = "GenericFastener_" + std.Name;
                string value = "";
                const string REG_PATH = "SolidWorks Toolbox Browser";
                TbReg tbReg = new TbReg(REG_PATH);
                if (tbReg.GetStringValue(key, ref value))
                {
                    items = value;
                }
            }
            else
            {
                SFGenericsRS rs = new SFGenericsRS(App.Database);

                while (!rs.IsEOF())
                {
                    if (rs.Standard == std.Name)
                    {
                        items = rs.GenericSettings;
                        break;
                    }
                    rs.MoveNext();
                }
            }

            if (string.IsNullOrEmpty(items))
            {
                // Names are matched case-sensitively here, so "Ansi Inch" matches but "ANSI INCH"
                // does not, unlike the ToUpper switch in GetSmartFastenerPartNumberID.
                switch (std.Name)
                {
                    case ("Ansi Inch"):
                        items = "AI_CATEGORIES~AI_TYPE_BS~AI_BS_SHS~SHCSCREW_AI_BS_PN";
                        break;
                    case ("Ansi Metric"):
                        items = "AM_CATEGORIES~AM_TYPE_BS~AM_BS_SHS~SHCSCREW_AM_BS_PN";
                        break;
                    case ("BSI"):
                        items ="BSI_CATEGORIES~BSI_TYPE_BS~BSI_BS_SHS~SHCSCREW4762_BSI_BS_PN";
                        break;
                    case ("DIN"):
                        items = "DIN_CATEGORIES~DIN_TYPE_BS~DIN_BS_SHS~SHCSCREW912_DIN_BS_PN";
                        break;
                    case ("GB"):
                        items = "GB_CATEGORIES~GB_TYPE_BS~GB_BS_HIGH_STRENGTH~GB_FASTENER_BOLTS_TYPE_17";
                        break;
                    case ("IS"):
                        items = "IS_CATEGORIES~IS_TYPE_BS~IS_BS_SHS~IS_BS_SHCS2269_PN";
                        break;
                    case ("ISO"):
                        items = "ISO_CATEGORIES~ISO_TYPE_BS~ISO_BS_SHS~SHCSCREW4762_ISO_BS_PN";
                        break;
                    case ("JIS"):
                        items ="JIS_CATEGORIES~JIS_TYPE_BS~JIS_BS_SHS~SBHSCREW1174_JIS_BS_PN";
                        break;
                    case ("KS"):
                        items ="KS_CATEGORIES~KS_TYPE_BS~KS_BS_SOCKET HEAD SCREWS~KS_BS_SHSCREW_PN";
                        break;
                    case ("AS"):
                        items = "AS_CATEGORIES~AS_TYPE_BS~AS_BS_SHSCREW~AS_BS_HEX_SOCKET_S_1420_PN";
                        break;
                    default:
                        //Type we havent coded or dont know so just try to search
                        foreach (HwType type in std.Children)
                        {
                            if (type.Enabled)
                            {
                                if (!String.IsNullOrEmpty(items))
                                    break;
                            }
                        }
                        break;
                }
            }
            if (!string.IsNullOrEmpty(items))
            {
                return new SFGenericSetting(std.Name, items);
            }
            return null;
        }
        /// <summary>
        /// Finds the entry whose standard equals the fastener's HoleCallout property and replaces
        /// its part number ID in place; if none matches, a new entry built from the file is
        /// appended. The dirty flag is set before either branch.
        /// </summary>
        public void SetSmartFastenerForStandard(ToolboxFile fast)
        {
            this.IsDirty = true;
            this.OnPropertyChanged("NeedsSave");
            //start from begining
            foreach (SFGenericSetting setting in this.SmartFastenerGenericSettings)
            {
                if (fast.GetProperty(ToolboxProperties.HoleCallout) == setting.Standard)
                {
                    setting.PartNumberID = fast.GetProperty(ToolboxProperties.TBOX_PartNumberID);
                    return;
                }
            }
            this.SmartFastenerGenericSettings.Add(new SFGenericSetting(fast));
        }
        /// <summary>
        /// Updates or appends the "Unknown" entry that GenericSmartFastener resolves, using the
        /// file's PartNumberID; a newly built entry has its standard set to "Unknown" whatever the
        /// file carries.
        /// </summary>
        public void SetGenericSmartFastener(ToolboxFile fast)
        {
            this.IsDirty = true;
            this.OnPropertyChanged("NeedsSave");
            foreach (SFGenericSetting setting in this.SmartFastenerGenericSettings)
            {
                if (setting.Standard == "Unknown")
                {
                    setting.PartNumberID = fast.PartNumberID;
                    return;
                }
            }

            SFGenericSetting genericSetting = new SFGenericSetting(fast);
            genericSetting.Standard = "Unknown";
            this.SmartFastenerGenericSettings.Add(genericSetting);
        }


        /// <summary>
        /// Application level helper
        /// </summary>
        public tbConfigureApp App
        {
            get
            {
                // Null if the running Application is not a tbConfigureApp; every database and
                // library access in this class goes through it.
                return System.Windows.Application.Current as tbConfigureApp;
            }
        }

        /// <summary>
        /// Gives direct access to the dirty flag without any notification; Save reads it, and the
        /// fastener setters use it to force a save.
        /// </summary>
        public bool IsDirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }
        public bool PopupOpen
        {
            get
            {
                return _popup_open;
            }
            set
            {
                // Notifies only on an actual change, so repeated closes do not mark the settings
                // dirty.
                if (_popup_open != value)
                {
                    _popup_open = value;
                    OnPropertyChanged("PopupOpen");
                }
            }
        }

        #region Generic Smart Fasteners Collection
        /// <summary>
        /// Gets the smart fastener generic settings.
        /// </summary>
        /// <value>The smart fastener generic settings.</value>
        public List<SFGenericSetting> SmartFastenerGenericSettings
        {
            // Built on the first read and cached for the object's lifetime, so entries added later
            // stay in memory until Save writes them out.
            get
            {
                //verify that the generics have been instantiated
                if (_sf_generic_fasteners != null)
                    return _sf_generic_fasteners;

                //create the first value
                if (_sf_generic_fasteners == null)
                    _sf_generic_fasteners = new List<SFGenericSetting>();

                // The list is assigned before this call because GetGenericSmartFastener reads this
                // property again. Finding the list non-null and empty, it skips its search and
                // builds the "Unknown" default instead of recursing without end. The first read
                // therefore yields a list whose first entry comes from GetGenericSmartFastener.
                _sf_generic_fasteners.Add(GetGenericSmartFastener());
                return _sf_generic_fasteners;
            }
        }
        #endregion

        #endregion

    }
}
