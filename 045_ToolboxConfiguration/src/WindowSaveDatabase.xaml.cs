/*
 * Checks one file in through the PDM utilities on a BackgroundWorker while a progress bar runs
 * from 0 to 100. The work starts when the window loads. A failed check-in is reported in a message
 * box from the worker. An exception is reported in one from the completion handler, which then
 * closes the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowSaveDatabase.xaml
    /// </summary>
    public partial class WindowSaveDatabase : Window
    {
        System.ComponentModel.BackgroundWorker _worker_thread;
        string  iFile;
        sldtoolboxdata.PDMWEToolBoxUtils iPdm;

        public WindowSaveDatabase(sldtoolboxdata.PDMWEToolBoxUtils pdm, string sFile)
        {
            this.Owner = App.MainWindow;
            this.InitializeComponent();

            this.iPdm = pdm;
            this.iFile = sFile;

            this._worker_thread = new System.ComponentModel.BackgroundWorker();
            this._worker_thread.DoWork += new System.ComponentModel.DoWorkEventHandler(_worker_thread_CheckIn_DoWork);
            this._worker_thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_worker_thread_CheckIn_RunWorkerCompleted);
            this._worker_thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(_worker_thread_CheckIn_ProgressChanged);
            this._worker_thread.WorkerSupportsCancellation = true;
            this._worker_thread.WorkerReportsProgress = true;

            this.ctlProgress.Maximum = 100;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = App.GetResourceString(ResourceStrings.msgBoxTitle);
            this.ctlLabel.Content = App.GetResourceString(ResourceStrings.textSavingDatabase);
            this._worker_thread.RunWorkerAsync();
        }
        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            // Only sets CancellationPending; the check-in receives the worker, and stopping early
            // is up to it.
            this._worker_thread.CancelAsync();
        }

        void _worker_thread_CheckIn_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Each report adds 18 whatever percentage it carries; WPF clamps Value to Maximum, so
            // six reports reach 108 and show as 100.
            this.ctlProgress.Value+= 18;
            
        }
        void _worker_thread_CheckIn_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives here and is shown with the file name; the
            // window closes either way.
            if (e.Error != null)
            {
                MessageBox.Show(this,
                            string.Format(App.GetResourceString(ResourceStrings.errUnableToCheckInFile),
                            iFile, e.Error.Message),
                            App.GetResourceString(ResourceStrings.msgBoxTitle),
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
            }
            this.Close();
        }
        void _worker_thread_CheckIn_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string sErrorMsg = "";
            
            long lLibId =0;
            // A false return is treated as failure, and sErrorMsg is formatted into the message
            // beside the file name.
            if (iPdm.CheckInFile(iFile,
                            true,
                            lLibId,
                            true,
                            this._worker_thread,
                            ref sErrorMsg) == false)
            {
                // This box is shown from the worker thread and has no owner window.
                MessageBox.Show(string.Format(App.GetResourceString(ResourceStrings.errUnableToCheckInFile),
                            iFile,sErrorMsg),
                            App.GetResourceString(ResourceStrings.msgBoxTitle),
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
            }
            // The final report advances the bar; the 70 ms sleep then delays completion, and with
            // it Close, so that step is visible briefly.
            this._worker_thread.ReportProgress(100);
            System.Threading.Thread.Sleep(70);
        }
        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
    }
}
