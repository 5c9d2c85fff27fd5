/*
 * CustomPropertyDefinition keeps one custom property's settings and its value list in memory,
 * together with the flags _saved, _dirty and _deleted. Each setter that really changes a setting
 * calls iChanged. iChanged sets _dirty, raises PropertyChanged and reports a change kind to the
 * manager. A CustomPropertyValue edit sets IsDirty directly. Save is the only method here that
 * writes to the database. When the definition is clean it does nothing. Otherwise it inserts or
 * edits the property row, deletes every value row under the last saved name, and inserts the
 * values still kept under the current name.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ContentBase
{
    /// <summary>
    /// A custom property (row of SW_CustomProperty) and its values (rows of
    /// SW_CustomPropertyValues, matched by property name). Changes reach the manager as change
    /// flags; Save writes the row and rewrites the values.
    /// </summary>
    public class CustomPropertyDefinition : INotifyPropertyChanged
    {
        string _name;
        /// <summary>
        /// This is the name the value rows were last written under, and Save deletes rows by it. It
        /// stays null for a property built with the manager constructor, so Save then falls back to
        /// _name.
        /// </summary>
        string _saved_name;
        CustomPropertyType _type;
        bool _add_as_cfg_property;
        bool _new_cfg_per_value;
        bool _is_material;
        /// <summary>
        /// Save looks the row up by this key. After a successful update, Save replaces it with the
        /// record's own Index.
        /// </summary>
        int _index;
        /// <summary>
        /// False makes Save insert a new row without searching for an existing one.
        /// </summary>
        bool _saved;
        bool _deleted;
        bool _dirty;
        List<CustomPropertyValue> _values = new List<CustomPropertyValue>();
        CustomPropertyManager _manager;

        /// <summary>
        /// A new property, not yet in the database, under the manager's next index.
        /// </summary>
        public CustomPropertyDefinition(CustomPropertyManager mgr)
        {
            // A new property starts dirty, so its first Save writes it. It begins with an empty
            // name, type eInput, and the index the manager hands out now.
            _manager = mgr;
            _name = string.Empty;
            _type = CustomPropertyType.eInput;
            _index = mgr.GetNextPropertyIndexValue();
            _dirty = true;
        }

        /// <summary>
        /// A loaded property is saved and clean, so Save does nothing until a setter or a value
        /// edit sets _dirty.
        /// </summary>
        public CustomPropertyDefinition(string sName, CustomPropertyType eType, bool bAddAsCfgProperty, bool bNewCfgPerValue, bool bIsMaterial, int nIndex, CustomPropertyManager mgr)
        {
            _name = _saved_name = sName;
            _type = eType;
            _add_as_cfg_property = bAddAsCfgProperty;
            _new_cfg_per_value = bNewCfgPerValue;
            _is_material = bIsMaterial;
            _index = nIndex;
            _manager = mgr;
            _saved = true;
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // The equality guard means that reassigning the same name neither marks the
                // property dirty nor notifies anyone.
                if (_name != value)
                {
                    _name = value;
                    iChanged("Name", CustomPropertyChangeType.ChangePropertyTitle);
                }
            }
        }

        public CustomPropertyType Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    iChanged("Type", CustomPropertyChangeType.ChangePropertyType);
                }
            }
        }

        public bool AddAsCfgProperty
        {
            get { return _add_as_cfg_property; }
            set
            {
                if (_add_as_cfg_property != value)
                {
                    _add_as_cfg_property = value;
                    iChanged("AddAsCfgProperty", CustomPropertyChangeType.ChangeAddCfgProperty);
                }
            }
        }

        public bool NewCfgPerValue
        {
            get { return _new_cfg_per_value; }
            set
            {
                if (_new_cfg_per_value != value)
                {
                    _new_cfg_per_value = value;
                    iChanged("NewCfgPerValue", CustomPropertyChangeType.ChangeNewCfgPerValue);
                }
            }
        }

        public bool IsMaterial
        {
            get { return _is_material; }
            set
            {
                if (_is_material != value)
                {
                    _is_material = value;
                    // IsMaterial reports ChangePropertyType, the same kind Type reports.
                    iChanged("IsMaterial", CustomPropertyChangeType.ChangePropertyType);
                }
            }
        }

        /// <summary>
        /// The index is read-only from outside; only Save changes it.
        /// </summary>
        public int Index
        {
            get { return _index; }
        }

        public bool Saved
        {
            get { return _saved; }
            set { _saved = value; }
        }

        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        public bool IsDirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        /// <summary>
        /// This returns the live list. Neither this list nor AddCustomPropertyValue sets _dirty;
        /// only the setters here or a value's own setters do.
        /// </summary>
        public List<CustomPropertyValue> Values
        {
            get { return _values; }
        }

        public int ValuesCount
        {
            get { return _values.Count; }
        }

        /// <summary>
        /// GetValue throws ArgumentOutOfRangeException outside 0 to ValuesCount - 1. The count
        /// includes values flagged Deleted until Save removes them.
        /// </summary>
        public CustomPropertyValue GetValue(int nIndex)
        {
            return _values[nIndex];
        }

        /// <summary>
        /// The value with id 1, the default when nothing else is chosen; else the first value.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                // Example: with value IDs 3, 1 (deleted) and 2, the first search fails and the
                // second finds ID 3. An empty list, or one where every value is deleted, yields
                // string.Empty.
                CustomPropertyValue found = _values.Find(v => v.ValueID == 1 && !v.Deleted) ?? _values.Find(v => !v.Deleted);
                return found == null ? string.Empty : found.Value;
            }
        }

        public void AddCustomPropertyValue(string sValue, string sCfgSuffix, string sMaterialName, string sMaterialDB, int nValueID, int nIndex)
        {
            _values.Add(new CustomPropertyValue(sValue, sCfgSuffix, sMaterialName, sMaterialDB, nValueID, nIndex, this));
        }

        /// <summary>
        /// Writes the property row, then replaces the value rows stored under its saved name.
        /// </summary>
        public bool Save()
        {
            // A clean definition returns true without touching the database.
            if (!_dirty)
                return true;
            DbDatabase db = _manager.Database;
            using (RsCustomPropertyDefinition rs = new RsCustomPropertyDefinition(db))
            {
                // The row is inserted if it was never saved or if no row with this index is found
                // any more; otherwise the existing row is edited.
                if (!_saved || !rs.Find("Index", _index.ToString()))
                    rs.AddNew();
                else
                    rs.Edit();
                rs.Name = _name;
                rs.Type = _type;
                rs.AddAsCfgProperty = _add_as_cfg_property;
                rs.NewCfgPerValue = _new_cfg_per_value;
                rs.IsMaterial = _is_material;
                // Failing here returns before any value row is touched, with _dirty still true, so
                // a later Save retries the whole write.
                if (!rs.Update())
                    return false;
                // Reading the index back picks up the key the record holds, for example after
                // AddNew.
                _index = rs.Index;
            }
            string sError = "";
            // Rows are deleted by the old name. For instance, after a rename from A to B, the rows
            // under A are deleted and the values are inserted again under B.
            db.ExecuteSQL("delete from [sw_custompropertyvalues] where [name] = ?", ref sError, _saved_name ?? _name);
            // Deleted values leave the in-memory list before any insert, so they are gone even if
            // a later insert fails.
            _values.RemoveAll(v => v.Deleted);
            foreach (CustomPropertyValue value in _values)
            {
                using (RsCustomPropertyValue rs = new RsCustomPropertyValue(db))
                {
                    rs.AddNew();
                    rs.Name = _name;
                    rs.Value = value.Value;
                    rs.CfgSuffix = value.CfgSuffix;
                    rs.MaterialName = value.MaterialName;
                    rs.MaterialDB = value.MaterialDB;
                    rs.ValueId = value.ValueID;
                    // A failure here returns false after the old rows are deleted and the earlier
                    // values inserted. The flags and _saved_name stay unchanged.
                    if (!rs.Update())
                        return false;
                }
            }
            // Only when every write succeeds does Save record the saved state, take the current
            // name for the next delete, and clear dirty.
            _saved = true;
            _saved_name = _name;
            _dirty = false;
            return true;
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// _dirty is set before listeners and the manager are told, so their handlers already see
        /// IsDirty as true.
        /// </summary>
        void iChanged(string sProperty, CustomPropertyChangeType eChange)
        {
            _dirty = true;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sProperty));
            if (_manager != null)
                _manager.PropertyChanged(this, eChange);
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
