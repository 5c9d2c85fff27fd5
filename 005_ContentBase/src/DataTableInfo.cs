/*
 * Immutable record that pairs a table name and an ordering string with a DataTableType_e value.
 * All three are set once by the constructor and are only read back through get-only properties.
 */
namespace ContentBase
{
    public class DataTableInfo
    {
        private string _table_name;
        private string _order_by;
        private DataTableType_e _dataTableType;

        public DataTableInfo( string sTableName, string sOrderBy, DataTableType_e dataTableType )
        {
            _table_name = sTableName;
            _order_by = sOrderBy;
            _dataTableType = dataTableType;
        }

        public string TableName
        {
            get
            {
                return _table_name;
            }
        }

        public string OrderBy
        {
            get
            {
                return _order_by;
            }
        }

        public DataTableType_e DataTableType
        {
            get
            {
                return _dataTableType;
            }
        }
    }
}
