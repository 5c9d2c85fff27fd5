/*
 * Starts the WPF application from Main and builds one navigation window. It then opens the browser
 * database, the part library, the settings, the access control and the hole wizard tree, which
 * pages read through the App properties. A command-line argument is stored for the library page
 * and makes startup go straight to page 2 instead of the main navigation page. Each set of
 * CurrentPage creates a fresh page, and closing the main window asks to save when the tree,
 * settings or library report changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    /// <summary>
    /// The toolbox configuration tool: opens the browser database and the part library, holds the
    /// settings, the access control and the hole wizard tree, and shows the pages in one
    /// navigation window. An argument names the library item to open on the library page.
    /// </summary>
    public class tbConfigureApp : Application
    {
        /// <summary>
        /// Set from the first command-line argument in Main, and the flag below records that one
        /// was given.
        /// </summary>
        public string _taskpane_rmbitem = string.Empty;
        public bool _expand_taskpane_rmbitem;

        int _current_page;
        DbDatabase _database;
        ToolboxLibrary _library;
        ToolboxSettings _settings;
        HwTopNode _top_node;
        AccessControl _access_control;
        StringTranslator _translator = new StringTranslator();

        /// <summary>
        /// WPF needs its UI thread in a single-threaded apartment, hence STAThread on the entry
        /// point.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            tbConfigureApp app = new tbConfigureApp();
            if (args.Length > 0)
            {
                app._taskpane_rmbitem = args[0];
                app._expand_taskpane_rmbitem = true;
            }
            app.Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The English string dictionary must be merged before the first GetResourceString
            // call, or lookups fall back to the enum names.
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("pack://application:,,,/lang/english/ToolboxConfigurationStrings.xaml") });

            NavigationWindow window = new NavigationWindow();
            window.Title = GetResourceString(ResourceStrings.msgBoxTitle);
            window.Width = 1000;
            window.Height = 700;
            window.Closing += OnMainWindowClosing;
            MainWindow = window;
            // The window is shown before the database opens, so it is already MainWindow when the
            // error boxes below appear.
            window.Show();

            string sError = string.Empty;
            _database = new DbDatabase(AppUtils.GetToolboxDatabaseFilename());
            // A database that cannot be opened ends the application, while a library that fails to
            // initialize is only reported and startup goes on.
            if (!_database.Open(false, ref sError))
            {
                TbMessageBox.Show(GetResourceString(ResourceStrings.errFailedToOpenDatabase) + " " + sError);
                Shutdown();
                return;
            }
            _library = new ToolboxLibrary();
            ErrorEnums eError = _library.Initialize(AppUtils.GetToolboxFolder());
            if (eError != ErrorEnums.eOk)
            {
                TbMessageBox.Show(ErrorString.Lookup(eError));
            }
            _settings = new ToolboxSettings();
            _access_control = new AccessControl(_database);
            _top_node = new HwTopNode(_database);

            if (_expand_taskpane_rmbitem)
                CurrentPage = 2;
            else
                window.Navigate(new PageMainNavigation());
        }

        void OnMainWindowClosing(object sender, CancelEventArgs e)
        {
            // Each part is checked for null, so a close that comes before startup has created them
            // asks nothing.
            bool bNeedsSave = (_top_node != null && _top_node.NeedsSave) || (_settings != null && _settings.IsDirty) || (_library != null && _library.IsDirty);
            if (bNeedsSave)
            {
                MessageBoxResult result = TbMessageBox.ShowByKey(ResourceStrings.msgSaveChanges, MessageBoxButton.YesNoCancel);
                // Cancel keeps the window open, and so does Yes when Save returns false. No closes
                // without saving.
                e.Cancel = result == MessageBoxResult.Cancel || (result == MessageBoxResult.Yes && !Save());
            }
        }

        /// <summary>
        /// Saves the hole wizard tree, the settings, the library files and, in a vault, checks the
        /// database back in.
        /// </summary>
        public bool Save()
        {
            // Every step runs even when an earlier one fails, and each failure clears bOk. The
            // vault check-in dialog runs whatever bOk is.
            bool bOk = _top_node.Save();
            string sError = string.Empty;
            if (!_settings.Save(ref sError))
            {
                TbMessageBox.Show(sError);
                bOk = false;
            }
            if (_library.IsDirty)
            {
                // The library is written through the WindowSave dialog, whose SaveResults and
                // ErrorString are read after it closes.
                WindowSave wndSave = new WindowSave(_library);
                wndSave.ShowDialog();
                if (wndSave.SaveResults != ErrorEnums.eOk)
                {
                    TbMessageBox.Show(wndSave.ErrorString);
                    bOk = false;
                }
            }
            PDMWEToolBoxUtils pdm = ToolboxLibrary.PDMUtils;
            if (pdm != null && pdm.IsValid() && pdm.IsFileInVault(AppUtils.GetToolboxDatabaseFilename()))
            {
                new WindowSaveDatabase(pdm, AppUtils.GetToolboxDatabaseFilename()).ShowDialog();
            }
            return bOk;
        }

        public string GetResourceString(ResourceStrings eString)
        {
            // A key missing from the resources yields the enum name itself, so a string is always
            // returned.
            return TryFindResource(eString.ToString()) as string ?? eString.ToString();
        }

        /// <summary>
        /// 1 hole wizard standards, 2 part library, 3 user settings, 4 permissions, 5 smart
        /// fasteners. The permissions page asks for the password when one is set.
        /// </summary>
        public int CurrentPage
        {
            get { return _current_page; }
            set
            {
                // A value outside 1 to 5 leaves page null, so nothing is navigated and CurrentPage
                // keeps its old value.
                Page page = null;
                switch (value)
                {
                    case 1:
                        page = new PageHoleWizard_c();
                        break;
                    case 2:
                        page = new PageToolboxData_c();
                        break;
                    case 3:
                        page = new PageSettings(3);
                        break;
                    case 4:
                        // Page 4 needs a login only when a password is set and nobody is logged
                        // in. A login window closed without success returns before _current_page
                        // changes.
                        if (_access_control.PasswordSet && !_access_control.LoggedIn && new WindowLogin(_access_control).ShowDialog() != true)
                            return;
                        page = new PageSettings(4);
                        break;
                    case 5:
                        page = new PageSettings(5);
                        break;
                }
                if (page != null)
                {
                    _current_page = value;
                    ((NavigationWindow)MainWindow).Navigate(page);
                }
            }
        }

        public void ShowHelp(string sTopic)
        {
            // A null topic becomes an empty name, which gives the help folder itself. File.Exists
            // is false for a folder, so nothing opens.
            string sFile = Path.Combine(ExeFolder, "lang", "english", "toolbox", sTopic ?? string.Empty);
            if (File.Exists(sFile))
            {
                Process.Start(sFile);
            }
        }

        static string ExeFolder
        {
            // The folder of the running executable, taken from the main module's file path. Help
            // and material paths are built under it.
            get { return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName); }
        }

        /// <summary>
        /// The host's material databases, read for material custom properties.
        /// </summary>
        public string MaterialPath
        {
            get { return Path.Combine(ExeFolder, "lang", "english", "sldmaterials"); }
        }

        public DbDatabase Database
        {
            get { return _database; }
        }

        public ToolboxLibrary ToolboxLibrary
        {
            get { return _library; }
        }

        public ToolboxSettings Settings
        {
            get { return _settings; }
        }

        public HwTopNode TopNode
        {
            get { return _top_node; }
        }

        public AccessControl ToolboxAccessControl
        {
            get { return _access_control; }
        }

        public StringTranslator StringTranslator
        {
            get { return _translator; }
        }
    }

    /// <summary>
    /// Translates database names (table columns) through the language dictionary; without an
    /// entry the text stays as it is.
    /// </summary>
    public class StringTranslator
    {
        public bool TranslateString(string sInput, ref string sOutput)
        {
            // Looks the input up as a resource key in the application's resources, including the
            // merged language dictionary. On a miss, sOutput keeps whatever the caller passed in.
            string sTranslated = Application.Current.TryFindResource(sInput) as string;
            if (sTranslated == null)
                return false;
            sOutput = sTranslated;
            return true;
        }
    }

    /// <summary>
    /// Lets the dispatcher run everything queued at the given priority or above.
    /// </summary>
    public static class WaitForPriority
    {
        public static void Wait(System.Windows.Threading.DispatcherPriority priority)
        {
            // The empty delegate does nothing, and Invoke returns only after the dispatcher has
            // reached it in its queue at this priority.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(priority, new Action(delegate { }));
        }
    }
}
