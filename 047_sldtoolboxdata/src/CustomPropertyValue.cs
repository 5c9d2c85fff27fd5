/*
 * Holds one value row of a custom property definition and tracks its edit state. Setting Value,
 * CfgSuffix, MaterialName, MaterialDB, Enabled or Default goes through iChanged, which marks the
 * row dirty, raises PropertyChanged and tells the owning definition. Dirty, Deleted, Saved,
 * resetDefault and PopupOpen change state without marking the row dirty or telling the definition.
 * Rows read from storage start saved and clean, while the blank row starts unsaved and dirty.
 */
using System;
using System.ComponentModel;

namespace sldtoolboxdata
{
    /// <summary>
    /// One value of a custom property definition: the text, the configuration-name suffix used
    /// when each value makes its own configuration, and the material it stands for.
    /// </summary>
    [Serializable]
    public class CustomPropertyValue : INotifyPropertyChanged, ICloneable
    {
        private string _value;
        private string _cfg_suffix;
        private string _material_name;
        private string _material_db;
        private int _value_id;
        private int _index;
        private bool _enabled;
        private bool _default;
        /// <summary>
        /// The NonSerialized flags come back false after deserialization, so such a row reads as
        /// clean, not deleted and not saved.
        /// </summary>
        [NonSerialized]
        private bool _dirty;
        [NonSerialized]
        private bool _deleted;
        [NonSerialized]
        private bool _saved;
        /// <summary>
        /// Serialized along with the row, and Clone shares this same definition object with the
        /// copy.
        /// </summary>
        private CustomPropertyDefinition _definition;
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChangeEvent;
        [NonSerialized]
        private SwMaterialsCollection _materials;
        [NonSerialized]
        private bool _popup_open;

        /// <summary>
        /// A value read from storage: enabled and saved.
        /// </summary>
        public CustomPropertyValue(string sValue, string sCfgSuffix, string sMaterialName, string sMaterialDB,
            int nValueID, int nIndex, CustomPropertyDefinition definition)
        {
            _value = sValue;
            _cfg_suffix = sCfgSuffix;
            _material_name = sMaterialName;
            _material_db = sMaterialDB;
            _value_id = nValueID;
            _index = nIndex;
            _definition = definition;
            _enabled = true;
            _saved = true;
        }

        /// <summary>
        /// The blank row offered for typing a new value.
        /// </summary>
        public CustomPropertyValue(CustomPropertyDefinition definition)
            : this(string.Empty, string.Empty, string.Empty, string.Empty, definition.GetNextPropertyValueID(), -1, definition)
        {
            // The chained constructor set _saved to true, and these lines mark the blank row as
            // new and changed, with index -1 and an ID taken from the definition.
            _saved = false;
            _dirty = true;
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; iChanged("Value"); }
        }

        public string CfgSuffix
        {
            get { return _cfg_suffix; }
            set { _cfg_suffix = value; iChanged("CfgSuffix"); }
        }

        public string MaterialName
        {
            get { return _material_name; }
            set { _material_name = value; iChanged("MaterialName"); }
        }

        public string MaterialDB
        {
            get { return _material_db; }
            set { _material_db = value; iChanged("MaterialDB"); }
        }

        public int ValueID
        {
            get { return _value_id; }
        }

        public int Index
        {
            get { return _index; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; iChanged("Enabled"); }
        }

        public bool Default
        {
            get { return _default; }
            set { _default = value; iChanged("Default"); }
        }

        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        /// <summary>
        /// The materials offered for this value, read when first asked for.
        /// </summary>
        public SwMaterialsCollection Materials
        {
            get { return _materials; }
            set { _materials = value; }
        }

        /// <summary>
        /// Whether the material list of this value is shown; changes no data.
        /// </summary>
        public bool PopupOpen
        {
            get { return _popup_open; }
            set
            {
                _popup_open = value;
                if (_propertyChangeEvent != null)
                {
                    _propertyChangeEvent(this, new PropertyChangedEventArgs("PopupOpen"));
                }
            }
        }

        public bool Saved
        {
            get { return _saved; }
            set { _saved = value; }
        }

        public CustomPropertyDefinition Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        public bool hasSameValue(CustomPropertyValue other)
        {
            // Compares the text only, with ordinal, case-sensitive string equality. Suffix,
            // material and IDs are ignored, and a null other gives false.
            return other != null && _value == other._value;
        }

        /// <summary>
        /// Sets the default flag without raising a change.
        /// </summary>
        public void resetDefault(bool bDefault)
        {
            // Unlike the Default setter, this leaves Dirty as it was.
            _default = bDefault;
        }

        public override string ToString()
        {
            return _value;
        }

        public object Clone()
        {
            // MemberwiseClone copies fields shallowly. The copy shares the definition and the
            // Materials collection and keeps every flag, including Dirty and Saved.
            CustomPropertyValue copy = (CustomPropertyValue)MemberwiseClone();
            // Clearing the handler keeps listeners bound to the original from being called when
            // the copy changes.
            copy._propertyChangeEvent = null;
            return copy;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChangeEvent += value; }
            remove { _propertyChangeEvent -= value; }
        }

        private void iChanged(string sName)
        {
            // Dirty is set before the event is raised, so a handler already sees the row as dirty.
            // Then the definition is told, if one is attached.
            _dirty = true;
            if (_propertyChangeEvent != null)
            {
                _propertyChangeEvent(this, new PropertyChangedEventArgs(sName));
            }
            if (_definition != null)
            {
                _definition.OnPropertyValueChanged();
            }
        }
    }
}
