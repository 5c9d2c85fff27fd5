/*
 * Turns CDBTableData read from Access into SQLite statements and runs them one at a time through
 * CSQLiteDB. importTableSchema builds and commits one CREATE TABLE per table. importTableData must
 * follow it, because its INSERT statements list no columns and give values by position. They
 * therefore depend on the column order, and on the extra Standards Key column, created by the
 * schema step. Values are spliced into the SQL text as literals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace MSAccessToSQLiteConverter {
    class CSQLiteDBImpoter{
        private CSQLiteDB m_pDB;

        public CSQLiteDBImpoter(string strDbNameIn) {
            m_pDB = new CSQLiteDB(strDbNameIn);
        }

        ~CSQLiteDBImpoter() {
        }

        public void CloseSQLConn() {
            m_pDB.CloseSQLConnection();
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside it, e.g. my"tab becomes
        /// "my""tab".
        /// </summary>
        private static string quoteIdentifier(string name) {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// A value that parses as a number in the invariant culture stays bare, e.g. 3.5 or 1E5.
        /// Anything else is quoted with its apostrophes doubled, e.g. 3,5 becomes '3,5' and O'Hara
        /// becomes 'O''Hara'.
        /// </summary>
        private static string formatValueLiteral(string value) {
            double d;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) {
                return value;
            }
            return "'" + value.Replace("'", "''") + "'";
        }

        
        /// <summary>
        /// Maps the .NET type name recorded by getColList to a SQLite type. An unmapped name such
        /// as System.DateTime shows a message and returns an empty string, so that column is
        /// declared with no type.
        /// </summary>
        public  string getSQLiteDataType (string strIn) {
            if ((strIn == "System.Int32")
                || (strIn == "System.AUTONUMBER")
                 || (strIn == "System.BOOL")
                || (strIn == "System.Boolean")
                || (strIn == "System.Int16")){
                return "INTEGER";
            }
            else if (strIn == "System.String") {
                return "TEXT";
            }
            else if ((strIn == "System.Double")
                 || (strIn == "System.Number")) {
                return "REAL";
            }
            else{
                MessageBox.Show ("No Data Mapping Found");
            }
            return "";
        }

        public bool getIsVersion18Upgrade (string tableNameIn) {
            
            bool  bIsUpgrade =false;
            if (tableNameIn.IndexOf ("VER18") != -1) {
                bIsUpgrade = true;
            }
            
            return bIsUpgrade;
        }

        /// <summary>
        /// Builds and runs a CREATE TABLE in its own transaction, committing only when execution
        /// succeeds. Example: ID as an auto-increment Int32 and Name as a unique String give CREATE
        /// TABLE "T" ("ID" INTEGER PRIMARY KEY AUTOINCREMENT, "Name" TEXT UNIQUE);, apart from
        /// extra spaces.
        /// </summary>
        public bool importTableSchema (CDBTableData tableDataIn) {
            
            bool bSuccess = false ;
            string sqlQuery ;
            bool bPri = false ;
            bool bUnique = false ;
            string colName;
            string colType;
            string tableName;
            string strDataType;
            bool bAuto;
            tableName = tableDataIn.Name;
            sqlQuery = "CREATE TABLE ";
            sqlQuery += quoteIdentifier(tableName);
            sqlQuery += " (";
            m_pDB.beginTransaction();
            // All columns are scanned before the loop, so the key rule below also sees key flags
            // on columns that come after a column named key.
            bool bOtherKey = false;
            foreach (var col in tableDataIn.ColumnList) {
                if (col.IsPrimary || col.IsAutoIcrement) {
                    bOtherKey = true;
                }
            }
            for (int i = 0; i < tableDataIn.ColumnList.Count; i++) {
                colName = tableDataIn.ColumnList[i].ColName;
                colType = tableDataIn.ColumnList[i].ColType; // get ms access data type
                bPri = tableDataIn.ColumnList[i].IsPrimary;
                bAuto = tableDataIn.ColumnList[i].IsAutoIcrement;
                bUnique = tableDataIn.ColumnList[i].IsUnique;
                // Only these two exact spellings are renamed; index in lower case stays as it is.
                if (colName == "Index") {
                    colName = "Index1";
                }
                if (colName == "INDEX") {
                    colName = "INDEX1";
                }
                // A column named exactly "key" is declared primary key when Access flags no
                // column as key.
                if (colName == "key" && bPri == false && !bOtherKey) {
                    bPri = true;
                }
                sqlQuery += quoteIdentifier(colName);
                sqlQuery += " ";
                strDataType = getSQLiteDataType(colType);
                colName.ToUpper();
                sqlQuery += strDataType;
                sqlQuery += " ";
                
                // At most one constraint is added, by precedence: auto-increment, then primary
                // key, then unique. SQLite accepts AUTOINCREMENT only on an INTEGER PRIMARY KEY
                // column.
                if (bAuto) { 
                    sqlQuery += " PRIMARY KEY AUTOINCREMENT ";
                }
                else if (bPri) {
                    sqlQuery += " PRIMARY KEY ";
                }
                else if (bUnique) { 
                    sqlQuery += " UNIQUE ";
                }
                if (tableName == "sw_access" && colName == "operations" && bPri == false) {
                    sqlQuery += " PRIMARY KEY ";
                }
                sqlQuery += ", ";
            }
            int ncomLen = sqlQuery.Length;
            sqlQuery = sqlQuery.Remove (ncomLen - 2);
            // Standards tables get an extra Key INTEGER PRIMARY KEY AUTOINCREMENT column after all
            // source columns, and importTableData fills it with the row number.
            if (tableName == "standards" || tableName == "Standards") {
                sqlQuery += ", ";
                string ds = "Key";
                sqlQuery += "[";
                sqlQuery += ds;
                sqlQuery += "]";
                sqlQuery += " ";
                ds = "INTEGER";
                sqlQuery += ds;
                sqlQuery += " ";
                ds = " PRIMARY KEY AUTOINCREMENT";
                sqlQuery += ds;
            }
            sqlQuery += ");";

            bSuccess = m_pDB.executeQuery (sqlQuery);

            if (bSuccess) {
                m_pDB.commitTransaction();
            }
            return bSuccess;
        }
        /// <summary>
        /// Inserts each row with its own INSERT, all inside one transaction that is committed only
        /// if every insert succeeds. The loop stops at the first failure. Because executeQuery then
        /// closes the connection, earlier rows are not committed, while the table made by
        /// importTableSchema stays. An empty row list returns true without opening a transaction.
        /// </summary>
        public bool importTableData(CDBTableData tableDataIn) {
            
            bool bSuccess = false;
            string tableName = tableDataIn.Name;

            bool isV18Upgrd = getIsVersion18Upgrade (tableName);
            if (tableDataIn.RowList.Count == 0) {
                return true;
            }
            if (tableDataIn.RowList.Count > 0) {
                m_pDB.beginTransaction();
            }
            for (int k = 0; k < tableDataIn.RowList.Count; k++) {
                   
                string strQuery = "INSERT INTO ";
                strQuery += quoteIdentifier(tableName);
                strQuery += " VALUES(";
                List<string> rowData = tableDataIn.RowList[k].getRowDataArray();
                for (int m = 0; m < rowData.Count; m++) {
                    string strDataType = tableDataIn.getDataType(m);
                    // String values are wrapped in apostrophes with inner ones doubled, e.g.
                    // O'Brien becomes 'O''Brien'. The closing apostrophe is added after the value
                    // below.
                    if (strDataType == "System.String") {
                        rowData[m] =  rowData[m].Replace("'", "''");
                        strQuery += "'";
                    }
                    if (strDataType == "System.Number" ||
                                strDataType == "System.Double") {
                        // Turns a comma decimal separator from the Access read into a dot, e.g.
                        // 3,5 becomes 3.5, which formatValueLiteral then leaves bare.
                        rowData[m] = rowData[m].Replace(",", ".");
                    }
                    string strColName = tableDataIn.getColumnName(m);
                    // In tables whose name contains VER18, a NEW_FIELD_VALUE of -1 is written as
                    // 1.
                    if(isV18Upgrd && strColName == "NEW_FIELD_VALUE" && rowData[m] == "-1") {
                        rowData[m] = "1";
                    }

                    // Boolean text becomes 1 or 0 whatever the column type, so a string column
                    // holding True is written as '1'.
                    if (rowData[m] == "True") {
                        strQuery += "1";
                    }
                    else if (rowData[m] == "False") {
                        strQuery += "0";
                    }
                        
                    else if (rowData[m].Length == 0) {
                        // An empty value, which is how a null arrives from getRowList, becomes ''
                        // in a string column and 0 in any other column.
                        if (strDataType == "System.String") {
                            strQuery = strQuery != null ? strQuery : "";
                        }
                        else { 
                            strQuery += "0";
                        }
                    }   
                    else if (strDataType == "System.String") {
                        strQuery += rowData[m];
                    }
                    else {
                        strQuery += formatValueLiteral(rowData[m]);
                    }

                    if (strDataType == "System.String") {
                        strQuery += "'";
                    }
                    strQuery += ", ";
                }
                int nLen = strQuery.Length;
                strQuery = strQuery.Remove(nLen - 2);
                // Each Standards row gets its row number as the extra Key value, 1 for the first
                // row, matching the column importTableSchema appended last.
                if (tableName == "standards" || tableName == "Standards") {
                    strQuery += ", ";
                    int n = k + 1;
                    strQuery += n.ToString();
                }
                strQuery += ");";
                bSuccess = m_pDB.executeQuery (strQuery);
                if (!bSuccess) {
                    break;
                }
            }
            if (bSuccess || tableDataIn.RowList.Count ==0) {
                m_pDB.commitTransaction();
            }
            return bSuccess;
            
        }
    }
}
