/*
 * Holds one row of the partnumbers table: one constructor copies fields from a DbRecordset row,
 * the other starts a new, unsaved part from a Fastener. Save writes the fields back through a
 * read/write DbRecordset, inserting when the item was never saved and otherwise updating the row
 * that matches _key. Grid values are stored across two columns and joined into one string in
 * memory. Only IsSelected raises PropertyChanged, and only when its value actually changes.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace ContentBase
{
    public class PartNumberItem : INotifyPropertyChanged
    {
        private string _partnumberid;
        private string _partnumber;
        private string _partdescription;
        private string _categoryid;
        private string _typeid;
        private string _subtypeid;
        private int _key;
        private string _gridvalues;
        private bool _dirty;
        private bool _saved;
        private bool _is_selected;
        private string _configurationname;

        /// <summary>
        /// Reads the recordset's current row. GetFieldValue returns "" and GetFieldValueInt returns
        /// 0 when a field can't be read, so a missing column gives empty values rather than an
        /// exception. The item starts saved and clean.
        /// </summary>
        public PartNumberItem(DbRecordset rs)
        {
            _partnumberid = rs.GetFieldValue("partnumberid");
            _configurationname = rs.GetFieldValue("Configuration name");
            _partnumber = rs.GetFieldValue("part number");
            _partdescription = rs.GetFieldValue("part description");
            _categoryid = rs.GetFieldValue("category table");
            _typeid = rs.GetFieldValue("type table");
            _subtypeid = rs.GetFieldValue("subtype table");
            // The two grid columns are concatenated, which reverses the 255-character split made
            // in Save.
            _gridvalues = rs.GetFieldValue("Grid Values1");
            _gridvalues += rs.GetFieldValue("Grid Values2");
            _key = rs.GetFieldValueInt("key");
            _dirty = false;
            _saved = true;
            _is_selected = false;
        }

        /// <summary>
        /// Part number, description, configuration name and grid values stay null here. _saved
        /// false makes Save insert a new row instead of updating one.
        /// </summary>
        public PartNumberItem(Fastener theFastener)
        {
            _partnumberid = theFastener.PartNumberID;
            _categoryid = theFastener.Standard.CategoryID;
            _typeid = theFastener.Category.TypeID;
            _subtypeid = theFastener.Subcategory.ID;
            _dirty = true;
            _saved = false;
            _is_selected = false;
        }

        public string ConfigurationName
        {
            get
            {
                return _configurationname;
            }
            set
            {
                _configurationname = value;
            }
        }

        public string GridValues
        {
            get
            {
                return _gridvalues;
            }
            set
            {
                _gridvalues = value;
            }
        }
        public int Key
        {
            get
            {
                return _key;
            }
        }

        public string PartNumber
        {
            get
            {
                return _partnumber;
            }
            // Only this setter and the PartDescription setter set _dirty. The ConfigurationName
            // and GridValues setters leave it unchanged.
            set
            {
                _partnumber = value;
                _dirty = true;
            }
        }
        public string PartDescription
        {
            get
            {
                return _partdescription;
            }
            set
            {
                _partdescription = value;
                _dirty = true;
            }
        }

        /// <summary>
        /// Extracts the comment content from the grid, which is encoded in a little packed string
        /// after the input ID 998
        /// </summary>
        public string Comment
        {
            get
            {
                // For example, "998=abc" followed by U+001E gives pos just past "998=", and the
                // text up to the separator is "abc".
                int pos = _gridvalues.IndexOf("998=");
                if (pos!=-1)
                {
                    pos+=4;
                    int lastpos = _gridvalues.IndexOf( '\u001e', pos );
                    return _gridvalues.Substring(pos, lastpos - pos);
                }
                return "";
            }
        }

        /// <summary>
        /// Save a new part to database
        /// </summary>
        /// <param name="theFastener"></param>
        /// <returns></returns>
        public bool Save(Fastener theFastener)
        {
            try
            {
                DbRecordset rs = new DbRecordset(theFastener.Database);
                // The insert path opens the whole table only so the command builder has a schema.
                // AddNew then appends a row and makes it the current row.
                if (_saved==false)  // assume new record
                {
                    rs.Open("Select * from partnumbers", false);
                    rs.AddNew();
                }
                else        // assume update
                {
                    // Filtering by key leaves the matching record as row 0, which is the
                    // recordset's current row, so the SetFieldValue calls below edit it.
                    rs.Open("Select * from partnumbers where [key]=" + _key.ToString(), false );
                    rs.Edit();
                }
                rs.SetFieldValue("PartNumberID", _partnumberid);
                rs.SetFieldValue("Category Table", _categoryid);
                rs.SetFieldValue("Type Table", _typeid);
                rs.SetFieldValue("SubType Table", _subtypeid);
                rs.SetFieldValue("part number", _partnumber);
                rs.SetFieldValue("part description", _partdescription);
                rs.SetFieldValue("configuration name", _configurationname);
                // split grid values over two fields if necessary
                if (_gridvalues.Length > 255)
                {
                    rs.SetFieldValue("Grid Values1", _gridvalues.Substring(0, 255));
                    rs.SetFieldValue("Grid Values2", _gridvalues.Substring(255));
                }
                else
                {
                    rs.SetFieldValue("Grid Values1", _gridvalues);
                    rs.SetFieldValue("Grid Values2", "");
                }
                _saved = true;
                _dirty = false;
                rs.Update();
                // After an insert, the recordset's RowUpdated handler has already written the new
                // identity into the "key" column, so reading it here gives the item its database
                // key for later updates.
                _key = rs.GetFieldValueInt("key");
            }
            catch (Exception)
            {
                // Any exception, including one from a null grid value or a failed open, is
                // reported only as false.
                return false;
            }
            return true;
        }

        public string PartNumberID
        {
            get
            {
                return _partnumberid;
            }
        }

        public bool IsDirty
        {
            get
            {
                return _dirty;
            }
        }

        public bool IsSelected
        {
            get
            {
                return _is_selected;
            }
            set
            {
                // Skipping unchanged values avoids raising PropertyChanged for no change.
                if (_is_selected != value)
                {
                    _is_selected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        // Property changing notification...
        protected virtual void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
