/*
 * Models one custom property definition: its name, its input or choice-list type, its
 * configuration flags, a material flag and an observable list of values. Edits go through the
 * property setters and the CopyValues pair, and each notified change funnels into
 * OnPropertyChanged. That method raises PropertyChanged, calls the parameterless change handlers
 * and sets Dirty. CopyValues and CopyValuesOnEdit compare an edited copy against this instance and
 * OR change flags into the caller's CustomPropertyChangeType, and RegenRequired turns those flags
 * into a yes or no. Values carry a Deleted flag instead of always being removed, so ValuesCount,
 * IsValid and DefaultValue skip deleted rows while Values still holds them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace sldtoolboxdata
{
    /// <summary>
    /// Only fields without [NonSerialized] are serialized. After deserialization no constructor
    /// runs, so the handlers are null and the Dirty, Deleted, New, Saved and AddEmptyValue flags
    /// read false.
    /// </summary>
    [Serializable]
    public class CustomPropertyDefinition : INotifyPropertyChanged, ICloneable, IComparable<CustomPropertyDefinition>
    {
        /// <summary>
        /// Parameterless callback fired from OnPropertyChanged and OnPropertyValueChanged;
        /// subscribers are not told which member changed.
        /// </summary>
        public delegate void CustomPropertyDefinitionChangeHandler();
        [NonSerialized]
        private CustomPropertyDefinitionChangeHandler _changeHandlers;


        private string _name;
        private CustomPropertyType _type;
        private bool _add_as_cfg_property;
        private bool _new_cfg_per_value;
        private bool _show_in_prop_mgr;
        private bool _is_material;
        [NonSerialized]
        private bool _add_empty_value;
        /// <summary>
        /// Identity of the definition. Equals compares only this Guid, so two instances with
        /// different names but the same Guid count as equal.
        /// </summary>
        private Guid _guid;

        /// <summary>
        /// Created lazily by the Values getter and may be null until then, which is why several
        /// members test it for null before use.
        /// </summary>
        private ObservableCollection<CustomPropertyValue> _values;

        [NonSerialized]
        private bool _dirty;
        [NonSerialized]
        private bool _deleted;
        [NonSerialized]
        private bool _new;
        [NonSerialized]
        private bool _saved;


        [NonSerialized]
        private PropertyChangedEventHandler _propertyChangeEvent;


        /// <summary>
        /// A definition built this way counts as new, dirty and unsaved and gets a fresh Guid. It
        /// starts as an input property that is added as a configuration property and shown in the
        /// property manager.
        /// </summary>
        public CustomPropertyDefinition()
        {
            _name = "";
            _add_as_cfg_property = true;
            _new_cfg_per_value = false;
            _type = CustomPropertyType.eInput;
            _is_material = false;
            _show_in_prop_mgr = true;
            _dirty = true;
            _new = true;
            _saved = false;
            _guid = Guid.NewGuid();
            _add_empty_value = false;
        }

        /// <summary>
        /// Builds a definition that already exists, as Clone does. It starts saved, not new and not
        /// dirty, and keeps the given Guid, so it Equals other instances with the same UniqueID.
        /// </summary>
        public CustomPropertyDefinition(string sName,
            CustomPropertyType eType,
            bool bAddCfg,
            bool bNewCfgPerValue,
            bool bShwInPropMgr,
            bool bIsMaterial,
            Guid uniqueID)
        {
            _name = sName;
            _type = eType;
            _add_as_cfg_property = bAddCfg;
            _new_cfg_per_value = bNewCfgPerValue;
            _is_material = bIsMaterial;
            _show_in_prop_mgr = bShwInPropMgr;
            _dirty = false;
            _new = false;
            _saved = true;
            _add_empty_value = false;
            _guid = uniqueID;
        }

        /// <summary>
        /// Equality is by UniqueID only, and null or an object of another type gives false. Lookups
        /// in CustomPropertyDefinitions, such as Contains and Remove, rely on this.
        /// </summary>
        public override bool Equals(object obj)
        {
            CustomPropertyDefinition d = obj as CustomPropertyDefinition;
            if (d != null)
            {
                if (this.UniqueID == d.UniqueID)
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return _name.GetHashCode() ^
                _type.GetHashCode() ^
                _add_as_cfg_property.GetHashCode() ^
                _new.GetHashCode() ^
                _is_material.GetHashCode();
        }


        /// <summary>
        /// Merges an edited copy into this instance. Each differing scalar is copied; name, type
        /// and the two configuration flags also OR a flag into nChanges, while material and
        /// property-manager changes only raise notifications. nChanges is never cleared here, so
        /// the caller controls the starting flags.
        /// </summary>
        public void CopyValues(CustomPropertyDefinition copy, ref CustomPropertyChangeType nChanges)
        {
            if (_name != copy.Name)
            {
                _name = copy.Name;
                OnPropertyChanged("Name");
                nChanges |= CustomPropertyChangeType.ChangePropertyTitle;
            }
            if (_type != copy.Type)
            {
                _type = copy.Type;
                nChanges |= CustomPropertyChangeType.ChangePropertyType;
            }
            if (_add_as_cfg_property != copy.AddAsCfgProperty)
            {
                _add_as_cfg_property = copy.AddAsCfgProperty;
                nChanges |= CustomPropertyChangeType.ChangeAddCfgProperty;
            }
            if (_new_cfg_per_value != copy.NewCfgPerValue)
            {
                _new_cfg_per_value = copy.NewCfgPerValue;
                nChanges |= CustomPropertyChangeType.ChangeNewCfgPerValue;
            }
            if (_is_material != copy.IsMaterial)
            {
                _is_material = copy.IsMaterial;
                OnPropertyChanged("IsMaterial");
            }
            if (_show_in_prop_mgr != copy.ShowInPropMgr)
            {
                _show_in_prop_mgr = copy.ShowInPropMgr;
                OnPropertyChanged("ShowInPropMgr");
            }


            // The value lists are compared by live count first. For example, 3 live values here
            // against 2 in the copy sets RemovePropertyValue, and 2 against 3 sets
            // AddPropertyValue.
            if (_values != null)
            {
                if (copy.Values == null)
                {
                    nChanges |= CustomPropertyChangeType.RemovePropertyValue;
                }
                else if (ValuesCount > copy.ValuesCount)
                {
                    nChanges |= CustomPropertyChangeType.RemovePropertyValue;
                }
                else if (ValuesCount < copy.ValuesCount)
                {
                    nChanges |= CustomPropertyChangeType.AddPropertyValue;
                }
                else
                {
                    // in the same order:
                    bool same = false;
                    // With equal counts, each live value here must find an == match among the
                    // copy's live values. The first value without a match sets ChangePropertyValue
                    // and ends the scan.
                    foreach (CustomPropertyValue xv in _values)
                    {
                        if (!xv.Deleted)
                        {
                            same = false;
                            foreach (CustomPropertyValue cv in copy.Values)
                            {
                                if (!cv.Deleted  && xv == cv)
                                {
                                    same = true;
                                    break;
                                }
                            }
                            if (!same)
                            {
                                nChanges |= CustomPropertyChangeType.ChangePropertyValue;
                                break;
                            }
                        }
                    }
                }
            }
            else if (copy.Values != null)
            {
                nChanges |= CustomPropertyChangeType.AddPropertyValue;
            }


            // The list is rebuilt from scratch. Empty or deleted values in the copy are dropped,
            // and if none remain _values stays null. The copy's own value objects are added and
            // marked Dirty, so afterwards both definitions share them.
            _values = null;
            foreach (CustomPropertyValue v in copy.Values)
            {
                if (!string.IsNullOrEmpty(v.Value) && !v.Deleted)
                {
                    if (_values == null)
                    {
                        _values = new ObservableCollection<CustomPropertyValue>();
                    }
                    v.Dirty = true;
                    this._values.Add(v);
                }
            }

            // Values and DefaultValue are only announced when one of the three value flags is set,
            // and this includes flags the caller had already put in nChanges.
            if ((nChanges & CustomPropertyChangeType.AddPropertyValue)==CustomPropertyChangeType.AddPropertyValue 
                || (nChanges & CustomPropertyChangeType.RemovePropertyValue)==CustomPropertyChangeType.RemovePropertyValue 
                || (nChanges & CustomPropertyChangeType.ChangePropertyValue)==CustomPropertyChangeType.ChangePropertyValue)
            {
                this.OnPropertyChanged("Values");
                this.OnPropertyChanged("DefaultValue");
            }

            // Dirty is set even when nothing differed.
            this.Dirty = true;
        }

        /// <summary>
        /// Runs the same comparison as CopyValues, but the new list holds clones of the copy's
        /// values, so the copy keeps its own objects. Per-value state from the previous list is
        /// then carried over to the new entries.
        /// </summary>
        public void CopyValuesOnEdit(CustomPropertyDefinition copy, ref CustomPropertyChangeType nChanges)
        {
            if (_name != copy.Name)
            {
                _name = copy.Name;
                OnPropertyChanged("Name");
                nChanges |= CustomPropertyChangeType.ChangePropertyTitle;
            }
            if (_type != copy.Type)
            {
                _type = copy.Type;
                nChanges |= CustomPropertyChangeType.ChangePropertyType;
            }
            if (_add_as_cfg_property != copy.AddAsCfgProperty)
            {
                _add_as_cfg_property = copy.AddAsCfgProperty;
                nChanges |= CustomPropertyChangeType.ChangeAddCfgProperty;
            }
            if (_new_cfg_per_value != copy.NewCfgPerValue)
            {
                _new_cfg_per_value = copy.NewCfgPerValue;
                nChanges |= CustomPropertyChangeType.ChangeNewCfgPerValue;
            }
            if (_is_material != copy.IsMaterial)
            {
                _is_material = copy.IsMaterial;
                OnPropertyChanged("IsMaterial");
            }
            if (_show_in_prop_mgr != copy.ShowInPropMgr)
            {
                _show_in_prop_mgr = copy.ShowInPropMgr;
                OnPropertyChanged("ShowInPropMgr");
            }


            if (_values != null)
            {
                if (copy.Values == null)
                {
                    nChanges |= CustomPropertyChangeType.RemovePropertyValue;
                }
                else if (ValuesCount > copy.ValuesCount)
                {
                    nChanges |= CustomPropertyChangeType.RemovePropertyValue;
                }
                else if (ValuesCount < copy.ValuesCount)
                {
                    nChanges |= CustomPropertyChangeType.AddPropertyValue;
                }
                else
                {
                    // in the same order:
                    bool same = false;
                    foreach (CustomPropertyValue xv in _values)
                    {
                        if (!xv.Deleted)
                        {
                            same = false;
                            foreach (CustomPropertyValue cv in copy.Values)
                            {
                                if (!cv.Deleted && xv == cv)
                                {
                                    same = true;
                                    break;
                                }
                            }
                            if (!same)
                            {
                                nChanges |= CustomPropertyChangeType.ChangePropertyValue;
                                break;
                            }
                        }
                    }
                }
            }
            else if (copy.Values != null)
            {
                nChanges |= CustomPropertyChangeType.AddPropertyValue;
            }

            {
                // Snapshot of the current values, taken before _values is replaced, so their state
                // can be carried across.
                ObservableCollection<CustomPropertyValue> oldvalues = new ObservableCollection<CustomPropertyValue>();
                if (this._values != null)
                {
                    foreach (CustomPropertyValue v in this._values)
                    {
                        oldvalues.Add(v);
                    }
                }
                this._values = null;
                foreach (CustomPropertyValue v in copy.Values)
                {
                    if (!string.IsNullOrEmpty(v.Value) && !v.Deleted)
                    {
                        if (this._values == null)
                        {
                            this._values = new ObservableCollection<CustomPropertyValue>();
                        }
                        v.Dirty = true;
                        this._values.Add(v.Clone() as CustomPropertyValue);
                    }
                }
                // For each old value, the first new value with the same text or the same ValueID
                // takes over its Enabled flag, its Definition and its default state. For example,
                // if old value A has ID 2 and is disabled, a new value with ValueID 2 ends up
                // disabled even if its text differs. Old values with no match are dropped.
                foreach (CustomPropertyValue ov in oldvalues)
                {
                    if (this._values != null)
                    {
                        foreach (CustomPropertyValue v in this._values)
                        {
                            if (v.hasSameValue(ov) || v.ValueID == ov.ValueID)
                            {
                                v.Enabled = ov.Enabled;
                                v.Definition = ov.Definition;
                                v.resetDefault(ov.Default);
                                break;
                            }
                        }
                    }
                }

                if ((nChanges & CustomPropertyChangeType.AddPropertyValue) == CustomPropertyChangeType.AddPropertyValue
                    || (nChanges & CustomPropertyChangeType.RemovePropertyValue) == CustomPropertyChangeType.RemovePropertyValue
                    || (nChanges & CustomPropertyChangeType.ChangePropertyValue) == CustomPropertyChangeType.ChangePropertyValue)
                {
                    this.OnPropertyChanged("Values");
                    this.OnPropertyChanged("DefaultValue");
                }

                this.Dirty = true;
            }
        }

        /// <summary>
        /// Decides whether an edit needs a regeneration. Changes to the configuration flags, a
        /// newly added property or a type change return true, and an input-type property returns
        /// true whatever the flags. Otherwise, only a property that creates a configuration per
        /// value reacts to value, title, default, enable or assign changes. For example, a choice
        /// list without NewCfgPerValue whose flags hold only ChangePropertyValue returns false.
        /// </summary>
        public bool RegenRequired(CustomPropertyChangeType eType)
        {
            if ((eType & CustomPropertyChangeType.ChangeAddCfgProperty) == CustomPropertyChangeType.ChangeAddCfgProperty)
            {
                return true;
            }
            if ((eType & CustomPropertyChangeType.ChangeNewCfgPerValue) == CustomPropertyChangeType.ChangeNewCfgPerValue)
            {
                return true;
            }
            if ((eType & CustomPropertyChangeType.AddProperty) == CustomPropertyChangeType.AddProperty)
            {
                return true;
            }
            if ((eType & CustomPropertyChangeType.ChangePropertyType) == CustomPropertyChangeType.ChangePropertyType)
            {
                return true;
            }
            if (Type == CustomPropertyType.eInput)
            {
                return true;
            }


            if (NewCfgPerValue)
            {
                if ((eType & CustomPropertyChangeType.AddPropertyValue) == CustomPropertyChangeType.AddPropertyValue
                         || (eType & CustomPropertyChangeType.ChangePropertyValue) == CustomPropertyChangeType.ChangePropertyValue
                         || (eType & CustomPropertyChangeType.RemovePropertyValue) == CustomPropertyChangeType.RemovePropertyValue
                         || (eType & CustomPropertyChangeType.EnablePropertyValue) == CustomPropertyChangeType.EnablePropertyValue
                         || (eType & CustomPropertyChangeType.ChangePropertyTitle) == CustomPropertyChangeType.ChangePropertyTitle
                         || (eType & CustomPropertyChangeType.ChangeDefaultValue) == CustomPropertyChangeType.ChangeDefaultValue
                         || (eType & CustomPropertyChangeType.AssignProperty) == CustomPropertyChangeType.AssignProperty)
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Returns the first problem it finds. It checks the name first and then, for a choice list
        /// only, each live value.
        /// </summary>
        public ErrorEnums IsValid()
        {
            if (string.IsNullOrEmpty(_name))
            {
                return ErrorEnums.eErrorEmptyCustomPropertyName;
            }
            // Names that parse as integers from 0 through 10000 are refused. So "42" fails, while
            // "-1", "10001" or "4a" pass this check.
            int idummy = 0;
            if (int.TryParse(_name,out idummy))
            {
                if (idummy >= 0 && idummy <= 10000)
                {
                    return ErrorEnums.eErrorInvalidCustomPropertyName;
                }
            }
            // Only live values are counted. A choice list with no live values ends in
            // eErrorNoCustomPropertyValues, and the Values getter turns a null list into an empty
            // one here.
            if (_type == CustomPropertyType.eChoiceList)
            {
                int count = 0;
                foreach (CustomPropertyValue val in Values)
                {
                    if (!val.Deleted)
                    {
                        // always allow an empty value as the last row
                        if (string.IsNullOrEmpty(val.Value))
                        {
                            // A blank value is only allowed when Values has more than one entry
                            // and the blank one is its last entry; deleted entries count toward
                            // that length. A lone blank value fails.
                            if (Values.Count>1 && val == Values[Values.Count-1])
                            {
                                continue;
                            }
                            return ErrorEnums.eErrorBlankCustomPropertyValue;
                        }
                        // Material choice lists need a material name on every live, non-blank
                        // value.
                        if (_is_material == true && string.IsNullOrEmpty(val.MaterialName))
                        {
                            return ErrorEnums.eErrorNoMaterialCustomPropertyValue;
                        }

                        // validate value and suffix uniqueness
                        foreach (CustomPropertyValue ov in Values)
                        {
                            // Each live value is checked against every other live value. Text is
                            // compared case-insensitively, so "M6" and "m6" collide. Suffixes are
                            // compared the same way, but only when each value creates its own
                            // configuration.
                            if (!ov.Deleted && val != ov)
                            {
                                if (0 == string.Compare(val.Value, ov.Value, true))
                                {
                                    return ErrorEnums.eErrorDuplicateCustomPropertyValue;
                                }
                                // suffix test only applies when we are adding 
                                // a new configuration for each value
                                if (this._new_cfg_per_value
                                    && 0 == string.Compare(val.CfgSuffix, ov.CfgSuffix, true))
                                {
                                    return ErrorEnums.eErrorDuplicateCustomPropertySuffix;
                                }
                            }
                        }

                        count++;
                    }
                }

                // we need at the very least a choice list with one
                // value, otherwise, revert to the input property
                if (count == 0)
                {
                    return ErrorEnums.eErrorNoCustomPropertyValues;
                }
            }




            return ErrorEnums.eOk;
        }
        /// <summary>
        /// Deletion sets a flag instead of removing the entry. If the removed value was the
        /// default, the first live value becomes default and every other live value loses the flag,
        /// so exactly one live default remains whenever a live value is left.
        /// </summary>
        public void RemoveCustomPropertyValue(CustomPropertyValue whichOne)
        {
            whichOne.Deleted = true;

            if (whichOne.Default)
            {
                bool firstdone = false;
                foreach (CustomPropertyValue val in Values)
                {
                    if (!val.Deleted)
                    {
                        if (!firstdone)
                        {
                            val.Default = true;
                            firstdone = true;
                        }
                        else
                        {
                            val.Default = false;
                        }
                    }
                }
            }
            OnPropertyChanged("Values");
        }

        /// <summary>
        /// Creates a value bound to this definition and appends it. Unlike the internal overload,
        /// it raises no property change itself.
        /// </summary>
        public CustomPropertyValue AddCustomPropertyValue(string sValue, string sCfgSuffix, string sMaterialName, string sMaterialDB,
            int nValueID, int nIndex)
        {
            CustomPropertyValue cpv = new CustomPropertyValue(sValue, sCfgSuffix, sMaterialName, sMaterialDB, nValueID, nIndex, this);
            Values.Add(cpv);
            return cpv;
        }

        /// <summary>
        /// Appends an existing value object and raises a Values change, which also marks this
        /// definition Dirty.
        /// </summary>
        internal void AddCustomPropertyValue(CustomPropertyValue newValue)
        {
            Values.Add(newValue);
            this.OnPropertyChanged("Values");
        }
            

        /// <summary>
        /// Called when a value changes. It notifies the change handlers first and then may append a
        /// fresh blank row.
        /// </summary>
        public void OnPropertyValueChanged()
        {
            if (_changeHandlers != null)
            {
                _changeHandlers();
            }
            CheckAddBlankRow();
        }

        /// <summary>
        /// Keeps one blank entry at the end of a choice list while AddEmptyValue is on. An entry
        /// that is still incomplete already counts as the blank row, so nothing is added: no text,
        /// no suffix when each value creates a configuration, or no material name for a material
        /// property. Otherwise a new empty value is appended through the internal
        /// AddCustomPropertyValue, which raises a Values change.
        /// </summary>
        internal void CheckAddBlankRow()
        {
            if (_add_empty_value && _type == CustomPropertyType.eChoiceList)
            {
                // check existing
                foreach (CustomPropertyValue val in Values)
                {
                    if (string.IsNullOrEmpty(val.Value))
                    {
                        return;
                    }
                    if (_new_cfg_per_value && string.IsNullOrEmpty(val.CfgSuffix))
                    {
                        return;
                    }
                    if (_is_material && string.IsNullOrEmpty(val.MaterialName))
                    {
                        return;
                    }
                }
                AddCustomPropertyValue(new CustomPropertyValue(this));
            }
        }

        /// <summary>
        /// Turning this off removes every entry with empty text, walking backwards so a removal
        /// does not shift indices still to be visited. Turning it on may append a blank row. The
        /// flag is not serialized.
        /// </summary>
        public bool AddEmptyValue
        {
            get { return _add_empty_value; }
            set 
            {
                _add_empty_value = value;
                if (!_add_empty_value)
                {
                    for (int i = Values.Count-1; i >= 0; i--)
                    {
                        CustomPropertyValue val = Values[i];
                        if (string.IsNullOrEmpty(val.Value))
                        {
                            Values.Remove(val);
                        }
                    }
                }
                else
                {
                    CheckAddBlankRow();
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        // we use different labels for this enum in the UI, account for this
        public CustomPropertyType Type
        {
            get 
            { 
                return _type; 
            }
            // Setting a type discards the values, even when the type is unchanged. Unsaved values
            // are removed outright, while saved ones stay in the list flagged Deleted, so they
            // drop out of counts and validation. Switching to input also clears the material flag,
            // and switching to choice list may add a blank row.
            set 
            { 
                _type = value;
                // wipe the values if the type changes
                if (_values != null)
                {
                    for (int i = _values.Count - 1; i >= 0; i--)
                    {
                        CustomPropertyValue val = _values[i];
                        if (!val.Saved)
                        {
                            _values.Remove(val);
                        }
                        else
                        {
                            val.Deleted = true;
                        }
                    }
                }
                if (_type == CustomPropertyType.eInput)
                {
                    _is_material = false;
                    OnPropertyChanged("IsMaterial");
                }

                if (_type == CustomPropertyType.eChoiceList)
                {
                    CheckAddBlankRow();
                }
                OnPropertyChanged("Type");
                OnPropertyChanged("DefaultValue");
            }
        }

        /// <summary>
        /// The default is the first value that is live, enabled and flagged default; when there is
        /// none, the result is the empty string.
        /// </summary>
        public string DefaultValue
        {
            get 
            {
                if (_values == null || _values.Count==0)
                {
                    return "";
                }
                foreach (CustomPropertyValue val in _values)
                {
                    if (!val.Deleted && val.Enabled && val.Default)
                    {
                        return val.Value;
                    }
                }
                return "";
            }
            // There are three cases. With no values, a new enabled default value with ValueID 1
            // and index -1 is created, even for an empty string. With values present, an empty
            // string drops the whole list. Otherwise the first entry's text is overwritten and it
            // is flagged default, and the other entries' flags are left as they are.
            set
            {
                if (_values == null)
                {
                    _values = new ObservableCollection<CustomPropertyValue>();
                }
                if (_values.Count == 0)
                {
                    CustomPropertyValue cpv = new CustomPropertyValue(value, string.Empty, string.Empty, string.Empty, 1, -1, this);
                    cpv.Dirty = true;
                    cpv.Saved = false;
                    cpv.Enabled = true;
                    cpv.Default = true;
                    _values.Add(cpv);
                }
                else if (value == "")
                {
                    this._values = null;
                }
                else
                {
                    _values[0].Value = value;
                    _values[0].Default = true;
                }

                OnPropertyChanged("DefaultValue");
            }
        }


        /// <summary>
        /// Setting this also sets ShowInPropMgr to the same value.
        /// </summary>
        public bool AddAsCfgProperty
        {
            get { return _add_as_cfg_property; }
            set 
            {
                _add_as_cfg_property = value;
                _show_in_prop_mgr = value;
                OnPropertyChanged("ShowInPropMgr");
                OnPropertyChanged("AddAsCfgProperty"); 
            }
        }

        /// <summary>
        /// Once this is on, existing rows without a suffix count as incomplete, so CheckAddBlankRow
        /// treats them as the blank row and adds nothing.
        /// </summary>
        public bool NewCfgPerValue
        {
            get { return _new_cfg_per_value; }
            set
            {
                _new_cfg_per_value = value;
                OnPropertyChanged("NewCfgPerValue"); 
                CheckAddBlankRow();
            }
        }

        public bool ShowInPropMgr
        {
            get { return _show_in_prop_mgr; }
            set 
            {
                _show_in_prop_mgr = value;
                OnPropertyChanged("ShowInPropMgr"); 
            }
        }

        /// <summary>
        /// Clearing the flag wipes the material database and name on every value, deleted ones
        /// included. Setting the flag leaves the values untouched.
        /// </summary>
        public bool IsMaterial
        {
            get { return _is_material; }
            set 
            { 
                _is_material = value;
                if (!_is_material)
                {
                    if (_values != null)
                    {
                        foreach (CustomPropertyValue val in _values)
                        {
                            val.MaterialDB = "";
                            val.MaterialName = "";
                        }
                    }
                }
                OnPropertyChanged("IsMaterial"); 
            }
        }



        /// <summary>
        /// Counts live values only; a null list and an all-deleted list both give 0.
        /// </summary>
        public int ValuesCount
        {
            get
            {
                if (_values == null)
                {
                    return 0;
                }
                int count = 0;
                foreach (CustomPropertyValue val in _values)
                {
                    if (!val.Deleted)
                    {
                        count++;
                    }
                }
                return count;
            }
        }


        /// <summary>
        /// Saved, Deleted and Dirty are plain flags, so setting them raises no notification. Dirty
        /// is also set by OnPropertyChanged and by both CopyValues methods.
        /// </summary>
        public bool Saved
        {
            get { return _saved; }
            set 
            { 
                _saved = value; 
            }
        }

        public bool Deleted
        {
            get { return _deleted; }
            set 
            { 
                _deleted = value; 
            }
        }

        public bool Dirty
        {
            get { return _dirty; }
            set 
            { 
                _dirty = value; 
            }
        }
        public override string ToString()
        {
            return Name;
        }


        /// <summary>
        /// Never returns null, because the first access creates an empty collection. It includes
        /// deleted entries, so use ValuesCount for the live count.
        /// </summary>
        public ObservableCollection<CustomPropertyValue> Values
        {
            get 
            {
                if (_values == null)
                {
                    _values = new ObservableCollection<CustomPropertyValue>();
                }
                return _values; 
            }
        }

        /// <summary>
        /// Indexes the backing collection directly, deleted entries included, without the lazy
        /// creation that the Values getter does.
        /// </summary>
        public CustomPropertyValue GetValue(int nIdx)
        {
            return _values[nIdx];
        }

        /// <summary>
        /// Returns one more than the highest ValueID seen, deleted values included, and at least 1.
        /// For example, IDs 3 and 7 give 8, and no values give 1.
        /// </summary>
        public int GetNextPropertyValueID()
        {
            int nextid = 1;
            if (_values != null)
            {
                foreach (CustomPropertyValue val in _values)
                {
                    if (nextid <= val.ValueID)
                    {
                        nextid = val.ValueID + 1;
                    }
                }
            }
            return nextid;
        }

        public bool New
        {
            get { return _new; }
        }

        public Guid UniqueID
        {
            get { return _guid; }
        }

        /// <summary>
        /// The custom accessors keep the delegate in a non-serialized field, so subscriptions are
        /// not carried through serialization.
        /// </summary>
        public event CustomPropertyDefinitionChangeHandler OnCustomPropertyDefinitionChanged
        {
            add
            {
                _changeHandlers += value;
            }
            remove
            {
                _changeHandlers -= value;
            }
        }
        public bool HasChangeEvent()
        {
            return _changeHandlers != null;
        }

        // Redefine the event sink for our own needs
        protected virtual void OnPropertyChanged(String info)
        {
            // PropertyChanged subscribers are called first, then the parameterless handlers, and
            // then Dirty is set, so every notified change marks the definition dirty.
            if (_propertyChangeEvent != null)
            {
                _propertyChangeEvent(this, new PropertyChangedEventArgs(info));
            }
            if (_changeHandlers != null)
            {
                _changeHandlers();
            }
            this.Dirty = true;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChangeEvent += value;
            }
            remove
            {
                _propertyChangeEvent -= value;
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Makes a deep copy through the existing-definition constructor, so the clone keeps the
        /// UniqueID and Equals this instance. Every entry in Values, deleted ones too, is cloned
        /// and rebound to the clone. The internal add raises a change for each entry, so a clone
        /// that has any values ends up Dirty even though the constructor cleared the flag.
        /// </summary>
        public object Clone()
        {
            CustomPropertyDefinition cb = new CustomPropertyDefinition(
                Name, Type, AddAsCfgProperty, NewCfgPerValue, ShowInPropMgr, IsMaterial, this.UniqueID);
            if (_values != null)
            {
                foreach (CustomPropertyValue val in Values)
                {
                    CustomPropertyValue newval = (CustomPropertyValue)val.Clone();
                    newval.Definition = cb;
                    cb.AddCustomPropertyValue(newval);
                }
            }
            return cb;
        }

        #endregion


        #region IComparable<CustomPropertyDefinition> Members

        /// <summary>
        /// Orders by name, case-insensitively. When names tie, any difference in the flags, the
        /// live count, the default value or value membership gives -1, and only full agreement
        /// gives 0. Membership uses Contains on the other list, so it only checks this side's
        /// entries.
        /// </summary>
        public int CompareTo(CustomPropertyDefinition other)
        {
            int nCompare = 0;
            nCompare = string.Compare(Name, other.Name, true);
            if (nCompare != 0)
            {
                return nCompare;
            }
            if (Type != other.Type)
            {
                return -1;
            }
            if (AddAsCfgProperty != other.AddAsCfgProperty)
            {
                return -1;
            }
            if (NewCfgPerValue != other.NewCfgPerValue)
            {
                return -1;
            }
            if (ShowInPropMgr != other.ShowInPropMgr)
            {
                return -1;
            }
            if (IsMaterial != other.IsMaterial)
            {
                return -1;
            }
            if (ValuesCount != other.ValuesCount)
            {
                return -1;
            }
            if (DefaultValue != other.DefaultValue)
            {
                return -1;
            }
            if (Values != null)
            {
                foreach (CustomPropertyValue val in Values)
                {
                    if (!other.Values.Contains(val))
                    {
                        return -1;
                    }
                }
            }

            return 0;
        }
        #endregion
    }
}
