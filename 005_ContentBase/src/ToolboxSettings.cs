/*
 * Holds the user-editable toolbox and smart fastener options as fields and binds them to a UI
 * through INotifyPropertyChanged. Load fills the fields from defaults, then from
 * SW_ToolboxSettings or SW_SFSettings when those tables exist, and otherwise from the registry key
 * REG_PATH; a table's presence is what selects global over local mode. Every setter goes through
 * OnPropertyChanged, which marks the object dirty. Save writes only when dirty, to the database in
 * global mode or to the registry in local mode, where it drops the table. Per-standard generic
 * fastener choices live in a lazily built list that needs AllStandards assigned first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.ComponentModel;
using sldtoolboxdata;
namespace ContentBase
{
    // Class used to define Toolbox settings that are stored in the registry
    public class ToolboxSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Parameterless callback type for SettingsChanged, which OnPropertyChanged raises on every
        /// property change, just before PropertyChanged.
        /// </summary>
        public delegate void SettingsChangeHandler();

        /// <summary>
        /// The registry key, under the host's version key, of the per-user settings.
        /// </summary>
        public const string REG_PATH = "Solidworks Toolbox Browser";

        private ResourceStringDelegate _resource_string_delegate;

        /// <summary>
        /// Raised once per notification name, so a setter that notifies three names calls each
        /// subscriber three times.
        /// </summary>
        public event SettingsChangeHandler SettingsChanged;

        // unique setting defintions
        private bool _create_parts;
        private bool _create_configs;
        private bool _create_parts_on_ctrl_drag;
        private string _copy_part_folder;
        private bool _show_as_compname_in_featmgr;
        private bool _show_as_desc_in_bom;
        private bool _show_as_partnumber_in_bom;
        private bool _allow_duplicate_part_numbers;
        private bool _global_toolbox_setting_mode;
        private bool _global_sf_toolbox_setting_mode;
        private bool _change_read_only_mode;
        /// <summary>
        /// Holds one SF_WasherMatchMode value. It is the single state behind the three WasherMatch
        /// properties and is stored as its int value in both the table and the registry.
        /// </summary>
        private SF_WasherMatchMode _show_washer_sizes;
        private bool _stack_change;
        private bool _length_change;
        /// <summary>
        /// The tolerance and the two lengths are kept as the strings read and written; nothing in
        /// this class parses them or checks their range.
        /// </summary>
        private string _washer_tolerance;
        private string _beyond_nut_length;
        private string _into_tapped_hole_length;

        /// <summary>
        /// Set by OnPropertyChanged and by IsDirty. Save does nothing unless it is true and clears
        /// it only after a complete write.
        /// </summary>
        private bool _dirty;
        private DbDatabase _the_database;
        /// <summary>
        /// Stays null until SmartFastenerGenericSettings is first read and builds it. Save then
        /// writes whatever this list holds, in either mode.
        /// </summary>
        private List<SFGenericSetting> _sf_generic_fasteners;
        /// <summary>
        /// Assigned only through the write-only AllStandards property; the lazy list load walks its
        /// Children.
        /// </summary>
        private ListStandards _all_standards;


        // construction
        public ToolboxSettings(DbDatabase theDatabase)
        {
            // Load assigns the fields directly, without OnPropertyChanged, and _dirty is cleared
            // afterwards so a freshly loaded object is not saved.
            _the_database = theDatabase;
            Load();
            _dirty = false;
        }
        // load the toolbox settings from the registry
        internal void Load()
        {
            //set defaults
            _create_configs = true;
            // Defaults are set before either source is read, so any value a source lacks keeps its
            // default. Configs mode is the default copy mode.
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

            // load the regular toolbox settings
            if (_the_database.TableExists("SW_ToolboxSettings"))
            {
                // The table's presence alone marks global mode. ToolboxSettingRS supplies the
                // values and is disposed after they are read.
                using (ToolboxSettingRS rs = new ToolboxSettingRS(_the_database))
                {
                    _global_toolbox_setting_mode = true;
                    _allow_duplicate_part_numbers = rs.m_bAllowDuplicatePN;
                    _show_as_compname_in_featmgr = rs.m_bShowAsCompNameInFeatMgr;
                    _show_as_desc_in_bom = rs.m_bShowAsDescInBOM;
                    _show_as_partnumber_in_bom = rs.m_bShowAsPartNumInBOM;
                    _change_read_only_mode = rs.m_bWritingReadOnlyDocStatus;
                    int mode = rs.m_nCreatePartMode;
                    _copy_part_folder = rs.m_szCopyPartFolder;
                    // Only the three known modes change the flags. For example, eCreateParts sets
                    // _create_parts true and _create_configs false, while any other number leaves
                    // the defaults with configs on.
                    switch (mode)
                    {
                        case (int)CopyFileType.eCreateConfigs:
                            _create_configs = true;
                            break;
                        case (int)CopyFileType.eCreateParts:
                            _create_parts = true;
                            _create_configs = false;
                            break;
                        case (int)CopyFileType.eCtrlDrag:
                            _create_parts_on_ctrl_drag = true;
                            _create_configs = false;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                _global_toolbox_setting_mode = false;
                // get settings from the register
                TbReg reg = new TbReg(REG_PATH);
         
                // Each registry read below receives the current field by ref, so a value missing
                // from the registry leaves the default in place.
                string create_type_configs = "";
                reg.GetStringValue("CopyFileDirectory",ref _copy_part_folder);
                // CopyFileType is stored as a string and turned into the mode number by
                // Convert.ToInt32, which throws FormatException for non-numeric text. The same
                // switch as the database branch then applies.
                if (reg.GetStringValue("CopyFileType", ref create_type_configs))
                {
                    int mode = Convert.ToInt32(create_type_configs);
                    switch (mode)
                    {
                        case (int)CopyFileType.eCreateConfigs:
                            _create_configs = true;
                            break;
                        case (int)CopyFileType.eCreateParts:
                            _create_parts = true;
                            _create_configs = false;
                            break;
                        case (int)CopyFileType.eCtrlDrag:
                            _create_parts_on_ctrl_drag = true;
                            _create_configs = false;
                            break;
                        default:
                            break;
                    }
                }
                reg.GetBoolValue("ShowAsCompNameInFeatMgr",ref _show_as_compname_in_featmgr );
                reg.GetBoolValue("ShowAsDescInBOM",ref _show_as_desc_in_bom );
                reg.GetBoolValue("ShowAsPartNumInBOM",ref _show_as_partnumber_in_bom);
                reg.GetBoolValue("AllowPartNumberDuplicates",ref _allow_duplicate_part_numbers);
                // When GetBoolValue reports failure for ReadOnlyFlagDocuments, the flag becomes
                // true, unlike the other booleans, which keep false.
                if (!reg.GetBoolValue("ReadOnlyFlagDocuments",ref _change_read_only_mode))
                {
                    _change_read_only_mode = true;
                }
            }
            // load the smart fastener settings 
            if (_the_database.TableExists("SW_SFSettings"))
            {
                // Smart fastener settings choose global or local mode separately from the toolbox
                // settings, again by table presence. The int columns convert back to booleans,
                // with 0 giving false and any other value true; for example, a StackChange of 1
                // gives true.
                SFSettingsRS rs = new SFSettingsRS(_the_database);
                _global_sf_toolbox_setting_mode = true;
                _show_washer_sizes = (SF_WasherMatchMode)rs.ShowWasherSizes;
                _stack_change = Convert.ToBoolean(rs.StackChange);
                _length_change = Convert.ToBoolean(rs.LengthChange);
                _washer_tolerance = rs.WasherTolerance;
                _beyond_nut_length = rs.BeyondNutLength;
                _into_tapped_hole_length = rs.IntoTappedHoleLength;
            } 
            else
            {
                _global_sf_toolbox_setting_mode = false;
                // get settings from the register
                TbReg reg = new TbReg(REG_PATH);
                int show_washer_sizes = 0;
                // The washer mode is taken from the registry only when the read succeeds;
                // otherwise WasherUnrestricted from the defaults stays.
                if (reg.GetIntValue("SmartFastenerShowWasherSizes", ref show_washer_sizes))
                {
                    _show_washer_sizes = (SF_WasherMatchMode)show_washer_sizes;
                }
                reg.GetBoolValue("SmartFastenerStackChange",ref _stack_change);
                reg.GetBoolValue("SmartFastenerLengthChange",ref _length_change);
                reg.GetStringValue("SmartFastenerShowWasherSizesTolPerc",ref _washer_tolerance);
                reg.GetStringValue("SmartFastenerBeyondNutLength",ref _beyond_nut_length);
                reg.GetStringValue("SmartFastenerIntoTappedHoleLength",ref _into_tapped_hole_length);
            }

        }
        // save the settings back to the registry
        // can only save parameters that have been set via the methods and properties of this class
        public bool  Save(ref string sErrorMessage)
        {

            // Validation runs only for dirty settings. On failure, Save returns false before
            // anything is written and leaves _dirty true, so a later Save can try again.
            if (_dirty)
            {
                // if there is an error while saving .. dont do it
                if (!IsValid(ref sErrorMessage))
                    return false;
                // In global mode the toolbox values go to the database through ToolboxSettingRS,
                // whose Save stores them.
                if (_global_toolbox_setting_mode)
                {
                    using (ToolboxSettingRS rs = new ToolboxSettingRS(_the_database))
                    {
                        rs.m_bAllowDuplicatePN = _allow_duplicate_part_numbers;
                        rs.m_bShowAsCompNameInFeatMgr = _show_as_compname_in_featmgr;
                        rs.m_bShowAsDescInBOM = _show_as_desc_in_bom;
                        rs.m_bShowAsPartNumInBOM = _show_as_partnumber_in_bom;
                        rs.m_bWritingReadOnlyDocStatus = _change_read_only_mode;
                        rs.m_szCopyPartFolder = _copy_part_folder;

                        // Later checks win, and the setters keep at most one of the three flags
                        // true. If none is true, rs.m_nCreatePartMode is left as it was, while
                        // the registry branch writes 0.
                        if (_create_configs)
                        {
                            rs.m_nCreatePartMode = (int)CopyFileType.eCreateConfigs;
                        }
                        if (_create_parts)
                        {
                            rs.m_nCreatePartMode = (int)CopyFileType.eCreateParts;
                        }
                        if (_create_parts_on_ctrl_drag)
                        {
                            rs.m_nCreatePartMode = (int)CopyFileType.eCtrlDrag;
                        }
                        rs.Save();
                    }
                }
                else
                {
                    // remove the table if it exists
                    string errmessage = "";
                    // Local mode removes the table because Load picks global mode whenever
                    // SW_ToolboxSettings exists. If the table stayed, the next Load would read its
                    // old values instead of the registry.
                    if (_the_database.TableExists("SW_ToolboxSettings"))
                    {
	                   _the_database.ExecuteSQL("drop table [sw_toolboxsettings]", ref errmessage);
                    }
                    TbReg reg = new TbReg(REG_PATH);
                    // Starts at eCreateConfigs, so that value is written when no flag is set; each
                    // set flag then overrides it, for example _create_parts true writes
                    // eCreateParts.
                    int iValue = (int)CopyFileType.eCreateConfigs;
                    if (_create_configs)
                    {
                        iValue = (int)CopyFileType.eCreateConfigs;
                    }
                    if (_create_parts)
                    {
                        iValue = (int)CopyFileType.eCreateParts;
                    }
                    if (_create_parts_on_ctrl_drag)
                    {
                        iValue = (int)CopyFileType.eCtrlDrag;
                    }
                    reg.SetValue("CopyFileType", iValue);
                    reg.SetValue("CopyFileDirectory", _copy_part_folder);
                    reg.SetValue("ShowAsCompNameInFeatMgr", _show_as_compname_in_featmgr);
                    reg.SetValue("ShowAsDescInBOM", _show_as_desc_in_bom);
                    reg.SetValue("ShowAsPartNumInBOM", _show_as_partnumber_in_bom);
                    reg.SetValue("AllowPartNumberDuplicates", _allow_duplicate_part_numbers);
                    reg.SetValue("ReadOnlyFlagDocuments", _change_read_only_mode);
                }
                if (_global_sf_toolbox_setting_mode)
                {
                    // SFSettingsRS.Save creates SW_SFSettings if needed, then updates or adds its
                    // single row, so switching to global mode builds the table here.
                    using (SFSettingsRS rs = new SFSettingsRS(_the_database))
                    {
                        rs.ShowWasherSizes = (int)_show_washer_sizes;
                        rs.StackChange = Convert.ToInt32(_stack_change);
                        rs.LengthChange = Convert.ToInt32(_length_change);
                        rs.WasherTolerance = _washer_tolerance;
                        rs.BeyondNutLength = _beyond_nut_length;
                        rs.IntoTappedHoleLength = _into_tapped_hole_length;
                        rs.Save();
                    }
                    // now save the generic fastener settings
                    SFGenericsRS rsg = new SFGenericsRS(_the_database);
                    // Reading the list may trigger its lazy load, which needs AllStandards to be
                    // assigned and reads the rows, so it is read before they are cleared.
                    List<SFGenericSetting> generics = SmartFastenerGenericSettings;
                    // Constructing SFGenericsRS above creates SW_SFGeneric with a unique index on
                    // Standard if needed. The rows are then rewritten wholesale: all are deleted
                    // and one row is added per list entry, with the entry's DelimitedString as
                    // GenericSettings.
                    rsg.ClearAll();
                    foreach (SFGenericSetting gen in generics)
                    {
                        rsg.AddNew();
                        rsg.Standard = gen.Standard;
                        rsg.GenericSettings = gen.DelimitedString;
                        rsg.Update();
                    }
                }
                else
                {
                    // remove the table if it exists
                    string errmessage = "";
                    // With SW_SFSettings gone, the next Load reads the smart fastener values from
                    // the registry instead, for the same reason as the toolbox branch.
                    if (_the_database.TableExists("SW_SFSettings"))
                    {
                       _the_database.ExecuteSQL("drop table [sw_sfsettings]", ref errmessage);
                    }
                    TbReg reg = new TbReg(REG_PATH);
                    // The enum is stored as its int value, and the booleans as 0 or 1 through
                    // Convert.ToInt32, which matches what Load reads back.
                    reg.SetValue("SmartFastenerShowWasherSizes", (int)_show_washer_sizes);
                    reg.SetValue("SmartFastenerStackChange", Convert.ToInt32(_stack_change));
                    reg.SetValue("SmartFastenerLengthChange", Convert.ToInt32(_length_change));

                    reg.SetValue("SmartFastenerShowWasherSizesTolPerc", _washer_tolerance);

                    reg.SetValue("SmartFastenerBeyondNutLength", _beyond_nut_length);

                    reg.SetValue("SmartFastenerIntoTappedHoleLength", _into_tapped_hole_length);

                    // The list is read before the values are deleted, as its lazy load reads them.
                    List<SFGenericSetting> generics = SmartFastenerGenericSettings;
                    Microsoft.Win32.RegistryKey rkey = reg.GetKey();
                    // Every value whose name begins with GenericFastener is removed first, so
                    // entries for standards no longer in the list do not linger. Each entry is
                    // then written as GenericFastener_ plus its standard, for example
                    // GenericFastener_DIN, or GenericFastener_Unknown for the generic entry.
                    foreach (string sKey in rkey.GetValueNames())
                    {
                        if (sKey.StartsWith("GenericFastener"))
                            rkey.DeleteValue(sKey);
                    }
                    if (generics != null)
                    {
                        foreach (SFGenericSetting setting in generics)
                        {
                            reg.SetValue("GenericFastener_" + setting.Standard, setting.DelimitedString);
                        }
                    }
                }
                // Reached only after both groups have been written; the early return on failed
                // validation skips it.
                _dirty = false;
            }
            return true;
        }

        /// <summary>
        /// Assigns a fixed set of values through the public properties, which marks the object
        /// dirty, and then saves in whichever modes are current. Returns false only when an
        /// exception escapes, after logging its message to sw.
        /// </summary>
        private bool setCustom(StreamWriter sw)
        {
            try
            {
                string szError = "";
                // custom setting to set
                ShowHelpPanel1 = false;
                CreateParts = true;
                CreateConfigs = false;
                // The folder has to exist, because with CreateParts on, IsValid rejects a missing
                // copy folder and Save would write nothing.
                Directory.CreateDirectory(@"C:\junk2");
                copyPartFolder = @"C:\junk2";
                AllowDuplicatePartNumbers = false;
                WasherMatchExact = true;
                BeyondNutLength = "20";
                Save(ref szError);
                return true;
            }
            catch (Exception e)
            {
                sw.WriteLine("Error in setting standards " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Reads back each value that setCustom assigned and logs the first mismatch, prefixed with
        /// local, returning false at that point. ShowHelpPanel1 is read from the registry; the
        /// others come from the fields.
        /// </summary>
        private bool checkCustom(StreamWriter sw, string local)
        {
            if (ShowHelpPanel1 == true)
            {
                sw.WriteLine(local + " Help Panel not correctly saved");
                return false;
            }
            if (CreateParts == false)
            {
                sw.WriteLine(local + " Create Parts Option not correctly saved");
                return false;
            }
            if (copyPartFolder != @"C:\junk2")
            {
                sw.WriteLine(local + " Copy Parts Folder not correctly saved");
                return false;
            }
            if (AllowDuplicatePartNumbers == true)
            {
                sw.WriteLine(local + " Duplicate parts opotion not correctly saved");
                return false;
            }
            if (WasherMatchExact == false)
            {
                sw.WriteLine(local + " Exact Match washers setting not correctly saved");
                return false;
            }
            if (BeyondNutLength != "20")
            {
                sw.WriteLine(local + " Beyond nut length not correctly saved");
                return false;
            }
            return true;
        }
        //////////////////////////// TEST SUITE
        internal bool test(StreamWriter sw)
        {
            // Runs the set-and-check pair twice, first in global toolbox mode and then in local
            // mode. Each && short-circuits, so after the first failure the later steps are skipped
            // and false is returned. Only the toolbox mode is switched; the smart fastener mode
            // stays as loaded.
            bool bResult = true;
            // set the data on the global setting
            LocalToolboxSettings = false;
            // Both mode properties write the same field, so the second assignment alone decides
            // the mode.
            GlobalToolboxSettings = true;
            bResult = setCustom(sw);
            bResult = bResult && checkCustom(sw, "On Global");
            // now the local
            GlobalToolboxSettings = false;
            LocalToolboxSettings = true;
            bResult = bResult && setCustom(sw);
            bResult = bResult && checkCustom(sw, "On Local");
            return bResult;
        }

        // HELP setting
        // only one help panel showing is possible we always have one of the panels showing on init
        // if user turns help off on the initial screen then we remove the drawer2 grid and the drawer2
        // panel should be disabled
        public bool ShowHelpPanel1
        {
            // Unlike the other settings, this reads the registry on every access, bypassing the
            // fields, _dirty and Save. It yields true unless GetBoolValue replaces the preset with
            // a stored value.
            get
            {
                TbReg reg = new TbReg(REG_PATH);
                bool bValue = true;
                reg.GetBoolValue("ShowHelpPanel1", ref bValue);
                return bValue;
            }
            // Writes to the registry at once and raises no PropertyChanged, so bound controls are
            // not told of the change.
            set
            {
                TbReg reg = new TbReg(REG_PATH);
                reg.SetValue("ShowHelpPanel1", value);
            }
        } // set
        // same assumption as Panel one above, see help1 comments
        public bool ShowHelpPanel2
        {
            get
            {
                TbReg reg = new TbReg(REG_PATH);
                bool bValue = true;
                reg.GetBoolValue("ShowHelpPanel2", ref bValue);
                return bValue;
            }
            set
            {
                TbReg reg = new TbReg(REG_PATH);
                reg.SetValue("ShowHelpPanel2", value);
            }
        } // set
        // test for valid settings in the dialog panel
        public bool IsValid(ref string sErrorMessage)
        {

            // Only the two part-copy modes need a folder, so configs mode always passes. An empty
            // or null path is reported before a missing folder. ResourceString is invoked
            // directly, so it must be assigned before an invalid folder can be reported.
            if (_create_parts || _create_parts_on_ctrl_drag)
            {
                if (String.IsNullOrEmpty(_copy_part_folder))
                {
                    sErrorMessage = ResourceString(ResourceStrings.errCopyPartFolderEmpty);
                    return false;
                }
                if (!Directory.Exists(_copy_part_folder))
                {
                    sErrorMessage = ResourceString(ResourceStrings.errCopyPartFolderDoesNotExist);
                    return false;
                }
            }
            return true;
        }
        // copy file mode methods
        public bool CreateParts
        {
            get { return _create_parts; }
            // Setting true clears the other two modes, keeping at most one flag true. Setting
            // false clears only this flag and can leave all three false. All three flags and
            // UICopyPartFolderEnabled are notified, since any of them may have changed.
            set
            {
                _create_parts = value;
                if (_create_parts)
                {
                    _create_configs = _create_parts_on_ctrl_drag = false;
                }
                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");
                OnPropertyChanged("UICopyPartFolderEnabled");
            } // set
        } 
        public bool CreateConfigs
        {
            get { return _create_configs; }
            // Same exclusive rule as CreateParts, with configs as the selected mode.
            set
            {
                _create_configs = value;
                if (_create_configs)
                {
                    _create_parts = _create_parts_on_ctrl_drag = false;
                }
                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");
                OnPropertyChanged("UICopyPartFolderEnabled");
            } // set
        } 
        public bool CreatePartsOnCtrlDrag
        {
            get { return _create_parts_on_ctrl_drag; }
            set
            {
                _create_parts_on_ctrl_drag = value;
                if (_create_parts_on_ctrl_drag)
                {
                    _create_configs = _create_parts = false;
                }
                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");
                OnPropertyChanged("UICopyPartFolderEnabled");
            } // set
        } 
        /// <summary>
        /// The path is not checked here; IsValid checks it when Save runs with a part-copy mode
        /// selected.
        /// </summary>
        public string copyPartFolder
        {
            get { return _copy_part_folder; }
            set
            {
                _copy_part_folder = value;
                OnPropertyChanged("copyPartFolder");
            }
        }
        // option to use both component names in featuremager and name of part

        public bool ShowAsCompNameInFeatMgr
        {
            get { return _show_as_compname_in_featmgr; }
            set
            {
                _show_as_compname_in_featmgr = value;
                OnPropertyChanged("ShowAsCompNameInFeatMgr");
            }
        }
        //options to show part number or desc in BOM
        public bool ShowAsPartNumInBOM
        {
            get { return _show_as_partnumber_in_bom; }
            set
            {
                _show_as_partnumber_in_bom = value;
                OnPropertyChanged("ShowAsPartNumInBOM");
            }
        }
        public bool ShowAsDescInBOM
        {
            get { return _show_as_desc_in_bom; }
            set
            {
                _show_as_desc_in_bom = value;
                OnPropertyChanged("ShowAsDescInBOM");
            }
        }
        // global/local settings
        public bool GlobalToolboxSettings
        {
            // Switching only flips the flag; the data moves on the next Save, which drops
            // SW_ToolboxSettings when the mode is local.
            get { return _global_toolbox_setting_mode; }
            set
            {
                _global_toolbox_setting_mode = value;
                OnPropertyChanged("GlobalToolboxSettings");
                OnPropertyChanged("LocalToolboxSettings");
            }

        }
        public bool LocalToolboxSettings
        {
            // Inverse view of the same field for a second radio button. Both names are notified,
            // so both controls refresh.
            get { return !_global_toolbox_setting_mode; }
            set
            {
                _global_toolbox_setting_mode = !value;
                OnPropertyChanged("GlobalToolboxSettings");
                OnPropertyChanged("LocalToolboxSettings");
            }

        }

        /// <summary>
        /// Independent of the toolbox mode, it decides where the smart fastener values and the
        /// generic fastener list are read from and written to.
        /// </summary>
        public bool GlobalSFSettings
        {
            get { return _global_sf_toolbox_setting_mode; }
            set
            {
                _global_sf_toolbox_setting_mode = value;
                OnPropertyChanged("GlobalSFSettings");
                OnPropertyChanged("LocalSFSettings");
            }

        }
        public bool LocalSFSettings
        {
            get { return !_global_sf_toolbox_setting_mode; }
            set
            {
                _global_sf_toolbox_setting_mode = !value;
                OnPropertyChanged("GlobalSFSettings");
                OnPropertyChanged("LocalSFSettings");
            }

        }

        // multi-pn on same parts
        public bool AllowDuplicatePartNumbers
        {
            get { return _allow_duplicate_part_numbers; }
            set
            {
                _allow_duplicate_part_numbers = value;
                OnPropertyChanged("AllowDuplicatePartNumbers");
            }

        }

        // on generate component parts, version 2007 and older (x? we think this was before, but not sure)
        public bool ChangeReadonlyMode
        {
            // Stored as a boolean in both the table and the registry; ErrorreadOnlystatus is its
            // negation over the same field.
            get { return _change_read_only_mode; }
            set
            {
                _change_read_only_mode = value;
                OnPropertyChanged("ChangeReadonlyMode");
                OnPropertyChanged("ErrorreadOnlystatus");
            }

        }
        // for wpf inversion
        public bool ErrorreadOnlystatus
        {
            // Writing true stores false in _change_read_only_mode, so either property can drive
            // the same choice.
            get { return !_change_read_only_mode; }
            set
            {
                _change_read_only_mode = !value;
                OnPropertyChanged("ErrorreadOnlystatus");
                OnPropertyChanged("ChangeReadonlyMode");
            }

        }
        // PropertyChanged notification
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every notification, even one for a derived name such as NeedsSave, sets _dirty. The null
        /// checks let either event go unsubscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string info)
        {
            _dirty = true;
            if (SettingsChanged != null) SettingsChanged();
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        // WASHERS
        public bool WasherMatchExact
        {
            get { return _show_washer_sizes == SF_WasherMatchMode.WasherExactMatch; }
            // Assigning true selects exact match; false, as a radio button sends when another
            // option is checked, changes nothing. The three WasherMatch properties form one
            // choice over _show_washer_sizes.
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
            // Only true selects this option, like WasherMatchExact.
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
            // Only true selects this option, like WasherMatchExact.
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
        /// <summary>
        /// Stored as 0 or 1 in both the table and the registry, converted on Load and Save.
        /// </summary>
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
        /// Any string is accepted and kept as given; no numeric check is made here or in IsValid.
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

        // SmartFatsener Setting Methods
        public SFGenericSetting GetSFSettingForStandard(Standard stdIn)
        {
            // Compares the standard's Name with each entry's Standard string and returns the first
            // match, or null when none matches. Reading the list may trigger its lazy load.
            foreach (SFGenericSetting setting in SmartFastenerGenericSettings)
            {
                if (setting.Standard == stdIn.Name)
                    return setting;
            }
            return null;
        }
        public SFGenericSetting GetGenericSFSetting()
        {
            // Looks for the entry named Unknown, which the lazy load appends whenever it builds
            // the list.
            foreach (SFGenericSetting setting in SmartFastenerGenericSettings)
            {
                if (setting.Standard == "Unknown")
                    return setting;
            }
               return null;
        }
        /// <summary>
        /// If for some reason the setting has not been saved (e.g. user is using toolbox for the first time) this method will return 
        /// a setting from the list of standards that we know has a valid smart fastener
        /// </summary>
        /// <returns></returns>
        private SFGenericSetting GetGenericSmartFastener()
        {
            // Starts from a fixed delimited string, so a result exists even when nothing is
            // stored. It has the same four ~-separated fields that GetSmartFastenerForStandard
            // builds with String.Format.
            string std = "Unknown", delString = "AI_CATEGORIES~AI_TYPE_BS~AI_BS_SHS~SHCSCREW_AI_BS_PN"; // default setting
            // Local mode reads GenericFastener_Unknown from the registry, the name Save writes for
            // this entry. Global mode scans the SW_SFGeneric rows one by one. A miss in either
            // mode keeps the default string.
            if (LocalSFSettings)
            {
                // read it from the registry
                string sKey = "GenericFastener_" + std;
                string setting = "";

                TbReg reg = new TbReg("SolidWorks Toolbox Browser");
                if (reg.GetStringValue(sKey, ref setting))
                    delString = setting;
            }
            else
            {
                // Constructing SFGenericsRS creates the table if needed and opens all its rows, so
                // the scan starts at the first row.
                SFGenericsRS rs = new SFGenericsRS(_the_database);
                while (!rs.IsEOF())
                {
                    if (rs.Standard == std)
                    {
                        delString = rs.GenericSettings;
                        break;
                    }
                    rs.MoveNext(); // no settings for this standard, check the next one
                }
            }
               return new SFGenericSetting(std, delString);
        }
        /// <summary>
        /// regardless of global or local mode this method obtains the setting stored setting for a standard
        /// if that is not present we will set it to the first smart fastener in the category tree
        /// </summary>
        /// <param name="std"></param>
        /// <returns></returns>
        private SFGenericSetting GetSmartFastenerForStandard(Standard std)
        {
            // Lookup order: the stored value (registry in local mode, table in global mode), then
            // a fixed string for known standard names, then the first fastener found in the
            // standard's enabled tree. If the string is still empty at the end, the result is null
            // and the standard is left out of the list.
            string delString = "";
            if (LocalSFSettings)
            {
                // read it from the registry
                string sKey = "GenericFastener_" + std.Name;
                string setting = "";

                TbReg reg = new TbReg("SolidWorks Toolbox Browser");
                if (reg.GetStringValue(sKey, ref setting))
                    delString = setting;
            }
            else
            {
                SFGenericsRS rs = new SFGenericsRS(_the_database);
                while (!rs.IsEOF())
                {
                    if (rs.Standard == std.Name)
                    {
                        delString = rs.GenericSettings;
                        break;
                    }
                    rs.MoveNext(); // no settings for this standard, check the next one
                }
            }
            // no setting found for this standard so find a smart faster to suggest
            if (String.IsNullOrEmpty(delString))
            {
                // some hard coded suggestions
                switch (std.Name)
                {
                    // These fixed strings apply only when nothing is stored. For example, a
                    // standard named DIN with no stored entry gets the DIN string, and a name not
                    // listed here falls through to the tree search.
                    case "Ansi Inch":
                        delString = "AI_CATEGORIES~AI_TYPE_BS~AI_BS_SHS~SHCSCREW_AI_BS_PN";
                        break;
                    case "Ansi Metric":
                        delString = "AM_CATEGORIES~AM_TYPE_BS~AM_BS_SHS~SHCSCREW_AM_BS_PN";
                        break;
                    case "BSI":
                        delString = "BSI_CATEGORIES~BSI_TYPE_BS~BSI_BS_SHS~SHCSCREW4762_BSI_BS_PN";
                        break;
                    case "DIN":
                        delString = "DIN_CATEGORIES~DIN_TYPE_BS~DIN_BS_SHS~SHCSCREW912_DIN_BS_PN";
                        break;
                    case "GB":
                        delString = "GB_CATEGORIES~GB_TYPE_BS~GB_BS_HIGH_STRENGTH~GB_FASTENER_BOLTS_TYPE_17";
                        break;
                    case "IS":
                        delString = "IS_CATEGORIES~IS_TYPE_BS~IS_BS_SHS~IS_BS_SHCS2269_PN";
                        break;
                    case "ISO":
                        delString = "ISO_CATEGORIES~ISO_TYPE_BS~ISO_BS_SHS~SHCSCREW4762_ISO_BS_PN";
                        break;
                    case "JIS":
                        delString = "JIS_CATEGORIES~JIS_TYPE_BS~JIS_BS_SHS~SBHSCREW1174_JIS_BS_PN";
                        break;
                    case "KS":
                        delString = "KS_CATEGORIES~KS_TYPE_BS~KS_BS_SOCKET HEAD SCREWS~KS_BS_SHSCREW_PN";
                        break;
                    default:
                        // we have a standard we dont have a setting for already so find the first enabled 
                        // partnumber for an smartfastener ?
                        foreach (Category cat in std.EnabledChildren)
                        {
                            // Takes the first enabled category with smart fasteners and its first
                            // subcategory with a non-null child list, and builds
                            // CategoryID~TypeID~ID~PartNumberID from that subcategory's first
                            // child. The inner break leaves only the subcategory loop; this check
                            // then ends the category loop.
                            if (!String.IsNullOrEmpty(delString))
                                break;
                            if (cat.HasSmartFasteners)
                            {
                                foreach (Subcategory sub in cat.EnabledChildren)
                                {
                                    if (sub.EnabledChildren != null)
                                    {
                                        Fastener fast = sub.EnabledChildren[0] as Fastener;
                                        delString = String.Format("{0}~{1}~{2}~{3}", std.CategoryID, cat.TypeID, sub.ID, fast.PartNumberID);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                }      
            }

            if (!String.IsNullOrEmpty(delString))
                return new SFGenericSetting(std.Name, delString);
            return null;
         }
        // set the SF setting
        public void SetSmartFastenerForStandard(Fastener fast)
        {
            // IsDirty and the NeedsSave notification both mark the object dirty, so Save writes
            // the list. An existing entry for the fastener's standard name is updated in place;
            // otherwise a new entry built from the fastener is appended, keeping one entry per
            // standard.
            IsDirty = true;
            OnPropertyChanged("NeedsSave");
            foreach (SFGenericSetting setting in SmartFastenerGenericSettings)
            {
                if (fast.Standard.Name == setting.Standard)
                {
                    setting.Category = fast.Standard.CategoryID;
                    setting.Type = fast.Category.TypeID;
                    setting.Subtype = fast.Subcategory.ID;
                    setting.PartNumberID = fast.PartNumberID;
                    return;
                }
            }
            SmartFastenerGenericSettings.Add(new SFGenericSetting(fast));
        }
        /// <summary>
        /// Works like SetSmartFastenerForStandard, but the target entry is the one named Unknown
        /// whatever the fastener's own standard is. A new entry has its Standard overwritten to
        /// Unknown so GetGenericSFSetting can find it.
        /// </summary>
        public void SetGenericSmartFastener(Fastener fast)
        {
            IsDirty = true;
            OnPropertyChanged("NeedsSave");
            foreach (SFGenericSetting setting in SmartFastenerGenericSettings)
            {
                if (setting.Standard == "Unknown")
                {
                    setting.Category = fast.Standard.CategoryID;
                    setting.Type = fast.Category.TypeID;
                    setting.Subtype = fast.Subcategory.ID;
                    setting.PartNumberID = fast.PartNumberID;
                    return;
                }
            }
            // add it as there is no setting yet
            SFGenericSetting gen = new SFGenericSetting(fast);
            gen.Standard = "Unknown";
            SmartFastenerGenericSettings.Add(gen);
        }
        /// <summary>
        /// Write-only. It must be set before SmartFastenerGenericSettings is first read, because
        /// the lazy load reads _all_standards.Children and would throw on null.
        /// </summary>
        public ListStandards AllStandards
        {
            set
            {
                _all_standards = value;
            }
        }
        public List<SFGenericSetting> SmartFastenerGenericSettings
        {
            get
            {
                // Built once. For each standard with smart fasteners, the stored or suggested
                // setting is added when it is not null, and the Unknown entry is appended last;
                // for example, Ansi Inch and DIN, both with smart fasteners, give three entries.
                // Later reads return the same list object, so changes made through the Set methods
                // remain until Save.
                if (_sf_generic_fasteners == null)
                {
                    // load all the settings for the standards held in the database
                    foreach (Standard std in _all_standards.Children)
                    {
                        if (std.HasSmartFasteners)
                        {
                            SFGenericSetting setting = GetSmartFastenerForStandard(std);
                            if (setting != null)
                            {
                                if (_sf_generic_fasteners == null)
                                    _sf_generic_fasteners = new List<SFGenericSetting>();
                                _sf_generic_fasteners.Add(setting);
                            }
                        }
                    }
                    if (_sf_generic_fasteners == null)
                        _sf_generic_fasteners = new List<SFGenericSetting>();
                    //add a special setting for "Unknown"
                    _sf_generic_fasteners.Add(GetGenericSmartFastener());
                }
                return _sf_generic_fasteners;
            }
        }
        /// <summary>
        /// Delegate that IsValid uses to turn a ResourceStrings id into message text for the
        /// caller.
        /// </summary>
        public ResourceStringDelegate ResourceString
        {
            get { return _resource_string_delegate; }

            set
            {
                _resource_string_delegate = value;
            }
        }

        // dirty test and set, set to true in event of any settings changes in properties above
        public bool IsDirty
        {
            // Setting it true forces the next Save to write, and setting it false makes Save skip
            // pending changes.
            get { return _dirty; }
            set { _dirty = value;}
        }
    }
}
