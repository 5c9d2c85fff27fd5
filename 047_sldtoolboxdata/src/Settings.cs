/*
 * Loads the add-in's toolbox and SmartFastener options into one bindable object, and wraps a
 * generic-fastener setting. The constructor first calls iGetSettings to pick a backing store for
 * each of two option groups. That store is a section of toolboxsettings.ini under the toolbox data
 * location when one is found, else a registry key. The constructor then copies the stored values
 * into private fields. Property setters change those fields and go through OnPropertyChanged,
 * which marks the object dirty and raises SettingsChanged and PropertyChanged so bound views
 * refresh. SFGenericSetting splits and rebuilds a four-part '~'-separated fastener string, and
 * ToolboxSettings builds its list of these lazily from the SmartFastener store.
 */
using System;
using SolidWorks.Interop.sldworks;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.IO;


namespace sldtoolboxdata
{
    /// <summary>
    /// Class for settings used by Solidworks Toolbox Browser AddIn
    /// </summary>
    public class ToolboxSettings : INotifyPropertyChanged, IToolboxSettings
    {
        /// <summary>
        /// the ctor for the settings object
        /// </summary>
        public ToolboxSettings()
        {
            // Fields are assigned directly rather than through the properties, so loading raises
            // no events and leaves IsDirty false after construction.
            _dirty = false;
            _create_configs = false;
            _create_parts_on_ctrl_drag = false;
            _create_parts = false;

            // Must run before the reads below: it sets _settings_toolbox and
            // _settings_smartfasteners, which every following line dereferences.
            iGetSettings();

            // The stored copy mode selects at most one of the three flags; a stored value, or the
            // default 0, that matches none of the cases leaves all three false, which IsValid
            // treats as needing no copy folder.
            switch (_settings_toolbox.GetIntValue("CopyFileType", 0))
            {
                case (int)CopyFileType.eCreateConfigs:
                    _create_configs = true;
                    break;
                case (int)CopyFileType.eCreateParts:
                    _create_parts = true;
                    break;
                case (int)CopyFileType.eCtrlDrag:
                    _create_parts_on_ctrl_drag = true;
                    break;
            };

            // These bool options default to false when the key is missing, unlike
            // ReadOnlyFlagDocuments below.
            this._show_as_compname_in_featmgr = _settings_toolbox.GetBoolValue("ShowAsCompNameInFeatMgr", false);
            this._show_as_desc_in_bom = _settings_toolbox.GetBoolValue("ShowAsDescInBOM", false);
            this._show_as_partnumber_in_bom = _settings_toolbox.GetBoolValue("ShowAsPartNumInBOM", false);
            // With the empty default, IsValid fails if a copy mode is loaded but no folder is
            // stored.
            this._copy_part_folder = _settings_toolbox.GetStringValue("CopyFileDirectory", "");
            this._allow_duplicate_part_numbers = _settings_toolbox.GetBoolValue("AllowPartNumberDuplicates", false);
            // This flag defaults to true, so with no stored key ChangeReadonlyMode reads true and
            // ErrorreadOnlystatus false.
            this._change_read_only_mode = _settings_toolbox.GetBoolValue("ReadOnlyFlagDocuments", true);

            // The stored integer is cast straight to SF_WasherMatchMode; an integer naming no
            // member leaves all three WasherMatch properties false, and with no key
            // WasherMatchGreaterThanTolerance reads true.
            this._show_washer_sizes = (SF_WasherMatchMode)_settings_smartfasteners.GetIntValue("SmartFastenerShowWasherSizes", (int)SF_WasherMatchMode.WasherGreaterThanTol);
            this._stack_change = _settings_smartfasteners.GetBoolValue("SmartFastenerStackChange", false);
            this._length_change = _settings_smartfasteners.GetBoolValue("SmartFastenerLengthChange", false);
            // These three SmartFastener values stay as text, with defaults "20", "2" and "1.5";
            // nothing in this class parses them, so any string is kept unchanged.
            this._washer_tolerance = _settings_smartfasteners.GetStringValue("SmartFastenerShowWasherSizesTolPerc", "20");
            this._beyond_nut_length = _settings_smartfasteners.GetStringValue("SmartFastenerBeyondNutLength", "2");
            this._into_tapped_hole_length = _settings_smartfasteners.GetStringValue("SmartFastenerIntoTappedHoleLength", "1.5");
        }

        /// <summary>
        /// Get settings
        /// The settings are read from the toolbox settings .INI file in the toolbox data location,
        /// falling back to the registry
        /// </summary>
        private void iGetSettings()
        {
            // get the settings
            SettingsRegistry settings = new SettingsRegistry("General");
            // toolbox data directory can be loaded from registry
            string sSettingsPath = string.Empty;
            // The ini file is tried only when this General value reads successfully; otherwise
            // both stores fall through to the registry below.
            if (settings.GetStringValue("Toolbox Data Location", ref sSettingsPath))
            {
                // end the path in slash
                if (!sSettingsPath.EndsWith("\\"))
                {
                    // A backslash is added only when missing, so a stored folder with or without a
                    // trailing separator gives the same file path.
                    sSettingsPath += "\\";
                }
                // add the .INI file
                sSettingsPath += "toolboxsettings.ini";
                if (System.IO.File.Exists(sSettingsPath))
                {
                    // Each section is tested on its own. A file holding only ToolboxSettings
                    // serves toolbox options from the ini and SmartFastener options from the
                    // registry, and the reverse holds for a file holding only
                    // SmartFastenerSettings.
                    if (SettingsIniFile.HasSectionName(sSettingsPath, "ToolboxSettings"))
                    {
                        // The toolbox ini file is mainstream
                        _settings_toolbox = new SettingsIniFile(sSettingsPath, "ToolboxSettings");
                        // The global flags become true only when their section is found; otherwise
                        // they keep the default false, so LocalToolboxSettings and LocalSFSettings
                        // read true.
                        _global_toolbox_setting_mode = true;
                    }
                    if (SettingsIniFile.HasSectionName(sSettingsPath, "SmartFastenerSettings"))
                    {
                        // The smartfastener ini file is mainstream
                        _settings_smartfasteners = new SettingsIniFile(sSettingsPath, "SmartFastenerSettings");
                        _global_sf_toolbox_setting_mode = true;
                    }
                }
            }

            // no setting path from registry, use Registry
            if (_settings_toolbox == null)
            {
                // Both fall-backs open the same registry key, so with no usable ini section the
                // two option groups read one set of values; after this method neither store is
                // null.
                _settings_toolbox = new SettingsRegistry("Solidworks Toolbox Browser");
            }
            if (_settings_smartfasteners == null)
            {
                _settings_smartfasteners = new SettingsRegistry("Solidworks Toolbox Browser");
            }

        }
        /// <summary>
        /// Save the settings (nothing is written, always succeeds)
        /// </summary>
        /// <param name="sErrorMessage">Error info</param>
        public bool Save(ref string sErrorMessage)
        {
            // Callers always get true with sErrorMessage unchanged, and IsDirty is left as it was.
            return true;
        }
        /// <summary>
        /// Show help panel one(usage guide)
        /// </summary>
        public bool ShowHelpPanel1
        {
            get
            {
                // Unlike the other options, this pair bypasses the cached stores and opens the
                // registry key on every get and set, even when an ini file is in use; bShow starts
                // true so the panel shows unless the read replaces it.
                SettingsRegistry settings = new SettingsRegistry("Solidworks Toolbox Browser");
                bool bShow = true;
                settings.GetBoolValue("ShowHelpPanel1", ref bShow);
                return bShow;
            }
            set
            {
                SettingsRegistry settings = new SettingsRegistry("Solidworks Toolbox Browser");
                // The value is written at once and OnPropertyChanged is not called, so the object
                // is not marked dirty and no event is raised.
                settings.SetValue("ShowHelpPanel1", value);
            }
        }
        /// <summary>
        /// Show help panel two(Add-in setting)
        /// </summary>
        public bool ShowHelpPanel2
        {
            get
            {
                // Same pattern as ShowHelpPanel1, under its own value name.
                SettingsRegistry settings = new SettingsRegistry("Solidworks Toolbox Browser");
                bool bShow = true;
                settings.GetBoolValue("ShowHelpPanel2", ref bShow);
                return bShow;
            }
            set
            {
                SettingsRegistry settings = new SettingsRegistry("Solidworks Toolbox Browser");
                settings.SetValue("ShowHelpPanel2", value);
            }
        }
        /// <summary>
        /// Check is the setting is OK
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Only the two copy modes need a target folder; with CreateConfigs or no mode set, the
            // check passes. For example, CreateParts true with CopyPartFolder "" returns false, as
            // does a folder path that does not exist.
            if (_create_parts || _create_parts_on_ctrl_drag)
            {
                // we need to copy the part,so check that the folder to copy to exists
                // and is not empty
                if (String.IsNullOrEmpty(_copy_part_folder))
                {
                    return false;
                }
                // Existence is checked at call time, so the result can change if the folder is
                // created or removed afterwards.
                if (!System.IO.Directory.Exists(_copy_part_folder))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Current state - for lower level options
        /// </summary>
        public bool CreateParts
        {
            get
            {
                return this._create_parts;
            }
            set
            {
                _create_parts = value;
                // The three copy modes are mutually exclusive: turning one on clears the other
                // two, but turning it off selects none, so all three may end up false.
                if (_create_parts)
                {
                    _create_configs = false;
                    _create_parts_on_ctrl_drag = false;
                }
                // All four names are raised whatever the value, so the mode options and the folder
                // control refresh together; each call also fires SettingsChanged, four times per
                // assignment.
                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");
                OnPropertyChanged("UICopyPartFolderEnabled");
            }
        }
        /// <summary>
        /// State of opening part/insert in opened document?
        /// </summary>
        public bool CreateConfigs
        {
            get
            {
                return this._create_configs;
            }
            set
            {
                _create_configs = value;
                if (_create_configs)
                {
                    _create_parts = false;
                    _create_parts_on_ctrl_drag = false;
                }
                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");
                OnPropertyChanged("UICopyPartFolderEnabled");
            }
        }
        /// <summary>
        /// Create parts only when the user Ctrl-drags
        /// </summary>
        public bool CreatePartsOnCtrlDrag
        {
            get
            {
                return _create_parts_on_ctrl_drag;
            }
            set
            {
                _create_parts_on_ctrl_drag = value;
                if (_create_parts_on_ctrl_drag)
                {
                    _create_configs = false;
                    _create_parts = false;
                }
                OnPropertyChanged("CreateParts");
                OnPropertyChanged("CreateConfigs");
                OnPropertyChanged("CreatePartsOnCtrlDrag");
                OnPropertyChanged("UICopyPartFolderEnabled");
            }
        }
        /// <summary>
        /// Path of folder to contain copied files
        /// </summary>
        public string CopyPartFolder
        {
            get
            {
                return _copy_part_folder;
            }
            set
            {
                _copy_part_folder = value;
                // No check is made here; whether the folder exists matters only when IsValid is
                // called.
                OnPropertyChanged("CopyPartFolder");
            }
        }
        /// <summary>
        /// Show compnames in feature history, else, show the filename 
        /// in the feat mgr
        /// </summary>
        public bool ShowAsCompNameInFeatMgr
        {
            get
            {
                return this._show_as_compname_in_featmgr;
            }
            set
            {
                _show_as_compname_in_featmgr = value;
                OnPropertyChanged("ShowAsCompNameInFeatMgr");
            }
        }
        /// <summary>
        ///  Show part number in the bom, rather than the filename?
        /// </summary>
        public bool ShowAsPartNumInBOM
        {
            get
            {
                return this._show_as_partnumber_in_bom;
            }
            set
            {
                _show_as_partnumber_in_bom = value;
                OnPropertyChanged("ShowAsPartNumInBOM");
            }
        }

        public bool ShowAsDescInBOM
        {
            get
            {
                return this._show_as_desc_in_bom;
            }
            set
            {
                _show_as_desc_in_bom = value;
                OnPropertyChanged("ShowAsDescInBOM");
            }
        }
        /// <summary>
        /// If true, we update the settings in Solidworks Toolbox Data
        /// else, we read the settings from the toolbox, and disable the submit button
        /// </summary>
        public bool GlobalToolboxSettings
        {
            get
            {
                return this._global_toolbox_setting_mode;
            }
            set
            {
                // GlobalToolboxSettings and LocalToolboxSettings are two views of one field, so
                // each setter raises both names to keep paired bindings in step.
                _global_toolbox_setting_mode = value;
                OnPropertyChanged("GlobalToolboxSettings");
                OnPropertyChanged("LocalToolboxSettings");
            }
        }
        /// <summary>
        /// (negation of GlobalToolboxSettings)
        /// </summary>
        public bool LocalToolboxSettings
        {
            get
            {
                return !_global_toolbox_setting_mode;
            }
            set
            {
                // Assigning false here sets the global flag true, and the reverse.
                _global_toolbox_setting_mode = !value;
                OnPropertyChanged("GlobalToolboxSettings");
                OnPropertyChanged("LocalToolboxSettings");
            }
        }
        /// <summary>
        /// If true, then we update the settings in Solidworks Toolbox Data
        /// else, we read the settings from the toolbox, and disable the submit button
        /// </summary>
        public bool GlobalSFSettings
        {
            get
            {
                return this._global_sf_toolbox_setting_mode;
            }
            set
            {
                _global_sf_toolbox_setting_mode = value;
                OnPropertyChanged("GlobalSFSettings");
                OnPropertyChanged("LocalSFSettings");
            }
        }
        /// <summary>
        /// (negation of GlobalSFSettings)
        /// </summary>
        public bool LocalSFSettings
        {
            get
            {
                return !_global_sf_toolbox_setting_mode;
            }
            set
            {
                _global_sf_toolbox_setting_mode = !value;
                OnPropertyChanged("GlobalSFSettings");
                OnPropertyChanged("LocalSFSettings");
            }
        }
        /// <summary>
        /// Can User allow duplicate part numbers?
        /// </summary>
        public bool AllowDuplicatePartNumbers
        {
            get
            {
                return this._allow_duplicate_part_numbers;
            }
            set
            {
                _allow_duplicate_part_numbers = value;
                OnPropertyChanged("AllowDuplicatePartNumbers");
            }
        }
        /// <summary>
        /// Can User change the Read only Status of a model?
        /// </summary>
        public bool ChangeReadonlyMode
        {
            get
            {
                return this._change_read_only_mode;
            }
            set
            {
                _change_read_only_mode = value;
                OnPropertyChanged("ChangeReadonlyMode");
                // ErrorreadOnlystatus is the negation of this same field, so its name is raised
                // too.
                OnPropertyChanged("ErrorreadOnlystatus");

            }
        }
        /// <summary>
        /// Inverse view of _change_read_only_mode; with no stored key it reads false.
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
        //----------------------------------------------------------------
        /// <summary>
        /// Here we are wrapping the property change we only do this because we need to
        /// also do stuff when this happens - obviously, you would just have a normal autoproperty
        /// </summary>
        /// <param name="info"></param>
        protected virtual void OnPropertyChanged(string info)
        {
            // Every setter that reaches here marks the object dirty, even when the new value
            // equals the old one; only the IsDirty setter clears the flag.
            _dirty = true;

            // SettingsChanged fires before PropertyChanged and carries no property name, so its
            // handlers run once per raised name, not once per assignment.
            if (SettingsChanged != null)
            {
                SettingsChanged();
            }

            if (PropertyChanged != null)
            {
                // This instance is the sender and the given name tells bound views which property
                // to re-read.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        //--------------------------------------------------------------
        /// <summary>
        ///  wash match mode properties
        /// </summary>
        public bool WasherMatchExact
        {
            get
            {
                // Each of the three getters compares against the one stored mode, so at most one
                // of them reads true at a time.
                return (_show_washer_sizes == SF_WasherMatchMode.WasherExactMatch);
            }
            set
            {
                // Assigning true selects this mode, and all three names are raised so every bound
                // option refreshes. False, as an unchecked radio button sends, changes nothing.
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
            get
            {
                return (_show_washer_sizes == SF_WasherMatchMode.WasherGreaterThanTol);
            }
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
            get
            {
                return (_show_washer_sizes == SF_WasherMatchMode.WasherUnrestricted);
            }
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
        // fastener changes
        public bool StackChange
        {
            get
            {
                return _stack_change;
            }
            set
            {
                // Like the other single-value setters, it stores the value and raises only its own
                // name.
                _stack_change = value;
                OnPropertyChanged("StackChange");
            }
        }
        public bool LengthChange
        {
            get
            {
                return _length_change;
            }
            set
            {
                _length_change = value;
                OnPropertyChanged("LengthChange");
            }
        }
        public string WasherTolerance
        {
            get
            {
                return _washer_tolerance;
            }
            set
            {
                // Stored as given, without parsing or range checks.
                _washer_tolerance = value;
                OnPropertyChanged("WasherTolerance");
            }
        }
        public string BeyondNutLength
        {
            get
            {
                return _beyond_nut_length;
            }
            set
            {
                _beyond_nut_length = value;
                OnPropertyChanged("BeyondNutLength");
            }
        }
        public string IntoTappedHoleLength
        {
            get
            {
                return _into_tapped_hole_length;
            }
            set
            {
                _into_tapped_hole_length = value;
                OnPropertyChanged("IntoTappedHoleLength");
            }
        }
        /// <summary>
        /// Get the SmartFastener Generic settings
        /// </summary>
        /// <returns></returns>
        public SFGenericSetting GetGenericSFSetting()
        {
            // Reading SmartFastenerGenericSettings builds the list on first use, so this call can
            // trigger a read of the SmartFastener store.
            foreach (SFGenericSetting setting in SmartFastenerGenericSettings)
            {
                // The match is an exact, case-sensitive string compare; the first entry whose
                // Standard is "Unknown" is returned, or null when none matches.
                if (setting.Standard == "Unknown")
                {
                    return setting;
                }
            }
            return null;
        }
        /// <summary>
        /// Get the unknown generic setting
        /// </summary>
        /// <returns></returns>
        private SFGenericSetting GetGenericSmartFastener()
        {
            // The default splits into four '~'-separated parts in the order category, type,
            // subtype and part number; a stored GenericFastener_Unknown value replaces it whole
            // and needs the same four parts.
            string name = "Unknown";
            string val = "AI_CATEGORIES~AI_TYPE_BS~AI_BS_SHS~SHCSCREW_AI_BS_PN";
            val = _settings_smartfasteners.GetStringValue("GenericFastener_Unknown", val);
            return new SFGenericSetting(name, val);
        }
        public bool IsDirty
        {
            get
            {
                return _dirty;
            }
            set
            {
                // Lets a caller clear or set the flag directly; it raises no events and touches no
                // stored option.
                _dirty = value;
            }
        }
        /// <summary>
        /// Handler for settings changes
        /// </summary>
        public delegate void SettingsChangeHandler();
        /// <summary>
        /// Parameterless notification raised from OnPropertyChanged for each property name raised.
        /// </summary>
        public event SettingsChangeHandler SettingsChanged;
        public event PropertyChangedEventHandler PropertyChanged;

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
        /// Holds the single washer mode that the three WasherMatch properties present as mutually
        /// exclusive booleans.
        /// </summary>
        private SF_WasherMatchMode _show_washer_sizes;
        private bool _stack_change;
        private bool _length_change;
        private string _washer_tolerance;
        private string _beyond_nut_length;
        private string _into_tapped_hole_length;
        /// <summary>
        /// Set false in the constructor and true by OnPropertyChanged; otherwise changed only
        /// through IsDirty.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// Either an ini section or a registry key, chosen in iGetSettings; both fields are
        /// non-null after construction and may be different kinds of store.
        /// </summary>
        private SettingsBase _settings_toolbox;
        private SettingsBase _settings_smartfasteners;
        /// <summary>
        /// Null until SmartFastenerGenericSettings first runs, then the cached list.
        /// </summary>
        private List<SFGenericSetting> _sf_generic_fasteners;

        public List<SFGenericSetting> SmartFastenerGenericSettings
        {
            get
            {
                // After the first call the same list instance is returned, so entries a caller
                // adds or removes persist and the store is not read again.
                if (_sf_generic_fasteners != null)
                {
                    return _sf_generic_fasteners;
                }
                if (_sf_generic_fasteners == null)
                {
                    _sf_generic_fasteners = new List<SFGenericSetting>();
                }
                // The list is seeded with the single Unknown entry built from the SmartFastener
                // store.
                SFGenericSetting unknown = GetGenericSmartFastener();
                _sf_generic_fasteners.Add(unknown);
                // there may be further generic SF settings, but at time of coding,
                // only the "unknown" setting is configurable

                return _sf_generic_fasteners;
            }
        }
    }

    /// <summary>
    /// Generic settings for SmartFastener
    /// </summary>
    public class SFGenericSetting
    {
        /// <summary>
        /// A library part as generic fastener of its standard; it is found by part number id.
        /// </summary>
        public SFGenericSetting(ToolboxFile fast)
            : this(fast.GetProperty(ToolboxProperties.TBOX_Standard), "~~~" + fast.PartNumberID)
        {
        }

        /// <summary>
        /// Splits on '~' and takes the first four parts in order; extra parts are ignored, and
        /// fewer than four make the indexing throw IndexOutOfRangeException. For example, the
        /// library-part constructor passes "~~~" + PartNumberID, so "~~~P1" yields empty category,
        /// type and subtype and a PartNumberID of "P1".
        /// </summary>
        public SFGenericSetting(string sStandardName, string sFastenerString)
        {
            string[] sFastenerArray = sFastenerString.Split('~');
            _standard = sStandardName;
            _categoryid = sFastenerArray[0];
            _typeid = sFastenerArray[1];
            _subtypeid = sFastenerArray[2];
            _partnumberid = sFastenerArray[3];
        }

        private string _standard;
        private string _categoryid;
        private string _typeid;
        private string _subtypeid;
        private string _partnumberid;
        public string Standard
        {
            get
            {
                return _standard;
            }
            set
            {
                _standard = value;
            }
        }
        /// <summary>
        /// These setters only store values; DelimitedString is rebuilt on each read, so it reflects
        /// changes at once.
        /// </summary>
        public string Category
        {
            get
            {
                return _categoryid;
            }
            set
            {
                _categoryid = value;
            }
        }
        public string Type
        {
            get
            {
                return _typeid;
            }
            set
            {
                _typeid = value;
            }
        }
        public string Subtype
        {
            get
            {
                return _subtypeid;
            }
            set
            {
                _subtypeid = value;
            }
        }
        public string PartNumberID
        {
            get
            {
                return _partnumberid;
            }
            set
            {
                _partnumberid = value;
            }
        }
        /// <summary>
        /// Rebuilds the '~' string from the four fields, leaving out Standard; for input split into
        /// exactly four parts it returns the same text, e.g. "~~~P1" again.
        /// </summary>
        public string DelimitedString
        {
            get
            {
                return
              String.Format("{0}~{1}~{2}~{3}", _categoryid, _typeid, _subtypeid, _partnumberid);

            }
        }
    }
}
