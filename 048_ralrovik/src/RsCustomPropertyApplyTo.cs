using System;
using System.Collections.Generic;
using System.Linq;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Maps db fields just like the database table SW_CustomPropertyApplyTo. Specifies
    /// which custom properties should be applied to which toolbox components.
    /// </summary>
    public class RsCustomPropertyApplyTo : DbRecordset
    {
        /// <summary>
        /// Constructor for the recordset class
        /// </summary>
        /// <param name="db">This recordset's database</param>
        /// <param name="bReadonly">flag for opening the recordset in read-only mode</param>
        public RsCustomPropertyApplyTo(DbDatabase db, bool bReadonly) : base(db) 
        {
            // Only Checked and CustomValues rows are loaded, so SoftChecked rows never appear in
            // this recordset. Index is the identity column written back after inserts.
            Open("select * from SW_CustomPropertyApplyTo where ApplyToMode='Checked' OR ApplyToMode='CustomValues'", bReadonly);
            IdentityFieldName = "Index";
        }
        /// <summary>
        /// Constructor for the recordset class
        /// </summary>
        /// <param name="db">This recordset's database</param>
        public RsCustomPropertyApplyTo(DbDatabase db) : base(db) 
        {
            // This constructor opens nothing; the caller must call Open before reading or writing
            // fields.
            IdentityFieldName = "Index";
        }
        /// <summary>
        /// How this Apply to info will be applied
        /// </summary>
        public CustomPropertyApplyToMode ApplyToMode
        {
            get
            {
                // Empty or unrecognised text reads as eChecked.
                CustomPropertyApplyToMode mode = CustomPropertyApplyToMode.eChecked;
                switch (GetFieldValue("ApplyToMode"))
                {
                    case "Checked":
                        mode = CustomPropertyApplyToMode.eChecked;
                        break;
                    case "SoftChecked":
                        mode = CustomPropertyApplyToMode.eSoftChecked;
                        break;
                    case "CustomValues":
                        mode = CustomPropertyApplyToMode.eCustomValues;
                        break;
                }
                return mode;
            }
            set
            {
                // An enum value without a case is stored as Checked.
                string sValue = "Checked";
                switch(value)
                {
                    case CustomPropertyApplyToMode.eChecked:
                        sValue = "Checked";
                        break;
                    case CustomPropertyApplyToMode.eSoftChecked:
                        sValue = "SoftChecked";
                        break;
                    case CustomPropertyApplyToMode.eCustomValues:
                        sValue = "CustomValues";
                        break;
                }
                SetFieldValue("ApplyToMode", sValue);
            }
        }
        /// <summary>
        /// Name of the custom property
        /// </summary>
        public string Name
        {
            get { return GetFieldValue("Name"); }
            set { SetFieldValue("Name", value); }
        }
        /// <summary>
        /// Standard of a toolbox part
        /// </summary>
        public string Standard
        {
            // Standard, Category, Subcategory and Fastener are stored in the CatalogID, ChapterID,
            // PageID and DocumentID columns.
            get { return GetFieldValue("CatalogID"); }
            set { SetFieldValue("CatalogID", value); }
        }
        /// <summary>
        /// Category of a toolbox part
        /// </summary>
        public string Category
        {
            get { return GetFieldValue("ChapterID"); }
            set { SetFieldValue("ChapterID", value); }
        }
        /// <summary>
        /// Subcategory of a toolbox part
        /// </summary>
        public string Subcategory
        {
            get { return GetFieldValue("PageID"); }
            set { SetFieldValue("PageID", value); }
        }
        /// <summary>
        /// Fastener of a Toolbox component
        /// </summary>
        public string Fastener
        {
            get { return GetFieldValue("DocumentID"); }
            set { SetFieldValue("DocumentID", value); }
        }
        /// <summary>
        /// Index of ToolboxComponentRecordNumber in the table
        /// SW_ApplyToValues to apply this property to
        /// </summary>
        public int Index
        {
            // There is no setter because the database assigns Index, and RowUpdated copies it back
            // after an insert.
            get { return GetFieldValueInt("Index"); }
        }
        /// <summary>
        /// Represents values of ToolboxComponentRecordNumber in table
        /// SW_ApplyToValues
        /// </summary>
        public string Values
        {
            // Stored as one comma-separated text in column Values1, for example 3,7,12.
            get { return GetFieldValue("Values1"); }
            set { SetFieldValue("Values1", value); }
        }
    }

    /// <summary>
    /// Maps the recordset class into an object that is OLE-free 
    /// (for interop environments)
    /// </summary>
    public class CustPropApplyTo : IComparable<CustPropApplyTo>
    {
        /// <summary>
        /// How this Apply to info will be applied
        /// </summary>
        public CustomPropertyApplyToMode ApplyToMode;
        /// <summary>
        /// Name of the custom property
        /// </summary>
        public string Name;
        /// <summary>
        /// Standard of a toolbox part
        /// </summary>
        public string Standard;
        /// <summary>
        /// Category of a toolbox part
        /// </summary>
        public string Category;
        /// <summary>
        /// Subcategory of a toolbox part
        /// </summary>
        public string Subcategory;
        /// <summary>
        /// Fastener of a Toolbox component
        /// </summary>
        public string Fastener;
        /// <summary>
        /// Index of ToolboxComponentRecordNumber in the table
        /// SW_ApplyToValues that hold the values that are to 
        /// have the custom property applied to them.
        /// </summary>
        public int Index;
        /// <summary>
        /// Represents values of ToolboxComponentRecordNumber in table
        /// SW_ApplyToValues.  If this is null then the custom property
        /// should apply to all values.
        /// </summary>
        public List<int> Values;

        /// <summary>
        /// Constructor - initializes the fields
        /// </summary>
        /// <param name="rs">recordset to initialize from</param>
        public CustPropApplyTo(RsCustomPropertyApplyTo rs)
        {
            ApplyToMode = rs.ApplyToMode;
            Name = rs.Name;
            Standard = rs.Standard;
            Category = rs.Category;
            Subcategory = rs.Subcategory;
            Fastener = rs.Fastener;
            Index = rs.Index;
            // Values stays null unless at least one entry parses, and null means the property
            // applies to all values. For " 3, x,12" Values becomes [3, 12]; for "x" or an empty
            // field it stays null.
            if (!String.IsNullOrEmpty(rs.Values))
            {
                string[] values = rs.Values.Split(',');
                foreach (string val in values)
                {
                    int nVal = 0;
                    if (Int32.TryParse(val, out nVal))
                    {
                        if (Values == null)
                            Values = new List<int>();
                        Values.Add(nVal);
                    }
                }
            }

        }
        /// <summary>
        /// Indicates whether this recordset contains any values when they are
        /// used.
        /// </summary>
        public bool HasOverrideValues
        {
            get
            {
                // True only when at least one number was parsed from Values1.
                return Values != null;
            }
        }

        /// <summary>
        /// Returns -1 if 'this' is more specific than the other with respect
        /// to qualifiers; otherwise returns 0 or 1.  Used for sorting.
        /// </summary>
        /// <param name="other">The other apply to recordset</param>
        /// <returns>-1, 0, or 1 depending on which is more specific.</returns>
        public int CompareTo(CustPropApplyTo other)
        {
            // The score counts each non-empty Standard, Category and Subcategory, plus one when
            // Values is set; Fastener is not counted. For example, Standard+Category+Values scores
            // 3 and sorts before Standard alone, which scores 1, while Standard+Category ties with
            // Category+Values at 2.
            int nQCount = 0;
            int nQCountOther = 0;
            if (!String.IsNullOrEmpty(Standard))
                nQCount++;
            if (!String.IsNullOrEmpty(Category))
                nQCount++;
            if (!String.IsNullOrEmpty(Subcategory))
                nQCount++;
            if (!String.IsNullOrEmpty(other.Standard))
                nQCountOther++;
            if (!String.IsNullOrEmpty(other.Category))
                nQCountOther++;
            if (!String.IsNullOrEmpty(other.Subcategory))
                nQCountOther++;

            if (Values != null)
                nQCount++;
            if (other.Values != null)
                nQCountOther++;

            // A higher score sorts first. Equal scores compare as 0, and List.Sort does not keep
            // their original order.
            if (nQCount > nQCountOther)
                return -1;
            else if (nQCount < nQCountOther)
                return 1;
            else
                return 0;
        }
    }
}
