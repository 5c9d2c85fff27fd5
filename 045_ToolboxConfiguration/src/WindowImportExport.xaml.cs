/*
 * Progress dialog that runs one spreadsheet import or export on a BackgroundWorker. The
 * constructor wires the worker's events and stores the file name, the target ToolboxFile and the
 * direction. Window_Loaded sets the label and title and starts the work. DoWork hands the worker
 * to ExcelImportExport so it can report into the progress bar, and completion closes the dialog
 * and shows any error text gathered along the way.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowImportExport.xaml
    /// </summary>
    public partial class WindowImportExport : Window
    {
        sldtoolboxdata.ToolboxFile _the_fastener;
        BackgroundWorker _worker_thread;
        string _filename;
        /// <summary>
        /// Error text, filled by ExcelImportExport through ref or by an exception in DoWork; it
        /// starts empty, so zero length means nothing went wrong.
        /// </summary>
        string _error_msg;
        bool _export;

        public WindowImportExport(string sFilename, sldtoolboxdata.ToolboxFile theFastener, bool bExport)
        {
            InitializeComponent();
            this.Owner = App.MainWindow;
            _worker_thread = new BackgroundWorker();
            _worker_thread.DoWork += new DoWorkEventHandler(_worker_thread_DoWork);
            _worker_thread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_thread_RunWorkerCompleted);
            _worker_thread.ProgressChanged += new ProgressChangedEventHandler(_worker_thread_ProgressChanged);
            // Without this flag, ReportProgress on the worker throws instead of raising
            // ProgressChanged.
            _worker_thread.WorkerReportsProgress = true;
            _filename = sFilename;
            _the_fastener = theFastener;
            _export = bExport;
            _error_msg = "";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_export)
            {
                ctlLabel.Content = string.Format(App.GetResourceString(ResourceStrings.msgExportingSpreadsheet), _the_fastener.Title);
                this.Title = App.GetResourceString(ResourceStrings.textTitleExporting);
            }
            else
            {
                ctlLabel.Content = string.Format(App.GetResourceString(ResourceStrings.msgImportingSpreadsheet), _filename);
                this.Title = App.GetResourceString(ResourceStrings.textTitleImporting);
            }
            // Started only after the window has loaded, so the label and progress bar exist before
            // any progress arrives.
            _worker_thread.RunWorkerAsync();
        }

        void _worker_thread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises ProgressChanged on the UI thread that started it, so the bar
            // can be set directly.
            ctlProgress.Value = e.ProgressPercentage;           
        }

        void _worker_thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The dialog closes first, so any message box appears after the progress window is
            // gone; an exception's message replaces any text from the import or export.
            this.Close();
            if (e.Error != null)
                _error_msg = e.Error.Message;
            //If we had an error, show a message box now, when the progress dialog is closed
            if (_error_msg.Length > 0)
                TbMessageBox.Show(_error_msg);
        }

        /// <summary>
        /// Runs on a thread-pool thread; an exception thrown here reaches the completion handler as
        /// e.Error.
        /// </summary>
        void _worker_thread_DoWork(object sender, DoWorkEventArgs e)
        {
            ExcelImportExport importexport_obj = new ExcelImportExport(_filename, _worker_thread);
            if (_export)
            {
                importexport_obj.Export(_the_fastener, ref _error_msg);
            }
            else
            {
                importexport_obj.Import(_the_fastener, ref _error_msg);
            }
        }

        #region Properties
        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }

        #endregion
        #region Events

        private void onCloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion //Events
    }
}
