/*
 * Starts the toolbox updater as a WPF application. It reads a database-format flag from the
 * registry and takes the toolbox folder, installation media folder and database file either from
 * the command line or from AppUtils defaults. It then configures a ToolboxUpdateManager and shows
 * the updater window. With two or three arguments the run is automatic, and the manager is
 * initialized first; if initialization fails the app shuts down. The update log file is checked
 * out during Startup and checked in by the Exit handler, so both handlers depend on the
 * updateManager field. An assembly resolver loads the two interop DLLs from fixed locations.
 */
using System;
using System.Windows;
using sldtoolboxdata;

namespace ralrovik
{
    public class RalroVikApp : Application
    {
        private ToolboxUpdateManager updateManager;
        /// <summary>
        /// Set once in Startup from the registry flag. It picks the .sldedb or the .mdb database
        /// file and is passed on to the manager.
        /// </summary>
        private bool _use_sqlitedb;

        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static void Main()
        {
            RalroVikApp application = new RalroVikApp();
            application.Startup += new StartupEventHandler(application.RalroVikApp_Startup);
            application.Exit += new ExitEventHandler(application.RalroVikApp_Exit);
            application.Run();
        }

        /// <summary>
        /// Runs on every shutdown, including the Shutdown call made after a failed Initialize. It
        /// checks in the log file that Startup checked out.
        /// </summary>
        void RalroVikApp_Exit(object sender, ExitEventArgs e)
        {
            updateManager.CheckInUpateLogFile();
        }

        void RalroVikApp_Startup(object sender, StartupEventArgs e)
        {
            bool bRunAutomatically = false;
            String zipFileFolder = String.Empty;
            String belnezoToolboxFolder = String.Empty;
            String belnezoToolboxDatabase = String.Empty;

            // check to see if we are sqlite-enabled. this will drive the database we use.
            TbReg treg = new TbReg("Solidworks Toolbox Browser");
            // Starts true and is passed by reference. When GetBoolValue returns true, the value it
            // left here is written back. Otherwise the registry value is set to true, and this
            // variable keeps whatever the call left in it.
            bool newInstall = true;
            if (treg.GetBoolValue("UseSQLITEDB", ref newInstall)) {
                // already here;
                treg.SetValue("UseSQLITEDB", newInstall);
            } else {
                // registry could be wiped due to sqlite db changes. default to new installation so we are sure we update to the sqlite db.
                treg.SetValue("UseSQLITEDB", true);
            }

            String strNewInstall = String.Empty;

            bool isNewInstall = false;

            // Despite its name, newInstall chooses the database format here. New-install mode
            // comes only from the third argument.
            _use_sqlitedb = newInstall;

            // With three arguments they are: toolbox folder, installation media folder, and a
            // new-install flag. The flag counts only when it is exactly "TRUE" or "true", so
            // "True" leaves it false.
            if (e.Args.Length == 3)
            {
                belnezoToolboxFolder = e.Args[0];
                zipFileFolder = e.Args[1];
                strNewInstall = e.Args[2];
                if (!String.IsNullOrEmpty(strNewInstall) && !String.IsNullOrWhiteSpace(strNewInstall)) {
                    if (strNewInstall.Equals("TRUE") || strNewInstall.Equals("true")) {
                        isNewInstall = true;
                    }
                }

                if (!belnezoToolboxFolder.EndsWith("\\"))
                {
                    belnezoToolboxFolder += "\\";
                }
                if (!zipFileFolder.EndsWith("\\"))
                {
                    zipFileFolder += "\\";
                }
                if (_use_sqlitedb) {
                    belnezoToolboxDatabase = belnezoToolboxFolder + @"lang\english\swbrowser.sldedb";
                } else {
                    belnezoToolboxDatabase = belnezoToolboxFolder + @"lang\english\swbrowser.mdb";
                }
                bRunAutomatically = true;
            }
            else if (e.Args.Length == 2)
            {
                belnezoToolboxFolder = e.Args[0];
                zipFileFolder = e.Args[1];
                if (!belnezoToolboxFolder.EndsWith("\\"))
                {
                    belnezoToolboxFolder += "\\";
                }
                if (!zipFileFolder.EndsWith("\\"))
                {
                    zipFileFolder += "\\";
                }
                if (_use_sqlitedb) {
                    belnezoToolboxDatabase = belnezoToolboxFolder + @"lang\english\swbrowser.sldedb";
                } else {
                    belnezoToolboxDatabase = belnezoToolboxFolder + @"lang\english\swbrowser.mdb";
                }
                bRunAutomatically = true;
            }
            else
            {
                // With any other number of arguments, the folder and database come from AppUtils,
                // zipFileFolder stays empty and the run is interactive.
                belnezoToolboxFolder = AppUtils.GetBaseToolboxFolder();
                if (_use_sqlitedb) {
                    belnezoToolboxDatabase = AppUtils.GetToolboxSQLiteDatabaseFilename();
                } else {
                    belnezoToolboxDatabase = AppUtils.GetToolboxDatabaseFilename();
                }
            }

            // Registered before the manager is created, so any later failed load of the interop
            // assemblies reaches the resolver.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            updateManager = new ToolboxUpdateManager();
            updateManager.UseSQLiteDB = _use_sqlitedb;
            updateManager.RunAutomatically = bRunAutomatically;
            updateManager.ToolboxUpdateFolder = belnezoToolboxFolder + "updates\\";
            updateManager.ToolboxFolder = belnezoToolboxFolder;
            updateManager.ZipFileFolder = zipFileFolder;
            updateManager.ToolboxDatabaseFilename = belnezoToolboxDatabase;
            // Checked out before Initialize and before the log lines below are written; the Exit
            // handler checks it in again.
            updateManager.CheckoutUpateLogFile();

            if (isNewInstall) {
                updateManager.NewInstallation = true;
            } else {
                updateManager.NewInstallation = false;
            }

            if (bRunAutomatically)
            {
                // Only automatic runs initialize here, and they pass null. On failure the window
                // is never shown, and the Exit handler still runs.
                if (!updateManager.Initialize(null))
                {
                    Current.Shutdown();
                    return;
                }
            }


            updateManager.LogError("################################");
            updateManager.LogError("Starting update");
            updateManager.LogError("Toolbox update folder: " + updateManager.ToolboxUpdateFolder);
            updateManager.LogError("Toolbox folder: " + updateManager.ToolboxFolder);
            updateManager.LogError("Installation Media Location: " + updateManager.ZipFileFolder);
            updateManager.LogError("Database: " + updateManager.ToolboxDatabaseFilename);
            updateManager.LogError("Run from IM: " + updateManager.RunAutomatically.ToString());
            // ShowDialog blocks inside the Startup handler until the updater window closes. The
            // window uses the same manager and run mode.
            UpdaterWindow updaterwindow = new UpdaterWindow(updateManager);
            updaterwindow.RunAutomatically = bRunAutomatically;
            updaterwindow.ShowDialog();
        }

        private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Lower-cased so the substring tests match whatever casing the requested name uses. A
            // name that matches neither test gets null, so that load stays failed.
            String arg = args.Name.ToLower();
            if (arg.Contains("swdocumentmgr"))
            {
                // Loads the document-manager interop from the solidworks shared folder under
                // Common Program Files.
                return System.Reflection.Assembly.LoadFrom(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles)
                    + "\\solidworks shared\\solidworks.interop.swdocumentmgr.dll");
            }
            else if (arg.Contains("solidworks.interop.sldworks"))
            {
                // if we can't find the DLL and it's supposedly the SLDWORKS interop, check the current executable path
                String exePath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                // check for trailing backslash - sometimes this will not always find the solidworks.interop.sldworks.dll
                // let's just check our side
                if (!exePath.EndsWith("\\")) 
                {
                    exePath += "\\";
                }
                exePath += "solidworks.interop.sldworks.dll";
                return System.Reflection.Assembly.LoadFrom(exePath);
            }
            return null;
        }


        /// <summary>
        /// Returns the format flag chosen in Startup; it is false until Startup has run.
        /// </summary>
        public bool getIsSQLite() {
            return _use_sqlitedb;
        }

        public RalroVikApp()
        {
        }
    }
}
