using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace sldtoolboxdata
{
    /// <summary>
    /// Helper functions for locating the toolbox folders
    /// </summary>
    public class AppUtils
    {
        /// <summary>
        /// Win32 INI reader; it copies at most size-1 characters into retVal and returns the number
        /// copied.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Returns the SolidWorks version this assembly was built for
        /// </summary>
        /// <returns>The version string, or an empty string if none is set</returns>
        public static string GetSolidworksVersion()
        {
            // Only the exact SwVersionAttribute type matches; an attribute derived from it is
            // skipped.
            foreach (Attribute attr in Assembly.GetExecutingAssembly().GetCustomAttributes(true))
            {
                if (attr.GetType() == typeof(SwVersionAttribute))
                {
                    SwVersionAttribute versionAttr = attr as SwVersionAttribute;
                    return versionAttr.Version;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the base toolbox data folder, always ending with a backslash
        /// </summary>
        public static string GetBaseToolboxFolder()
        {
            string sInstallDir = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            // An INI file in the toolbox folder next to the running executable takes precedence
            // over the registry setting.
            string sIniFile = sInstallDir + "\\toolbox\\tbox.ini";
            string sFolder = sInstallDir + "\\toolbox\\data\\";
            if (System.IO.File.Exists(sIniFile))
            {
                StringBuilder sb = new StringBuilder(255);
                // A value longer than 254 characters is cut off. If the key is absent, "NONE" is
                // returned and used as the folder name.
                GetPrivateProfileString("Configuration", "ToolboxPartFolder", "NONE", sb, 255, sIniFile);
                sFolder = sb.ToString();
            }
            else
            {
                TbReg reg = new TbReg("General");
                // The install-relative data folder is passed in as the starting value.
                reg.GetStringValue("Toolbox Data Location", ref sFolder);
            }
            if (!sFolder.EndsWith("\\"))
            {
                sFolder += "\\";
            }
            return sFolder;
        }

        public static string GetToolboxUpdatesFolder()
        {
            return GetBaseToolboxFolder() + "updates\\";
        }

        public static string GetToolboxFolder()
        {
            return GetBaseToolboxFolder() + "browser\\";
        }

        public static string GetToolboxDatabaseFilename()
        {
            return GetBaseToolboxFolder() + "lang\\english\\swbrowser.mdb";
        }

        /// <summary>
        /// The SQLite conversion of the browser database, beside the Access file.
        /// </summary>
        public static string GetToolboxSQLiteDatabaseFilename()
        {
            return GetBaseToolboxFolder() + "lang\\english\\swbrowser.sldedb";
        }
    }
}
