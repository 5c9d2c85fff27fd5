namespace sldtoolboxdata
{
    /// <summary>
    /// Typed view of one row of a type query; each property reads or writes the named column of the
    /// current record, so the query must select every column whose property is used.
    /// </summary>
    public class RsType : DbRecordset
    {
        /// <summary>
        /// Opens the query at once, so a failing query shows up here and not on first field access.
        /// </summary>
        public RsType(DbDatabase db, string sQuery, bool bReadonly)
            : base(db)
        {
            // When bReadonly is true, the setters below are not expected to be used on this
            // recordset.
            Open(sQuery, bReadonly);
        }

        /// <summary>
        /// Gets or sets the ID field.
        /// </summary>
        public string ID
        {
            get { return GetFieldValue("ID"); }
            set { SetFieldValue("ID", value); }                                   
        }

       /// <summary>
        /// Gets or sets the Enabled field.
        /// </summary>
        public bool Enabled
        {
            // Boolean columns go through GetFieldValueBool so the caller always gets a bool,
            // whatever storage form the database uses.
            get { return GetFieldValueBool("Enabled"); }
            set { SetFieldValue("Enabled",value); }                      
        }

       /// <summary>
        /// Gets or sets the Protected field.
        /// </summary>
        public bool Protected
        {
            get { return GetFieldValueBool("Protected"); }
            set { SetFieldValue("Protected",value); }                      
        }

        /// <summary>
        /// Gets or sets the Name field.
        /// </summary>
        public string Name
        {
            get { return GetFieldValue("Name"); }
            set { SetFieldValue("Name", value); }                                   
        }

        /// <summary>
        /// Gets or sets the Title field.
        /// </summary>
        public string Title
        {
            get { return GetFieldValue("Title"); }
            set { SetFieldValue("Title", value); }                                   
        }

        /// <summary>
        /// Gets or sets the Filename field.
        /// </summary>
        public string Filename
        {
            get { return GetFieldValue("Filename"); }
            set { SetFieldValue("Filename", value); }                                   
        }

        /// <summary>
        /// Gets or sets the PartUnits field.
        /// </summary>
        public string PartUnits
        {
            get { return GetFieldValue("PartUnits"); }
            set { SetFieldValue("PartUnits", value); }                                   
        }

        /// <summary>
        /// Gets or sets the ConfigurationTable field.
        /// </summary>
        public string ConfigurationTable
        {
            get { return GetFieldValue("ConfigurationTable"); }
            set { SetFieldValue("ConfigurationTable", value); }                                   
        }

        /// <summary>
        /// Gets or sets the DataTable field.
        /// </summary>
        public string DataTable
        {
            get { return GetFieldValue("DataTable"); }
            set { SetFieldValue("DataTable", value); }                                   
        }

        /// <summary>
        /// Gets or sets the PartNumberID field.
        /// </summary>
        public string PartNumberID
        {
            get { return GetFieldValue("PartNumberID"); }
            set { SetFieldValue("PartNumberID", value); }                                   
        }

        /// <summary>
        /// Gets or sets the OrderID field.
        /// </summary>
        public int OrderID
        {
            // Integer columns go through GetFieldValueInt; the type of the value it returns for an
            // empty field is not set here.
            get { return GetFieldValueInt("OrderID"); }
            set { SetFieldValue("OrderID", value); }                                   
        }
        
        /// <summary>
        /// Gets or sets the StackComponent field.
        /// </summary>
        public bool StackComponent
        {
            get { return GetFieldValueBool("StackComponent"); }
            set { SetFieldValue("StackComponent", value); }
        }


        /// <summary>
        /// Gets or sets the SWConst_Enum_Value field.
        /// </summary>
        public int SWConst_Enum_Value
        {
            // Stored as a plain int; this class gives the value no meaning and does not check it.
            get { return GetFieldValueInt("SWConst_Enum_Value"); }
            set { SetFieldValue ("SWConst_Enum_Value",value); }                   
        }

        /// <summary>
        /// Gets or sets the HoleDescriptionFormat field.
        /// </summary>
        public string HoleDescriptionFormat
        {
            get { return GetFieldValue("HoleDescriptionFormat"); }
            set { SetFieldValue("HoleDescriptionFormat", value); }                                   
        }


        /// <summary>
        /// Gets or sets the ValidHoleTypes field.
        /// </summary>
        public int ValidHoleTypes
        {
            // Kept as a raw int; any combining or masking of hole types is left to the caller.
            get { return GetFieldValueInt("ValidHoleTypes"); }
            set { SetFieldValue ("ValidHoleTypes",value); }   
        }

        /// <summary>
        /// Gets or sets the HasHoles field.
        /// </summary>
        public bool HasHoles
        {
            get { return GetFieldValueBool("HasHoles"); }
            set { SetFieldValue("HasHoles",value); }
        }
        

        /// <summary>
        /// Read and written like Filename, under its own column.
        /// </summary>
        public string AltFilename
        {
            get { return GetFieldValue("AltFilename"); }
            set { SetFieldValue("AltFilename", value); }
        }


        /// <summary>
        /// Read-only: there is no setter, so this column is never written through this class.
        /// </summary>
        public int key
        {
            // The column name is lower case "key" and must match the schema as written.
            get { return GetFieldValueInt("key"); }
        }

    }
}
