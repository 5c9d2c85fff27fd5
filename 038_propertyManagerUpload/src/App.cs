using System;
using System.Windows;

namespace propertyManagerUpload
{
    /// <summary>
    /// The application object; the workers reach the portal's services through its manager.
    /// It is no Application subclass, so that the workers and their tests load it where WPF is
    /// missing; Main runs a plain Application.
    /// </summary>
    public partial class App
    {
        public static webServiceManager_c webServiceManager;
        public static appSettings_c settings;

        /// <summary>
        /// Reads the portal's service root for the host version, the saved credentials, and sets
        /// the manager the workers use. False when the configurator file names no service root.
        /// </summary>
        public static bool start(string swVersion)
        {
            settings = new appSettings_c();
            settings.setSWVersion(swVersion);
            settings.load();
            webServiceManager = new webServiceManager_c(settings.baseURL);
            return settings.isValid();
        }

        /// <summary>Started by the host with its version: propertyManagerUpload.exe &lt;version&gt;</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length != 1 || !start(args[0]))
            {
                MessageBox.Show("Usage: propertyManagerUpload <host version>; the configurator file of that version names the service root.");
                return;
            }
            new Application().Run(new uploadWindow());
            webServiceManager.clear();
        }
    }
}
