using System;
using System.Linq;
using Microsoft.Win32;

namespace ContentBase
{
    /// <summary>
    /// Holds the single settings row of SW_ToolboxSettings. The constructor reads it, and Save
    /// writes it back, creating the table first if it is missing.
    /// </summary>
    public class ToolboxSettingRS : DbRecordset
    {
        public string m_szCopyPartFolder;

        public bool m_lWritingReadOnlyDocStatus;
        public bool m_lAllowDuplicatePN;
        public bool m_lShowAsCompNameInFeatMgr;
        public bool m_lShowAsDescInBOM;
        public bool m_lShowAsPartNumInBOM;
        public Int32 m_szCreatePartMode;
        #region Constructor
        public ToolboxSettingRS(DbDatabase db) : base(db)
        {
            string szSQL = "Select * from  SW_ToolboxSettings";
            // If Open fails, every field keeps its language default: null, false or 0.
            if (this.Open(szSQL, true))
            {
                m_szCreatePartMode = this.GetFieldValueInt("CreatePartMode");
                m_lWritingReadOnlyDocStatus = this.GetFieldValueBool("WritingReadOnlyDocStatus");
                m_lAllowDuplicatePN = this.GetFieldValueBool("AllowDuplicatePN");
                m_szCopyPartFolder = this.GetFieldValue("CopyPartFolder");
                m_lShowAsCompNameInFeatMgr = this.GetFieldValueBool("ShowAsCompNameInFeatMgr");
                m_lShowAsDescInBOM = this.GetFieldValueBool("ShowAsDescInBOM");
                m_lShowAsPartNumInBOM = this.GetFieldValueBool("ShowAsPartNumInBOM");
            }
        }
        #endregion

        public void Save()
        {
            string szSQL; string szErrorMessage;
            // The table is created on first save, so a database without it can still store
            // settings. Column names here must match those read and written below.
            if (!Database.TableExists("SW_ToolboxSettings"))
            {
                szSQL = "Create table [SW_ToolboxSettings]" +
                    " ([CreatePartMode] int, [WritingReadOnlyDocStatus] yesno, " +
                    "[AllowDuplicatePN] yesno, [copypartfolder] varchar(255), " +
                    "[ShowAsCompNameInFeatMgr] yesno, [ShowAsDescInBOM] yesno, [ShowAsPartNumInBOM] yesno, " +
                    "[key] COUNTER PRIMARY KEY)";
                szErrorMessage = "";
                // If the table cannot be created, Save returns without writing anything.
                if (!Database.ExecuteSQL(szSQL, ref szErrorMessage))
                    return;
            }
            szSQL = "Select * from  SW_ToolboxSettings";
            this.Open(szSQL, false);
            // Only one settings row is kept: an empty table gets a new row, and otherwise the
            // current row is overwritten.
            if (this.IsEOF())
            {
                this.AddNew();
            }
            else
            {
                this.Edit();
            }
            // The int is written as its decimal text, e.g. 2 becomes "2".
            this.SetFieldValue("CreatePartMode",
                Convert.ToString(m_szCreatePartMode));
            this.SetFieldValue("WritingReadOnlyDocStatus", m_lWritingReadOnlyDocStatus);
            this.SetFieldValue("AllowDuplicatePN", m_lAllowDuplicatePN);
            this.SetFieldValue("CopyPartFolder", m_szCopyPartFolder);
            this.SetFieldValue("ShowAsCompNameInFeatMgr", m_lShowAsCompNameInFeatMgr);
            this.SetFieldValue("ShowAsDescInBOM", m_lShowAsDescInBOM);
            this.SetFieldValue("ShowAsPartNumInBOM", m_lShowAsPartNumInBOM);
            this.Update();
        }
    }
}
