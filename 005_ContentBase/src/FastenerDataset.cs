using System;
using System.Data;

namespace ContentBase
{
    /// <summary>
    /// The database data of one fastener: its record in the category's fastener table, its
    /// rules (configuration table) and the data tables the rules read. Table names in the record
    /// start with a placeholder character that stands for the standard's table prefix.
    /// </summary>
    public class FastenerDataset
    {
        string _part_number_id;
        string _name;
        string _standard_name;
        string _prefix;
        string _fastener_table;
        string _config_table;
        string _data_table;
        DbDatabase _db;
        DataSet _tables = new DataSet();

        public FastenerDataset(string sPartNumberID)
        {
            _part_number_id = sPartNumberID;
        }

        /// <summary>
        /// Reads the fastener's record from sFastenerTable and its configuration table.
        /// </summary>
        public bool Load(DbDatabase db, string sStandardName, string sPrefix, string sFastenerTable)
        {
            _db = db;
            DataTable records = iRead("select * from [" + sFastenerTable + "] where [PartNumberID]=?", _part_number_id ?? "");
            if (records == null || records.Rows.Count == 0)
                return false;
            DataRow row = records.Rows[0];
            ReadFastenerRecord(db, sStandardName, sPrefix, sFastenerTable, row["Name"].ToString(), row["ConfigurationTable"].ToString(), row["DataTable"].ToString());
            return ConfigTable != null;
        }

        internal void ReadFastenerRecord(DbDatabase db, string sStandardName, string sPrefix, string sFastenerTable, string sName, string sConfigTable, string sDataTable)
        {
            _db = db;
            _standard_name = sStandardName;
            _prefix = sPrefix;
            _fastener_table = sFastenerTable;
            _name = sName;
            _config_table = iPrefixed(sConfigTable);
            _data_table = iPrefixed(sDataTable);
        }

        string iPrefixed(string sTable)
        {
            return string.IsNullOrEmpty(sTable) ? string.Empty : _prefix + sTable.Substring(1);
        }

        /// <summary>
        /// The rules rows (grid_item_number above 0, in order); null when they cannot be read.
        /// </summary>
        public DataTable ConfigTable
        {
            get { return GetDataTable(_config_table, "select * from [" + _config_table + "] where [grid_item_number] > 0 order by [grid_item_number]"); }
        }

        public bool IsLoaded(string sTableName)
        {
            return _tables.Tables.Contains(sTableName);
        }

        /// <summary>
        /// A data table of the standard, read once from the database.
        /// </summary>
        public DataTable GetDataTable(string sTableName)
        {
            return GetDataTable(sTableName, "select * from [" + sTableName + "]");
        }

        DataTable GetDataTable(string sTableName, string sQuery)
        {
            if (string.IsNullOrEmpty(sTableName))
                return null;
            if (_tables.Tables.Contains(sTableName))
                return _tables.Tables[sTableName];
            DataTable table = iRead(sQuery);
            if (table == null)
                return null;
            table.TableName = sTableName;
            _tables.Tables.Add(table);
            return table;
        }

        /// <summary>
        /// Runs a query on the browser database, Access or SQLite; null when it fails.
        /// </summary>
        DataTable iRead(string sQuery, params object[] values)
        {
            string sError = "";
            return _db.ReadTable(sQuery, ref sError, values);
        }

        public string PartNumberID
        {
            get { return _part_number_id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string StandardName
        {
            get { return _standard_name; }
        }

        public string Prefix
        {
            get { return _prefix; }
        }

        public string FastenerTable
        {
            get { return _fastener_table; }
        }

        public string DataTableName
        {
            get { return _data_table; }
        }

        public DbDatabase Database
        {
            get { return _db; }
        }
    }
}
