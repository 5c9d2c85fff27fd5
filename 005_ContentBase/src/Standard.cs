/*
 * Holds one row of the standards table and builds its categories. LoadStandard opens the table
 * named by CategoryID, ordered by OrderID then Name, adds each row as a Category child and loads
 * that category before moving to the next row. Save saves the children first, then the Enabled
 * flag of this standard's own row, found by Name.
 */
namespace ContentBase
{
    /// <summary>
    /// A standard of the browser database (row of [standards]). Its categories are the rows of
    /// the table named by CategoryID; their subcategories are in the table named by TypeID.
    /// </summary>
    public class Standard : DisplayObjectBase
    {
        string _category_id;
        string _type_id;
        string _prefix;
        string _smart_fastener_table;
        bool _is_toolbox;

        public Standard(DbRecordset rs)
        {
            _name = rs.GetFieldValue("Name");
            _enabled = rs.GetFieldValueBool("Enabled");
            _category_id = rs.GetFieldValue("CategoryID");
            _type_id = rs.GetFieldValue("TypeID");
            _prefix = rs.GetFieldValue("TableNamePrefix");
            _smart_fastener_table = rs.GetFieldValue("SmartFastenerComponentTables");
            _is_toolbox = rs.GetFieldValueBool("IsToolbox");
        }

        public bool LoadStandard()
        {
            // The table name comes from the row's CategoryID field and is placed between brackets
            // in the query.
            using (RsCategories rs = new RsCategories(Database, "select * from [" + _category_id + "] order by [OrderID], [Name]", true))
            {
                while (!rs.IsEOF())
                {
                    Category cat = new Category(rs, this);
                    AddChild(cat);
                    cat.LoadCategory();
                    rs.MoveNext();
                }
            }
            // True is returned whether or not any category was read.
            return true;
        }

        public override void InitConfigurableItems()
        {
        }

        public override bool Save()
        {
            // The children's result is kept so the standard's own row is still saved when a child
            // fails; both must succeed for true.
            bool bResult = SaveChildren();
            return SaveEnabled("standards", "Name", _name) && bResult;
        }

        public override bool IsStandard
        {
            get { return true; }
        }

        public override bool SupportsCustomProperties
        {
            // Custom properties are offered only for toolbox standards.
            get { return _is_toolbox; }
        }

        public override bool HasSmartFasteners
        {
            // Smart fasteners exist when the row names a component table.
            get { return !string.IsNullOrEmpty(_smart_fastener_table); }
        }

        public string CategoryID
        {
            get { return _category_id; }
        }

        public string TypeID
        {
            get { return _type_id; }
        }

        public string TableNamePrefix
        {
            get { return _prefix; }
        }

        public string SmartFastenerComponentTable
        {
            get { return _smart_fastener_table; }
        }
    }
}
