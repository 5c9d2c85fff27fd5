/*
 * Wraps a standards query as typed properties of its current row: the constructor opens the
 * caller's query through the base recordset, and each property reads or writes one named column.
 * Reads come from the live reader when opened read-only and from the filled DataTable otherwise.
 * Writes need a writable open and stay in memory until Edit or AddNew is followed by Update. A
 * failed or mistyped read yields an empty string, false or 0 and leaves the message in
 * ErrorMessage.
 */
namespace sldtoolboxdata
{
    /// <summary>
    /// Hold the standards for Toolbox parts
    /// </summary>
    public class RsStandards : DbRecordset
    {
        /// <summary>
        /// The bool from Open is dropped, so a failed open shows only as IsEOF being true and
        /// ErrorMessage being set. On SQLite, read-only opens replace every "true" in sQuery with
        /// "1", so "Enabled=true" runs as "Enabled=1".
        /// </summary>
        public RsStandards(DbDatabase db, string sQuery, bool bReadonly) : base(db)
        {
            Open(sQuery, bReadonly);
        }
        public string Name { 
            get { return GetFieldValue("Name"); }
            set { SetFieldValue("Name", value); }
        }
        public bool Enabled
        {
            // A null or non-boolean column fails Convert.ToBoolean and reads as false, so false
            // can also mean the value is missing.
            get { return GetFieldValueBool("Enabled"); }
            set { SetFieldValue("Enabled", value); }
        }
        public bool Protected
        {
            get { return GetFieldValueBool("Protected"); }
            set { SetFieldValue("Protected", value); }
        }  
        public string CategoryID
        {
            get { return GetFieldValue("CategoryID"); }
            set { SetFieldValue("CategoryID", value); }
        }
        public string TypeID
        {
            get { return GetFieldValue("TypeID"); }
            set { SetFieldValue("TypeID", value); }
        }
        public string DefaultUnits
        {
            get { return GetFieldValue("DefaultUnits"); }
            set { SetFieldValue("DefaultUnits", value); }
        }
        public string TableNamePrefix
        {
            get { return GetFieldValue("TableNamePrefix"); }
            set { SetFieldValue("TableNamePrefix", value); }
        }
        public int OrderID
        {
            // DBNull or a non-numeric value fails Convert.ToInt32 and reads as 0.
            get { return GetFieldValueInt("OrderID"); }
            set { SetFieldValue("OrderID", value); }
        }
        public string TypeConvertTable
        {
            get { return GetFieldValue("TypeConvertTable"); }
            set { SetFieldValue("TypeConvertTable", value); }
        }
        public bool HasStackComponents
        {
            get { return GetFieldValueBool("HasStackComponents"); }
            set { SetFieldValue("HasStackComponents", value); }
        }
        public string SmartFastenerComponentTables
        {
            get { return GetFieldValue("SmartFastenerComponentTables"); }
            set { SetFieldValue("SmartFastenerComponentTables", value); }
        }
        public bool HasHoles
        {
            get { return GetFieldValueBool("HasHoles"); }
            set { SetFieldValue("HasHoles", value); }
        }
        public bool IsToolbox
        {
            get { return GetFieldValueBool("IsToolbox"); }
            set { SetFieldValue("IsToolbox", value); }
        }
        /// <summary>
        /// The property name differs from its column, SWCONST_ENUM_VALUE, so queries and tables
        /// must use the column name.
        /// </summary>
        public int SwConstEnumValue
        {
            get { return GetFieldValueInt("SWCONST_ENUM_VALUE"); }
            set { SetFieldValue("SWCONST_ENUM_VALUE", value); }
        }
        public string ScrewClearancesExcludedTable
        {
            get { return GetFieldValue("ScrewClearancesExcludedTable"); }
            set { SetFieldValue("ScrewClearancesExcludedTable", value); }
        }
        public string ScrewClearancesTable
        {
            get { return GetFieldValue("ScrewClearancesTable"); }
            set { SetFieldValue("ScrewClearancesTable", value); }
        }
        public bool Installed
        {
            get { return GetFieldValueBool("Installed"); }
            set { SetFieldValue("Installed", value); }
        }

    }
}
