/*
 * Runs the conversion from a window. It finds a default Access source and derives the SQLite
 * destination and report paths from the source path. On Convert it moves aside any existing
 * destination and starts a BackgroundWorker. The worker takes each source table through four steps
 * in order: read columns, read rows, create the table and insert the rows. It counts successes and
 * failures in CDataMigrationReporter and reports progress after each table. The completion handler
 * writes the report and closes the report file and both databases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;

namespace MSAccessToSQLiteConverter {
    public partial class Form1 : Form {
        private CMSAccessDBExporter m_AccessExporter;
        private CSQLiteDBImpoter m_SQLiteImpoter;
        private CDataMigrationReporter m_reporter;
        /// <summary>
        /// Name and result of the table just processed, rewritten by the worker for each table and
        /// sent with its progress report.
        /// </summary>
        private string m_strTableName;
        private bool m_isImportSuc;
        private string fileNameSqlite;
        private string fileNamemdb;
        private string fileNamemdbold;
        private string fileNameReport;
        private string _toolbox_database_filename;

        /// <summary>
        /// Win32 call that reads a value from an ini-format file, used here for tbox.ini.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        public string FileNameSqlite {
            get { return fileNameSqlite; }
            set { fileNameSqlite = value; }
        }

        /// <summary>
        /// Sets _toolbox_database_filename, trying in turn the tbox.ini setting, the registry value
        /// read through TbReg, and the data\databases folder. If none of them yields a path, the
        /// field keeps its value, which the constructor sets to null. The method returns true in
        /// every case.
        /// </summary>
        private bool getMDBFilePath()
        {
            // Starts from the folder of the running executable and moves two levels up when the
            // executable named here is found there.
            string solidworks_executable_path = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            if (File.Exists(solidworks_executable_path + @"\..\..\Sldworks.exe"))
            {
                solidworks_executable_path += @"\..\..";
            }

            string tbox_ini_path = solidworks_executable_path + @"\toolbox\tbox.ini";
            if (File.Exists(tbox_ini_path))
            {
                // Get the path from this ini file.
                StringBuilder temp = new StringBuilder(255);
                // A missing key yields the default NONE, giving the path
                // NONE\lang\english\swbrowser.mdb.
                GetPrivateProfileString("Configuration", "ToolboxPartFolder", "NONE", temp, 255, tbox_ini_path);

                _toolbox_database_filename = temp.ToString() + @"\lang\english\swbrowser.mdb";
            }
            else
            {
                // There must not be a tbox.ini file present to re-direct this utility to another directory from the one
                // we have detected.  Look for the Toolbox Data Location in the registry.
                string tbox_data_path = string.Empty;
                TbReg tbox_gen_registry = new TbReg("General");
                if (tbox_gen_registry.GetStringValue("Toolbox Data Location", ref tbox_data_path))
                {
                    // Ensures a single separator, e.g. C:\Data becomes
                    // C:\Data\lang\english\swbrowser.mdb.
                    if (!tbox_data_path.EndsWith(@"\"))
                    {
                        tbox_data_path += @"\";
                    }
                    _toolbox_database_filename = tbox_data_path + @"lang\english\swbrowser.mdb";
                }
                
                // Only an empty registry value leads to the data\databases fallback, and that path
                // is used only when the file exists.
                if (tbox_data_path == string.Empty)
                {
                    // Nothing in the registry, goto Data\Databases and look.
                    if (File.Exists(solidworks_executable_path + @"\data\databases\swbrowser.mdb"))
                    {
                        _toolbox_database_filename = solidworks_executable_path + @"\data\databases\swbrowser.mdb";
                    }
                }
            }

            return true;
        }

        public Form1() {
            InitializeComponent();

            // Reset to NULL
            _toolbox_database_filename = null;

            // Initialize _toolbox_database_filename
            getMDBFilePath();

            // Set default name and path
            if (string.IsNullOrEmpty(_toolbox_database_filename) == false)
            {
                // Derives the output names by replacing the source's extension, e.g.
                // C:\T\swbrowser.mdb gives C:\T\swbrowser.sldedb and C:\T\swbrowserReport.txt.
                // When no default was found, all names stay null and Convert asks for a file.
                fileNamemdb = _toolbox_database_filename;
                fileNamemdbold = fileNamemdb + "old";
                m_txtBoxSource.Text = fileNamemdb;
                FileNameSqlite = fileNamemdb;
                int pos = FileNameSqlite.LastIndexOf('.');
                fileNameSqlite = fileNameSqlite.Remove(pos);
                fileNameSqlite += ".sldedb";
                m_txtBoxDestination.Text = fileNameSqlite;
                fileNameReport = m_txtBoxSource.Text;
                pos = fileNameReport.LastIndexOf('.');
                fileNameReport = fileNameReport.Remove(pos);
                fileNameReport += "Report.txt";
            }
        }

        /// <summary>
        /// Applies the same name derivation to a file the user picks.
        /// </summary>
        private void m_btnSource_Click(object sender, EventArgs e) {

            OpenFileDialog fl = new OpenFileDialog();
            fl.Filter = "MSAccess File|*.mdb";
            if (fl.ShowDialog() == DialogResult.OK) { 
                fileNamemdb = fl.FileName;
                fileNamemdbold = fileNamemdb + "old";
                m_txtBoxSource.Text = fileNamemdb;
                FileNameSqlite = fileNamemdb;
                int pos = FileNameSqlite.LastIndexOf('.');
                fileNameSqlite = fileNameSqlite.Remove (pos);
                fileNameSqlite += ".sldedb";
                m_txtBoxDestination.Text = fileNameSqlite;
                fileNameReport = m_txtBoxSource.Text;
                pos = fileNameReport.LastIndexOf('.');
                fileNameReport = fileNameReport.Remove(pos);
                fileNameReport += "Report.txt";
            }
        }

        private void m_btnConvert_Click(object sender, EventArgs e) {
           
            // An existing destination is copied to its name plus old, replacing any earlier
            // backup, and then deleted, so no tables from an earlier run remain in the
            // destination.
            if (File.Exists(fileNameSqlite)) {
                string filenameBak = fileNameSqlite + "old";
                if (File.Exists(filenameBak)) {
                    File.Delete(filenameBak);
                }
                File.Copy (fileNameSqlite, filenameBak); // backup existed db
                File.Delete(fileNameSqlite);
            }
            if (fileNamemdb != null)
            {
                if (File.Exists(fileNamemdb))
                {
                    // Creating the exporter connects to the source and reads its table list before
                    // the worker starts.
                    m_AccessExporter = new CMSAccessDBExporter(fileNamemdb);

                    m_SQLiteImpoter = new CSQLiteDBImpoter(fileNameSqlite);
                    m_reporter = new CDataMigrationReporter(fileNameReport);

                    // These controls stay locked until bkgWorker_RunWorkerCompleted unlocks them.
                    m_btnConvert.Enabled = false;
                    m_btnSource.Enabled = false;
                    m_txtBoxSource.ReadOnly = true;
                    bkgWorker.RunWorkerAsync(m_strTableName);
                }
                else
                {
                    MessageBox.Show(fileNamemdb + "this input File does not exist.", "Warning", MessageBoxButtons.OK);
                }
            }
            else
            {
                MessageBox.Show("Please select the input .mdb file.", "Warning", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs on the worker thread. A table counts as failed at the first step that returns
        /// false, and its later steps are skipped. When only the insert step fails, the table made
        /// by importTableSchema still exists in the destination.
        /// </summary>
        private void bkgWorker_DoWork(object sender, DoWorkEventArgs e) {
            
            int numTables = m_AccessExporter.MSAccessDB.getNumberOfTables();
            m_reporter.NumberOfSrcTables = numTables;

            m_progressBar.Minimum = 0;
            m_progressBar.Maximum = 100;
            
            // With zero source tables the loop never runs, so the percentage below never divides
            // by zero.
            for (int i = 0; i < m_reporter.NumberOfSrcTables; i++){
                CDBTableData tableData = m_AccessExporter.MSAccessDB.getTable (i);
                // ProgressChanged reads a copy of these two fields taken when progress is reported.
                m_isImportSuc = m_AccessExporter.MSAccessDB.getColList(tableData);
                m_strTableName = tableData.Name;
           
                if (m_isImportSuc) {
                    m_isImportSuc = m_AccessExporter.MSAccessDB.getRowList(tableData); // Add row data
                    if (m_isImportSuc) {
                        m_isImportSuc = m_SQLiteImpoter.importTableSchema(tableData);
                        if (m_isImportSuc) {
                            m_isImportSuc = m_SQLiteImpoter.importTableData(tableData);
                            if (m_isImportSuc) {
                                m_reporter.NumberOfSuccededTables++;
                            }
                            else { 
                                m_reporter.NumberOfFailedTables++;
                                m_reporter.FailedTableNames.Add(tableData.Name);
                            }
                        }
                        else {
                            m_reporter.FailedTableNames.Add(tableData.Name);
                            m_reporter.NumberOfFailedTables++;
                        }
                    }
                    else {
                        m_reporter.FailedTableNames.Add (tableData.Name);
                        m_reporter.NumberOfFailedTables++;
                    }
                }
                else {
                    m_reporter.FailedTableNames.Add (tableData.Name);
                    m_reporter.NumberOfFailedTables++;
                }
                
                // Integer percentage of tables handled so far, e.g. 3 of 7 gives 300 / 7 = 42. The
                // last table always gives 100.
                int progress = (m_reporter.NumberOfFailedTables + m_reporter.NumberOfSuccededTables) * 100 / m_reporter.NumberOfSrcTables;
                bkgWorker.ReportProgress(progress, new KeyValuePair<string, bool>(m_strTableName, m_isImportSuc));
            }
        }
   
        /// <summary>
        /// Runs on the UI thread. The counts are read from the reporter as they stand now, while
        /// the table name and result come from the pair passed in UserState.
        /// </summary>
        private void bkgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            
            this.m_progressBar.Value = e.ProgressPercentage;
            this.lbl_perComplete.Text = e.ProgressPercentage.ToString() + "%";

            string succedTables = "Number Of Tables Exported: " + m_reporter.NumberOfSuccededTables.ToString();
            m_LableProgress.Text = succedTables;
            // The failed-count label changes only after the first failure.
            if (m_reporter.NumberOfFailedTables > 0) {
                string failedTables = "Number Of Tables Failed: " + m_reporter.NumberOfFailedTables.ToString();
                m_lableFailed.Text = failedTables;
            }

            KeyValuePair<string, bool> tableState = (KeyValuePair<string, bool>)e.UserState;
            if (tableState.Value) {
                this.m_listBoxReport.Items.Add (tableState.Key);
            }
            else {
                this.m_listBoxFailed.Items.Add (tableState.Key);
            }
        }

        /// <summary>
        /// Runs after DoWork ends, even when it threw. It writes the report unless DoWork threw,
        /// in which case it shows the error, then closes both databases and unlocks the controls.
        /// </summary>
        private void bkgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                MessageBox.Show(e.Error.Message, "Error", MessageBoxButtons.OK);
            }
            else {
                m_reporter.createReportLog();
            }
            m_reporter.closeReportFile();
            m_SQLiteImpoter.CloseSQLConn();
            m_AccessExporter.CloseMDBConn();
            m_btnConvert.Enabled = true;
            m_btnSource.Enabled = true;
            m_txtBoxSource.ReadOnly = false;
        }

        private void m_btnReport_Click (object sender, EventArgs e) {
            Form2 frm2 = new Form2();
            frm2.ShowDialog();
        }
    }
}
