/*
 * Opens an Access .mdb file through the Jet OLE DB provider and reads its contents into
 * CDBTableData objects for conversion. The constructor opens one shared connection and fills the
 * table list with names only. getColList and getRowList must then be called for each table to add
 * its columns and rows. Each of them returns false and shows the error in a message box on
 * failure. CloseMDBConnection ends the connection once the reads are done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MSAccessToSQLiteConverter {
    class CMSAccessDB {
        /// <summary>
        /// Single connection opened in the constructor and shared by every read. The failure paths
        /// of getColList and getRowList close it, and nothing here reopens it.
        /// </summary>
        private OleDbConnection m_MSAccessCon;
        private OleDbCommand m_MSAccessCommand;
        /// <summary>
        /// Tables found by fillTableList, in the order the schema rowset lists them; getTable
        /// indexes into this list.
        /// </summary>
        private List<CDBTableData> m_tableList;

        // connect to the source: Access dB
        public CMSAccessDB(string fileNameIn) 
        {
            // Use OLE DB to connect to the local Access2003 database
            string conString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
            conString += fileNameIn;
            m_MSAccessCon = new OleDbConnection(conString);
            m_MSAccessCon.Open();
            fillTableList();
            
        }

        public int getNumberOfTables() 
        {
            return m_tableList.Count;
        }
        
        public void CloseMDBConnection(){
            m_MSAccessCon.Close();
            m_MSAccessCon.Dispose();
            GC.Collect();
        }
       
        /// <summary>
        /// Returns null when the list is empty or the index is at or past the end, e.g. index 5 of
        /// a 5-table list.
        /// </summary>
        public CDBTableData getTable(int iIndex) {
            if (m_tableList.Count > 0 && iIndex < m_tableList.Count) {
                return m_tableList[iIndex];
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the list from scratch, keeping only schema rows whose TABLE_TYPE is exactly
        /// TABLE, so views and system tables are left out. An exception is shown in a message box
        /// and keeps whatever was added so far, possibly nothing, so getNumberOfTables can return
        /// 0.
        /// </summary>
        public void fillTableList(){
            m_tableList = new List<CDBTableData>();

            try{
                DataTable MyDataTable = m_MSAccessCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                foreach(DataRow dr in MyDataTable.Rows){
                    string tblName = dr["TABLE_NAME"].ToString();
                    
                    if (dr["TABLE_TYPE"].ToString () == "TABLE") {
                        CDBTableData tableData = new CDBTableData(tblName);
                        m_tableList.Add(tableData);
                    }
                }
            }
            catch (Exception ex){
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Appends one CColumnData per column to tableIn.ColumnList by opening the table directly
        /// and reading the reader's schema table, which has one row per column. No row data is read
        /// here.
        /// </summary>
        public bool getColList(CDBTableData tableIn){
            
            bool bSuccess = true;
            try {
                // To query all the columns that belong to the table
                m_MSAccessCommand = new OleDbCommand(tableIn.Name, m_MSAccessCon);
                m_MSAccessCommand.CommandType = CommandType.TableDirect;
                // Read the table's columns information,
                OleDbDataReader myReader = m_MSAccessCommand.ExecuteReader(CommandBehavior.Default);
                // 获取架构表
                DataTable dt = myReader.GetSchemaTable();
                string colName = "";
                string colType = "";
                
                bool bIsKey = false;
                bool bIsAutoIncrement = false;
                bool bIsUnique = false;
               
                // Each schema row describes one column, and its fields are matched by name, so the
                // column order of the schema table does not matter.
                foreach (DataRow schemaRow in dt.Rows) {
                    foreach (DataColumn myCol in dt.Columns) {
                        string sName = myCol.ColumnName;
                        if (sName.Equals("ColumnName")) {
                            colName = schemaRow[myCol].ToString();
                        }
                        else if (sName.Equals("DataType")) {
                            colType = schemaRow[myCol].ToString();
                        }
                        else if (sName.Equals("IsAutoIncrement")) {
                            bIsAutoIncrement = (bool)schemaRow[myCol];
                        }
                        else if (sName.Equals("IsKey")) {
                            bIsKey = (bool)schemaRow[myCol];
                        }
                        else if (sName.Equals("IsUnique")) {
                            bIsUnique = (bool)schemaRow[myCol];
                        }
                    }
                    // Columns with an empty name are not added.
                    if (colName.Length > 0) {
                        CColumnData ColData = new CColumnData(colName, colType, bIsKey, bIsAutoIncrement, bIsUnique);
                        tableIn.ColumnList.Add(ColData);
                    }
                }
                myReader.Close();
            }
            catch (Exception ex) {
                // Closing the shared connection here makes later reads through this object fail
                // and return false as well.
                m_MSAccessCon.Close();
                bSuccess = false;
                MessageBox.Show (ex.Message);
            }
            return bSuccess;
        }
        
        /// <summary>
        /// Loads every row into tableIn.RowList with each value converted by ToString. A DBNull
        /// becomes an empty string, a boolean becomes True or False, and a number is written in the
        /// current culture, e.g. 3,5 where the decimal separator is a comma. importTableData relies
        /// on these forms. Bracketing the table name keeps names with spaces valid in the query.
        /// </summary>
        public bool getRowList (CDBTableData tableIn) {
            bool bSuccess = true;
            try { 
                m_MSAccessCommand = m_MSAccessCon.CreateCommand();
                m_MSAccessCommand.CommandType = CommandType.Text;
                m_MSAccessCommand.CommandText = "select * from [" + tableIn.Name + "];";
                
                DataTable tb = new DataTable();
                OleDbDataAdapter adapter = new OleDbDataAdapter(m_MSAccessCommand);
                adapter.Fill(tb);
                        
                foreach (DataRow tableRow in tb.Rows) {
                    CRowData RowData = new CRowData ();
                    // Values keep the table's column order, which importTableData matches to
                    // column types and names by position.
                    for (int i = 0; i < tableRow.ItemArray.Length; i++) {
                        string temp = tableRow.ItemArray[i].ToString();
                        RowData.getRowDataArray().Add(temp);
                    }
                    tableIn.RowList.Add (RowData);
                }
            }
            catch (Exception ex) {
                m_MSAccessCon.Close();
                bSuccess = false;
                MessageBox.Show (ex.Message);
            }
            return bSuccess;
        }

    }
}
