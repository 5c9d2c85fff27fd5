/*
 * Groups one table's name with its column schema list and its row list. Rows are appended one at a
 * time with addRow, and the column count, names and types are read by position from the schema
 * list.
 */
using System.Collections.Generic;

namespace MSAccessToSQLiteConverter
{
    public class CDBTableData
    {
        /// <summary>
        /// This constructor creates neither list, so addRow and getNumColumns throw
        /// NullReferenceException until RowList and ColumnList are assigned.
        /// </summary>
        public CDBTableData() { }
        public CDBTableData(string strTableName)
        {
            m_ColSchemaList = new List<CColumnData>();
            m_RowDataList = new List<CRowData>();
            Name = strTableName; 
        }
        ~CDBTableData() { }

        public void addRow(CRowData row)
        {
            m_RowDataList.Add(row);
        }
        public int getNumColumns()
        {
            return m_ColSchemaList.Count;
        }
        /// <summary>
        /// iStr is a zero-based column position; any value outside 0 to getNumColumns()-1 throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public string getDataType(int iStr)
        {
            return m_ColSchemaList[iStr].ColType;
        }
        public string getColumnName(int iStr)
        {
            return m_ColSchemaList[iStr].ColName;
        }
        public string Name
        {
            get { return m_strTableName; }
            set {m_strTableName=value; }
        }
        /// <summary>
        /// The setter stores the caller's list object, so later changes made through either
        /// reference are seen by both.
        /// </summary>
        public List<CColumnData> ColumnList
        {
            get { return m_ColSchemaList; }
            set { m_ColSchemaList = value; }
        }
        public List<CRowData> RowList
        {
            get { return m_RowDataList; }
            set { m_RowDataList = value; }
        }

        private string m_strTableName;
        private List<CColumnData> m_ColSchemaList;
        private List<CRowData> m_RowDataList;
    }
}
