/*
 * Loads and stores toolbox settings as a row of the SW_ToolboxSettings table through the
 * DbRecordset base. The constructor reads each column into a public field, callers change those
 * fields, and Save writes them back, creating the table first if it is missing.
 */
using System;
using System.Linq;
using Microsoft.Win32;

namespace ContentBase
{
    public class ToolboxSettingRS : DbRecordset
    {
        public string m_szCopyPartFolder;

        public bool m_bWritingReadOnlyDocStatus;
        public bool m_bAllowDuplicatePN;
        public bool m_bShowAsCompNameInFeatMgr;
        public bool m_bShowAsDescInBOM;
        public bool m_bShowAsPartNumInBOM;
        public Int32 m_nCreatePartMode;
        #region Constructor
        public ToolboxSettingRS(DbDatabase db) : base(db)
        {
            string szSQL = "Select * from  SW_ToolboxSettings";
            // If the query does not open, every field keeps its default: null string, false
            // booleans and zero mode, and no error is raised.
            if (this.Open(szSQL, true))
            {
                m_nCreatePartMode = this.GetFieldValueInt("CreatePartMode");
                m_bWritingReadOnlyDocStatus = this.GetFieldValueBool("WritingReadOnlyDocStatus");
                m_bAllowDuplicatePN = this.GetFieldValueBool("AllowDuplicatePN");
                m_szCopyPartFolder = this.GetFieldValue("CopyPartFolder");
                m_bShowAsCompNameInFeatMgr = this.GetFieldValueBool("ShowAsCompNameInFeatMgr");
                m_bShowAsDescInBOM = this.GetFieldValueBool("ShowAsDescInBOM");
                m_bShowAsPartNumInBOM = this.GetFieldValueBool("ShowAsPartNumInBOM");
            }
        }
        #endregion

        public void Save()
        {
            string szSQL; string szErrorMessage;
            // A missing table is created with one column per setting plus an auto-incrementing
            // key. If creating it fails, Save returns without writing anything and discards the
            // error text.
            if (!Database.TableExists("SW_ToolboxSettings"))
            {
                szSQL = "Create table [SW_ToolboxSettings]" +
                    " ([CreatePartMode] int, [WritingReadOnlyDocStatus] yesno, " +
                    "[AllowDuplicatePN] yesno, [copypartfolder] varchar(255), " +
                    "[ShowAsCompNameInFeatMgr] yesno, [ShowAsDescInBOM] yesno, [ShowAsPartNumInBOM] yesno, " +
                    "[key] COUNTER PRIMARY KEY)";
                szErrorMessage = "";
                if (!Database.ExecuteSQL(szSQL, ref szErrorMessage))
                    return;
            }
            szSQL = "Select * from  SW_ToolboxSettings";
            this.Open(szSQL, false);
            // An empty table gets a new row; otherwise the row the recordset opened on is edited,
            // so repeated saves do not add further rows.
            if (this.IsEOF())
            {
                this.AddNew();
            }
            else
            {
                this.Edit();
            }
            // CreatePartMode is written as its decimal string, while the booleans and the folder
            // are passed directly.
            this.SetFieldValue("CreatePartMode",
                Convert.ToString(m_nCreatePartMode));
            this.SetFieldValue("WritingReadOnlyDocStatus", m_bWritingReadOnlyDocStatus);
            this.SetFieldValue("AllowDuplicatePN", m_bAllowDuplicatePN);
            this.SetFieldValue("CopyPartFolder", m_szCopyPartFolder);
            this.SetFieldValue("ShowAsCompNameInFeatMgr", m_bShowAsCompNameInFeatMgr);
            this.SetFieldValue("ShowAsDescInBOM", m_bShowAsDescInBOM);
            this.SetFieldValue("ShowAsPartNumInBOM", m_bShowAsPartNumInBOM);
            // Nothing is stored until Update commits the added or edited row.
            this.Update();
        }
    }
}
