/*
 * Gives typed access to the columns of a categories query in the same shape as the standards
 * recordset: the constructor opens the query, and each property reads or writes one column of the
 * current row through the base recordset's conversions.
 */
using sldtoolboxdata;

namespace ralrovik
{
    public class RsCategories: DbRecordset
    {        
        /// <summary>
        /// Open's result is not kept, so check IsEOF or ErrorMessage after construction. A
        /// read-only instance can only step forward with MoveNext, because MoveFirst throws.
        /// </summary>
        public RsCategories(DbDatabase db, string sQuery, bool bReadonly ) : base(db)
        {
            Open(sQuery, bReadonly);
        }
        public string Name
        {
            get { return GetFieldValue("Name"); }
            set { SetFieldValue("Name", value); }
        }
        public bool Enabled
        {
            get { return GetFieldValueBool("Enabled"); }
            set { SetFieldValue("Enabled", value); }
        }
       
        public bool Protected
        {
            get { return GetFieldValueBool("Protected"); }
            set { SetFieldValue("Protected", value); }
        }
        public bool IsToolbox
        {
            get { return GetFieldValueBool("IsToolbox"); }
            set { SetFieldValue("IsToolbox", value); }
        }
        public bool HasHoles
        {
            get { return GetFieldValueBool("HasHoles"); }
            set { SetFieldValue("HasHoles", value); }
        }
        public string TypeID
        {
            get { return GetFieldValue("TypeID"); }
            set { SetFieldValue("TypeID", value); }
        }
        public int OrderID
        {
            get { return GetFieldValueInt("OrderID"); }
            set { SetFieldValue("OrderID", value); }
        }
        public bool HasStackComponents
        {
            get { return GetFieldValueBool("HasStackComponents"); }
            set { SetFieldValue("HasStackComponents", value); }
        }
    }
}
