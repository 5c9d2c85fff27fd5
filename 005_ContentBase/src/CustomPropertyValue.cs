/*
 * CustomPropertyValue holds one value's fields and a back-reference to its definition. The four
 * text setters and Deleted assign without comparing. They then call iChanged, which marks the
 * definition dirty and raises PropertyChanged, so even assigning the same text counts as a change.
 * ValueID and Index are fixed at construction. Nothing here writes to the database; the
 * definition's Save reads these fields and drops values flagged Deleted.
 */
using System.ComponentModel;

namespace ContentBase
{
    /// <summary>
    /// One value of a list custom property: the text, the suffix its configurations get and the
    /// material it stands for. A change marks the definition for saving.
    /// </summary>
    public class CustomPropertyValue : INotifyPropertyChanged
    {
        string _value;
        string _cfg_suffix;
        string _material_name;
        string _material_db;
        /// <summary>
        /// ID 1 marks the value that the definition's DefaultValue prefers.
        /// </summary>
        int _value_id;
        /// <summary>
        /// Save writes no column from this field; it only keeps the position given at construction.
        /// </summary>
        int _index;
        bool _deleted;
        CustomPropertyDefinition _definition;

        public CustomPropertyValue(string sValue, string sCfgSuffix, string sMaterialName, string sMaterialDB, int nValueID, int nIndex, CustomPropertyDefinition definition)
        {
            _value = sValue;
            _cfg_suffix = sCfgSuffix;
            _material_name = sMaterialName;
            _material_db = sMaterialDB;
            _value_id = nValueID;
            _index = nIndex;
            _definition = definition;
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

        public bool Deleted
        {
            get { return _deleted; }
            // Setting Deleted only flags the value. It stays in the definition's list until Save
            // removes it.
            set { _deleted = value; iChanged("Deleted"); }
        }

        public CustomPropertyDefinition Definition
        {
            get { return _definition; }
        }

        public override string ToString()
        {
            return _value;
        }

        void iChanged(string sProperty)
        {
            // Without a definition, a change only raises PropertyChanged.
            if (_definition != null)
                _definition.IsDirty = true;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sProperty));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
