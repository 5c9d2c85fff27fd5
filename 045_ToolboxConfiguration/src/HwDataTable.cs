/*
 * Wraps one database table for editing. The table is read lazily into an in-memory DataTable
 * through an OleDb adapter, and later edits are written back through update commands generated
 * from that same adapter. The DataTable property calls Initialize on first access, so Save has
 * something to write only after a read. Exceptions in either step are caught and reported as
 * false.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace ToolboxConfiguration
{
    class HwDataTable
    {
        DbDatabase iDatabase;
        string iTableName;
        /// <summary>
        /// Optional ORDER BY text, appended as given. Null or empty means the query has no ordering
        /// clause.
        /// </summary>
        string iOrderBy;
        DataTable iDataTable;
        OleDbDataAdapter iAdapter;
        /// <summary>
        /// Built over iAdapter so Save can derive the UPDATE command from the select. Save relies
        /// on Initialize having set both this and the adapter.
        /// </summary>
        OleDbCommandBuilder iCmdBuilder;
        
        public HwDataTable(string sTableName, string sOrderBy, DbDatabase db)
        {
            iDatabase = db;
            iOrderBy = sOrderBy;
            iTableName = sTableName;
        }

        public string TableName
        {
            get { return iTableName; }
        }

        public DataTable DataTable
        {
            get 
            {
                // Initialize creates iDataTable before its try block. So after a failed load this
                // field is not null, and later reads return that table without calling Initialize
                // again.
                if (iDataTable == null)
                {
                    if (!Initialize())
                    {
                        return null;
                    }
                }
                return iDataTable; 
            }
        }

        public bool Initialize()
        {
            iDataTable = new DataTable(iTableName);
            try
            {
                // For example, table T with order text "thd_dia" gives "Select [Enabled], * from
                // [T] order by thd_dia".
                string query = "Select [Enabled], * from [" + iTableName + "]";
                if (!string.IsNullOrEmpty(iOrderBy))
                {
                    query += " order by " + iOrderBy;
                }
                iAdapter = new OleDbDataAdapter(query, iDatabase.DbConn);
                iCmdBuilder = new OleDbCommandBuilder(iAdapter);
                // Brackets make the generated UPDATE quote table and column names the same way the
                // select does, so names with spaces still match.
                iCmdBuilder.QuotePrefix = "[";
                iCmdBuilder.QuoteSuffix = "]";
                iAdapter.Fill(iDataTable);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool Save()
        {
            // A table that was never loaded, or one with no pending changes, writes nothing and
            // returns true.
            if (iDataTable != null && iDataTable.GetChanges() != null)
            {
                try
                {
                    iAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    iAdapter.UpdateCommand = iCmdBuilder.GetUpdateCommand();
                    // Only the changed rows go to Update. AcceptChanges then clears their modified
                    // state, so the next Save finds nothing to write.
                    iAdapter.Update(iDataTable.GetChanges());                    
                    iDataTable.AcceptChanges();                    
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

    }
}
