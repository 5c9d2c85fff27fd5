/*
 * Shows a small window while a BackgroundWorker runs SwConfigBuilder.BuildConfigs on the given
 * fastener. Loading the window sets the title and label, then starts the worker. When the work
 * completes, the window closes on the UI thread and any error text the builder left is shown
 * afterwards. Cancel only asks the worker to cancel.
 */
using System.ComponentModel;
using System.Windows;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Builds the fastener's configurations (or parts) in the host while it is shown; an error is
    /// shown once it has closed.
    /// </summary>
    public partial class WindowCreateConfigs : Window
    {
        sldtoolboxdata.ToolboxFile _the_fastener;
        BackgroundWorker _worker_thread;
        string _error_msg = string.Empty;

        public WindowCreateConfigs(sldtoolboxdata.ToolboxFile theFastener)
        {
            InitializeComponent();
            this.Owner = App.MainWindow;
            _the_fastener = theFastener;
            _worker_thread = new BackgroundWorker();
            _worker_thread.WorkerSupportsCancellation = true;
            _worker_thread.DoWork += delegate
            {
                // The builder is handed the worker itself. _error_msg is written here on the
                // worker thread and read only in RunWorkerCompleted, after the work has finished.
                SwConfigBuilder builder = new SwConfigBuilder(_the_fastener, _worker_thread);
                if (!builder.BuildConfigs())
                    _error_msg = builder.ErrorMessage ?? string.Empty;
            };
            _worker_thread.RunWorkerCompleted += delegate
            {
                this.Close();
                if (_error_msg.Length > 0)
                    TbMessageBox.Show(_error_msg);
            };
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            bool bParts = App.Settings.CreateParts;
            this.Title = App.GetResourceString(bParts ? ResourceStrings.textCreatingParts : ResourceStrings.textCreatingConfigs);
            ctlLabel.Content = _the_fastener.Title;
            _worker_thread.RunWorkerAsync();
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            _worker_thread.CancelAsync();
        }

        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
    }
}
