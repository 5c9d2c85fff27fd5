/*
 * Owns one connection to the SQLite destination file and runs statements through a single reused
 * command. Callers bracket statements with beginTransaction and commitTransaction. executeQuery
 * closes the connection when a statement fails, and beginTransaction reopens it for the next
 * table.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;


namespace MSAccessToSQLiteConverter {
    class CSQLiteDB {

        private SQLiteConnection m_SqlCon;
        private SQLiteCommand m_SqlCmd;
        private SQLiteTransaction m_SqlTransaction;

        public CSQLiteDB(string fileNameIn) {
            string strCon = "Data Source=";
            // A path starting with two backslashes gets two more in front, e.g. \\srv\a.db is
            // written as \\\\srv\a.db in the connection string.
            if (fileNameIn.IndexOf("\\\\") == 0) {
                strCon += "\\\\" + fileNameIn;
            }
            else { 
                strCon += fileNameIn;
            }

            strCon += ";Version=3;New=False;Compress=True;";

            m_SqlCon = new SQLiteConnection (strCon);
            m_SqlCon.Open();
            m_SqlCmd = new SQLiteCommand (m_SqlCon);
        }

        public void CloseSQLConnection() {
            m_SqlCon.Close();
            m_SqlCon.Dispose();
            // The connection is already closed at this point, so the finalizer's close is skipped.
            GC.SuppressFinalize(this);
            GC.Collect();
        }
        
        ~CSQLiteDB() {
            try {
                m_SqlCon.Close();
            }
            catch (Exception) {
            }
        }

        public void beginTransaction() {
            if (m_SqlCon.State == ConnectionState.Closed) {
                m_SqlCon.Open();
            }

            m_SqlTransaction  = m_SqlCon.BeginTransaction();
        }

        public void commitTransaction() {
            m_SqlTransaction.Commit();
        }

        public bool executeQuery(string txtQueryIn){
            bool bSucced = true;
            try {

                m_SqlCmd.CommandText = txtQueryIn;
                // On failure the error is shown and the connection closed, which drops the
                // uncommitted statements of the open transaction.
                m_SqlCmd.ExecuteNonQuery();
            }
            catch (Exception ex){
                bSucced = false;
                MessageBox.Show(ex.Message);
                m_SqlCon.Close();
            }
            return bSucced;
        }
    }
}
