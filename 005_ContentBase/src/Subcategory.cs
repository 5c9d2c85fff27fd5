using System.Data;

namespace ContentBase
{
    /// <summary>
    /// A subcategory (row of the standard's TypeID table). Its fasteners are the rows of the
    /// category's fastener table whose [id] is this subcategory's ID.
    /// </summary>
    public class Subcategory : DisplayObjectBase
    {
        string _id;

        public Subcategory(DbRecordset rs)
        {
            _id = rs.GetFieldValue("ID");
            _name = rs.GetFieldValue("Name");
            _enabled = rs.GetFieldValueBool("Enabled");
        }

        /// <summary>
        /// False when the row has no ID or its fasteners cannot be read.
        /// </summary>
        public bool LoadSubcategory()
        {
            if (string.IsNullOrEmpty(_id))
                return false;
            Standard std = Standard;
            string sTable = Category.TypeID;
            string sError = "";
            DataTable fasteners = Database.ReadTable("select * from [" + sTable + "] where [id]=?", ref sError, _id);
            if (fasteners == null)
                return false;
            foreach (DataRow row in fasteners.Rows)
            {
                FastenerDataset dataset = new FastenerDataset(row["PartNumberID"].ToString());
                dataset.ReadFastenerRecord(Database, std.Name, std.TableNamePrefix, sTable, row["Name"].ToString(), row["ConfigurationTable"].ToString(), row["DataTable"].ToString());
                AddChild(new Fastener(dataset));
            }
            return true;
        }

        public override void InitConfigurableItems()
        {
        }

        public override bool Save()
        {
            bool bResult = SaveChildren();
            return SaveEnabled(Standard.TypeID, "ID", _id) && bResult;
        }

        public override bool IsSubcategory
        {
            get { return true; }
        }

        public string ID
        {
            get { return _id; }
        }
    }
}
