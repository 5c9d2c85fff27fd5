/*
 * Runs ToolboxLibrary.Save on a BackgroundWorker while showing a progress bar. The worker starts
 * when the window loads, and each progress report advances the bar by one. Completion closes the
 * window, and the caller then reads SaveResults and ErrorString.
 */
using System.Windows;
using System.Windows.Controls;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowSave.xaml
    /// </summary>
    public partial class WindowSave : Window
    {
        System.ComponentModel.BackgroundWorker _worker_thread;
        sldtoolboxdata.ToolboxLibrary                   iLibrary;
        string                          iErrorString;
        sldtoolboxdata.ErrorEnums       iSaveResults;

        public WindowSave(sldtoolboxdata.ToolboxLibrary tbLibrary)
        {
            this.Owner = App.MainWindow;
            this.InitializeComponent();

            this.iLibrary = tbLibrary;

            this._worker_thread = new System.ComponentModel.BackgroundWorker();
            this._worker_thread.DoWork += new System.ComponentModel.DoWorkEventHandler(_worker_thread_DoWork);
            this._worker_thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_worker_thread_RunWorkerCompleted);
            this._worker_thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(_worker_thread_ProgressChanged);
            this._worker_thread.WorkerSupportsCancellation = true;
            this._worker_thread.WorkerReportsProgress = true;
            // The bar has one step per dirty file; when valid PDM utilities are present the
            // maximum doubles, so 5 dirty files give 10.
            this.ctlProgress.Maximum = tbLibrary.DirtyFileCount;

            if (sldtoolboxdata.ToolboxLibrary.PDMUtils != null
            && sldtoolboxdata.ToolboxLibrary.PDMUtils.IsValid())
                this.ctlProgress.Maximum = tbLibrary.DirtyFileCount * 2;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = App.GetResourceString(ResourceStrings.msgBoxTitle);
            this.ctlLabel.Content = App.GetResourceString(ResourceStrings.msgSavingChanges);
            _worker_thread.RunWorkerAsync();
        }
        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            // CancelAsync only raises CancellationPending on the worker; whether work stops early
            // depends on Save, which receives the worker.
            _worker_thread.CancelAsync();
        }

        #region BACKGROUND WORKER THREAD METHODS

        void _worker_thread_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // The reported percentage is ignored; each report adds exactly one step.
            this.ctlProgress.Value += 1;
        }
        void _worker_thread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A save that threw is reported as failed with the exception's message.
            if (e.Error != null)
            {
                iSaveResults = sldtoolboxdata.ErrorEnums.eExceptionCaught;
                iErrorString = e.Error.Message;
            }
            // The window closes on every outcome, including errors and cancellation.
            this.Close();
        }
        void _worker_thread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread; the fields set here are read on the UI thread after
            // RunWorkerCompleted.
            iSaveResults = iLibrary.Save(_worker_thread);
            if (iSaveResults != sldtoolboxdata.ErrorEnums.eOk)
            {
                // ErrorString stays null when the save returns eOk.
                iErrorString = iLibrary.ErrorMessages;
            }
        }
        #endregion

        /// <summary>
        /// Holds Save's return value, or eExceptionCaught when Save threw; read it once the window
        /// has closed.
        /// </summary>
        public sldtoolboxdata.ErrorEnums SaveResults
        {
            get
            {
                return this.iSaveResults;
            }
        }
        public string ErrorString
        {
            get
            {
                return this.iErrorString;
            }
        }
        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
	}
}
