/*
 * Runs the window that first loads and then applies toolbox updates, using one BackgroundWorker
 * for both phases. DoWork asks the update manager whether updates are loaded: if not, it
 * initializes them, otherwise it processes them. When a run completes, iLoadedUpdates becomes
 * true, which changes how later progress reports are shown, from a progress bar count to scrolling
 * the list or showing a message. One button starts processing or, while the worker is busy, asks
 * it to cancel. In automatic mode the window hides, starts the worker on load and shuts the
 * application down when that run ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.IO;
using ralrovik;
using System.ComponentModel;
using System.Windows.Input;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Interaction logic for UpdaterWindow.xaml
    /// </summary>
    public partial class UpdaterWindow : Window
    {
        /// <summary>
        /// Row chosen through iSetSelectedItem from the element that raised a list event; null
        /// until a row is found.
        /// </summary>
        private ToolboxUpdateFile   iCurrentToolboxUpdateFile;
        private ToolboxUpdateManager iUpdateManager;
        private BackgroundWorker    iWorkerThread;
        private System.Windows.Data.CollectionViewSource iCvs;
        /// <summary>
        /// False until the first run completes; until then every progress report only advances the
        /// progress bar.
        /// </summary>
        private bool                iLoadedUpdates = false;
        /// <summary>
        /// Must be set before Loaded fires, because UpdaterWindow_Loaded reads it once to pick the
        /// startup path.
        /// </summary>
        private bool                iRunAutomatically = false;

        public UpdaterWindow(ToolboxUpdateManager updateManager)
        {
            InitializeComponent();
            iUpdateManager = updateManager;
            this.DataContext = iUpdateManager;
            // One progress report per update during loading fills the bar exactly, assuming
            // UpdateCount matches the number of reports.
            ctlProgress.Maximum = updateManager.UpdateCount;

            // Setup the event handlers for the background updates
            iWorkerThread = new BackgroundWorker();
            iWorkerThread.WorkerSupportsCancellation = true;
            iWorkerThread.WorkerReportsProgress = true;
            iWorkerThread.DoWork += new DoWorkEventHandler(iWorkerThread_DoWork);
            iWorkerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(iWorkerThread_RunWorkerCompleted);
            iWorkerThread.ProgressChanged += new ProgressChangedEventHandler(iWorkerThread_ProgressChanged);

            // Setup the filter for the list
            iCvs = (System.Windows.Data.CollectionViewSource)this.Resources["cvsFilterCompleted"];

            this.Loaded += new RoutedEventHandler(UpdaterWindow_Loaded);
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so UI controls can be
        /// touched here. After loading, UserState may be a file or a message, and each case is
        /// checked on its own.
        /// </summary>
        private void iWorkerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!iLoadedUpdates) 
            {
                ctlProgress.Value++;
            }
            else
            {
                // First check if it is a ToolboxUpdateFile.
                ToolboxUpdateFile updateFile = e.UserState as ToolboxUpdateFile;
                if (updateFile != null)
                {
                    this.lvUpdateFiles.ScrollIntoView(updateFile);
                }

                // Next check if it is a string
                string sMessage = e.UserState as string;
                if (!String.IsNullOrEmpty(sMessage))
                {
                    // A TopMost owner keeps the message above other windows, including when this
                    // window is hidden in automatic mode.
                    System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form { TopMost = true }, sMessage);
                }
            }
        }

        private void UpdaterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (RunAutomatically)
            {
                ToolBoxUpdaterWindow.Visibility = System.Windows.Visibility.Hidden;
                iProcessUpdates();
            }
            else
            {
                // The media location panel is shown only when no zip folder is known yet, so the
                // user can browse for one.
                if (String.IsNullOrEmpty(iUpdateManager.ZipFileFolder))
                {
                    spMediaLocation.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    spMediaLocation.Visibility = System.Windows.Visibility.Hidden;
                }
                iWorkerThread.RunWorkerAsync();
            }
        }

        private void filterOutCompleted(object sender, FilterEventArgs e)
        {
            ToolboxUpdateFile file = e.Item as ToolboxUpdateFile;
            // Only completed update files are hidden; other items keep the default Accepted value
            // and stay visible.
            if ((file != null) && (file.UpdateState == UpdateState.eCompleted))
            {
                // To filter out the view pass false.
                e.Accepted = false;
            }
        }

        private void AddFilter(object sender, RoutedEventArgs e)
        {
            iCvs.Filter += new FilterEventHandler(filterOutCompleted);
        }

        private void ClearFilter(object sender, RoutedEventArgs e)
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            iCvs.Filter -= new FilterEventHandler(filterOutCompleted);
        }

        /// <summary>
        /// Runs after either phase, including after a cancel or an exception in DoWork, and puts
        /// the button back to "Process".
        /// </summary>
        private void iWorkerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panelProgress.Visibility = System.Windows.Visibility.Collapsed;
            panelUpdater.Visibility = System.Windows.Visibility.Visible;
            iLoadedUpdates = true;
            buttonProcess.Content = "Process";

            TbReg a = new TbReg("Solidworks Toolbox Browser");

            if (iRunAutomatically)
            {
                RalroVikApp.Current.Shutdown();
            }
        }

        /// <summary>
        /// Runs on a worker thread; the worker is passed on so the manager can report progress and
        /// check for cancel requests.
        /// </summary>
        private void iWorkerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            using (new WaitCursor())
            {
                if (!iUpdateManager.UpdatesLoaded)
                {
                    iUpdateManager.Initialize(iWorkerThread);
                }
                else
                {
                    iUpdateManager.ProcessUpdates(iWorkerThread);
                }
            }
        }

        private void ShowErrors(object sender, RoutedEventArgs e)
        {
            iSetSelectedItem(e.OriginalSource);
            if (iCurrentToolboxUpdateFile != null)
            {
                WindowShowErrors errors = new WindowShowErrors(iCurrentToolboxUpdateFile);
                errors.ShowDialog();
            }
        }

        private void iSetSelectedItem(Object OriginalSource)
        {
            // The click may land on an element nested inside the row, so the tree is walked up to
            // the ListViewItem.
            DependencyObject dObject = GetAncestorByType(OriginalSource as DependencyObject, typeof(ListViewItem));
            ListViewItem item = dObject as ListViewItem;
            if (item == null)
                return;

            this.lvUpdateFiles.SelectedItem = item;
            iCurrentToolboxUpdateFile = item.DataContext as ToolboxUpdateFile;
        }

        /// <summary>
        /// Accepts the chosen folder when it holds a .zip file directly, otherwise its toolbox
        /// subfolder, for example D:\Media then D:\Media\toolbox. ZipFileFolder is set only when
        /// one of them holds zips.
        /// </summary>
        void OnBrowseZipLocation(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The zip files should be in a folder named toolbox under the selected one.
                string sFolder = dialog.SelectedPath;
                bool bFoundZip = iZipFilesExist(sFolder);

                if (!bFoundZip)
                {
                    if (!sFolder.EndsWith("\\"))
                        sFolder = sFolder + "\\";
                    sFolder = sFolder + "toolbox";
                    bFoundZip = iZipFilesExist(sFolder);
                }

                if (!bFoundZip)
                {
                    System.Windows.MessageBox.Show("Toolbox zip files were not found in this folder");
                    return;
                }

                this.tbZipLocation.Text = sFolder;
                iUpdateManager.ZipFileFolder = sFolder;
            }
        }

        /// <summary>
        /// Looks only at files directly in the folder; the extension test ignores case, so ".ZIP"
        /// matches.
        /// </summary>
        private bool iZipFilesExist(string sFolder)
        { 
            if (Directory.Exists(sFolder))
            {
                DirectoryInfo dinfo = new DirectoryInfo(sFolder);
                FileInfo[] fileInfos = dinfo.GetFiles();
                    
                if (fileInfos != null)
                {
                    foreach (FileInfo fileInfo in fileInfos)
                    {
                        if (String.Compare(fileInfo.Extension, ".zip", true) == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        void OnProcessUpdates(object sender, RoutedEventArgs e)
        {
            iProcessUpdates();
        }

        private void iProcessUpdates()
        {
            // CancelAsync only sets a request flag; the wait cursor stays until the manager
            // notices it and the run completes.
            if (iWorkerThread.IsBusy)
            {
                this.Cursor = Cursors.Wait;
                iWorkerThread.CancelAsync();
            }
            else
            {
                buttonProcess.Content = "Cancel";
                iWorkerThread.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Matches the exact runtime type, so subclasses are skipped. Returns the element itself
        /// when it matches, or null after passing the root.
        /// </summary>
        public static DependencyObject GetAncestorByType(DependencyObject element, Type type)
        {
            // Safety check
            if (element == null)
                return null;

            // Check if this is the element we're looking for
            if (element.GetType() == type)
                return element;

            return GetAncestorByType(VisualTreeHelper.GetParent(element), type);
        }

        public bool RunAutomatically
        {
            get
            {
                return iRunAutomatically;
            }
            set
            {
                iRunAutomatically = value;
            }
        }

    }
}
