namespace sldtoolboxdata
{
    /// <summary>
    /// Typed view of rows from a types query, with the same open-on-construct rule as RsType.
    /// </summary>
    public class RsTypes : DbRecordset
    {
        /// <summary>
        /// bReadonly goes straight to Open; the setters below assume a writable recordset.
        /// </summary>
        public RsTypes(DbDatabase db, string sQuery, bool bReadonly) : base(db)
        {
            Open(sQuery, bReadonly);
        }

        /// <summary>
        /// Gets or sets the Category ID field.
        /// </summary>
        public string CategoryID
        {
            // Kept as a string, so callers compare category IDs as text, not as numbers.
            get
            {
                return GetFieldValue("CategoryID");
            }
            set
            {
                SetFieldValue("CategoryID", value);
            }
        }

        /// <summary>
        /// Enabled and Protected use the same column names as in RsType, so one filter can apply to
        /// both tables.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return GetFieldValueBool("Enabled");
            }
            set
            {
                SetFieldValue("Enabled", value);
            }
        }


        public bool Protected
        {
            get
            {
                return GetFieldValueBool("Protected");
            }
            set
            {
                SetFieldValue("Protected", value);
            }
        }


        /// <summary>
        /// Gets or sets the Name field.
        /// </summary>
        public string Name
        {
            get
            {
                return GetFieldValue("Name");
            }
            set
            {
                SetFieldValue("Name", value);
            }
        }


        /// <summary>
        /// Gets or sets the ID field.
        /// </summary>
        public string ID
        {
            get
            {
                return GetFieldValue("ID");
            }
            set
            {
                SetFieldValue("ID", value);
            }
        }
        
        /// <summary>
        /// Gets or sets the IsToolbox field.
        /// </summary>
        public bool IsToolbox
        {
            // The result is always a bool from GetFieldValueBool, so callers need no null check.
            get
            {
                return GetFieldValueBool("IsToolbox");
            }
            set
            {
                SetFieldValue("IsToolbox", value);
            }
        }


        /// <summary>
        /// Gets or sets the HasHoles field.
        /// </summary>
        public bool HasHoles
        {
            get
            {
                return GetFieldValueBool("HasHoles");
            }
            set
            {
                SetFieldValue("HasHoles", value);
            }
        }


        /// <summary>
        /// Gets or sets the OrderID field.
        /// </summary>
        public int OrderID
        {
            // Read as an int; callers that sort types rely on this column.
            get
            {
                return GetFieldValueInt("OrderID");
            }
            set
            {
                SetFieldValue("OrderID", value);
            }
        }

        /// <summary>
        /// Gets or sets the HasStackComponents field.
        /// </summary>
        public bool HasStackComponents
        {
            // Plural column name, unlike StackComponent on a single type row.
            get
            {
                return GetFieldValueBool("HasStackComponents");
            }
            set
            {
                SetFieldValue("HasStackComponents", value);
            }
        }

    }
}
