/*
 * Holds one table row as an ordered list of strings. getRowDataArray returns the live list, not a
 * copy, so importTableData edits values in place. The string constructor splits on commas only, so
 * a,,b gives three items: a, an empty string and b.
 */
using System;
using System.Collections.Generic;

namespace MSAccessToSQLiteConverter {
    // Class to store  row data which learn from source table
    public class CRowData {
           
         private List<string> m_pStrRowDataArray;
         public CRowData() {
             m_pStrRowDataArray = new List<string>() ;
         }

         public CRowData(string strIn) {
             m_pStrRowDataArray = new List<string>(); 
             char[] charSeparators = new char[] {','};
             string[] strArray = strIn.Split (charSeparators);
             for (int i = 0; i < strArray.Length; i++) {
                 m_pStrRowDataArray.Add(strArray[i]);
             } 
         }

         ~CRowData() {
         }

         public int getNumItems() {
             return m_pStrRowDataArray.Count;
         }
         public List<string> getRowDataArray() {
             return m_pStrRowDataArray;
         }
     }
}
