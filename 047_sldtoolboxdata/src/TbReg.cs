/*
 * Reads and writes settings under the registry path software\<root>\<version>\<subkey>, with typed
 * getters and setters. The root name is resolved once per process from a reg.ini beside the
 * running executable and cached in a static field that every instance shares. The version string
 * is fixed at construction. Every getter goes through GetVersionKey, which falls back from the
 * current version to a fixed list of older version keys, so values written before an upgrade can
 * still be read. Every setter stores text, and only in the current user's key for the current
 * version; Test runs a read, write and restore round trip.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Windows;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
    public class TbReg
    {
        /// <summary>
        /// Process-wide cache of the root name; empty means not yet resolved, and
        /// getRootRegistryName fills it on first use.
        /// </summary>
        private static string sRootRegistryName = "";
        private string _appname;
        private string _version;
        /// <summary>
        /// Leaf key under the version key; the SubKey setter can replace it, which redirects all
        /// later reads and writes on this instance.
        /// </summary>
        private string _subkey;

        /// <summary>
        /// Win32 ini reader: copies at most size characters of the value into retVal, or the
        /// default when the key is absent.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        public TbReg(string sSubKey)
        {
            _appname = getRootRegistryName();
            _version = "solidworks " + sldtoolboxdata.AppUtils.GetSolidworksVersion();
            _subkey = sSubKey;
        }

        private string getRootRegistryName()
        {
            // The default root is stored before the ini is checked, so later calls skip the file
            // even when it is missing.
            if (String.IsNullOrEmpty(sRootRegistryName))
            {
                sRootRegistryName = "solidworks";
                string sExeFileDir = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                string sIniFile = sExeFileDir + "\\" + "reg.ini";

                if (File.Exists(sIniFile))
                {
                    StringBuilder v1 = new StringBuilder(255);
                    // A missing section or key returns an empty string, which fails the length
                    // check below, so the default root stays.
                    GetPrivateProfileString("OEMNAME", "OEMREGISTRYNAME", "", v1, 255, sIniFile);
                    string oemName = v1.ToString();
                    // Names of three characters or fewer are ignored: "abc" keeps the default,
                    // "abcd" replaces it.
                    if (oemName.Length > 3)
                    {
                        sRootRegistryName = oemName;
                    }
                }
            }
            return sRootRegistryName;
        }

        /// <summary>
        /// Expects the description property to be "Description", Modal Commands to be 1 and Ask
        /// Regen to be false. Each mismatch writes one ERROR line and makes the result false, but
        /// the later checks still run.
        /// </summary>
        internal bool Test(System.IO.StreamWriter sw)
        {
            bool bRet = true;

            try
            {
                string sValue = "";
                if (!GetStringValue("Custom property used as description", ref sValue) || String.Compare(sValue, "Description") != 0)
                {
                    bRet = false;
                    sw.WriteLine("ERROR:  Didn't get expected string value from registry");
                }

                int nValue = 0;
                if (!GetIntValue("Modal Commands", ref nValue) || nValue != 1)
                {
                    bRet = false;
                    sw.WriteLine("ERROR:  Didn't get expected int value from registry");
                }

                bool b_Value = false;
                if (!GetBoolValue("Ask Regen", ref b_Value) || (b_Value != false))
                {
                    bRet = false;
                    sw.WriteLine("ERROR:  Didn't get expected bool value from registry");
                }

                // Test setting the values
                SetValue("Custom property used as description", "Description2");
                if (!GetStringValue("Custom property used as description", ref sValue) || String.Compare(sValue, "Description2") != 0)
                {
                    bRet = false;
                    sw.WriteLine("ERROR:  Didn't get expected set string value from registry");
                }

                // Each set check is followed by writing the expected starting value back, so the
                // next run finds the same state; an exception skips the remaining restores.
                SetValue("Custom property used as description", "Description");
                SetValue("Modal Commands", 2);
                if (!GetIntValue("Modal Commands", ref nValue) || nValue != 2)
                {
                    bRet = false;
                    sw.WriteLine("ERROR:  Didn't get expected set int value from registry");
                }

                SetValue("Modal Commands", 1);
                SetValue("Ask Regen", true);
                if (!GetBoolValue("Ask Regen", ref b_Value) || (b_Value != true))
                {
                    bRet = false;
                    sw.WriteLine("ERROR:  Didn't get expected set bool value from registry");
                }

                SetValue("Ask Regen", false);
            }
            catch (Exception e)
            {
                sw.WriteLine("ERROR:  Caught exception in TbReg, " + e.Message);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Lookup order: the current version under HKEY_CURRENT_USER, then under
        /// HKEY_LOCAL_MACHINE, then the older version names newest first, under the current user
        /// only. The first non-null value wins. Returns null when nothing is found or when any step
        /// throws; with bReadOnly false the keys are opened writable, so a key the user cannot
        /// write also yields null.
        /// </summary>
        private object GetVersionKey(string sKeyName, bool bReadOnly)
        {
            RegistryKey rk = null;
            object oRet = null;

            // Try to find the setting in the current version
            string sVersionKey = @"software\" + _appname + @"\" + _version + @"\" + _subkey;
            try
            {
                rk = Registry.CurrentUser.OpenSubKey(sVersionKey, !bReadOnly);
                if (rk != null)
                {
                    oRet = rk.GetValue(sKeyName);
                    if (oRet != null)
                        return oRet;
                }

                rk = Registry.LocalMachine.OpenSubKey(sVersionKey, !bReadOnly);
                if (rk != null)
                {
                    oRet = rk.GetValue(sKeyName);
                    if (oRet != null)
                        return oRet;
                }

                // Otherwise search for it in all of the older version.  This will allow an upgrade to preserve
                // the settings
                sVersionKey = @"software\" + _appname + @"\solidworks 2009\" + _subkey;
                rk = Registry.CurrentUser.OpenSubKey(sVersionKey, !bReadOnly);
                if (rk != null)
                {
                    oRet = rk.GetValue(sKeyName);
                    if (oRet != null)
                        return oRet;
                }

                sVersionKey = @"software\" + _appname + @"\solidworks 2008\" + _subkey;
                rk = Registry.CurrentUser.OpenSubKey(sVersionKey, !bReadOnly);
                if (rk != null)
                {
                    oRet = rk.GetValue(sKeyName);
                    if (oRet != null)
                        return oRet;
                }

                sVersionKey = @"software\" + _appname + @"\solidworks 2007\" + _subkey;
                rk = Registry.CurrentUser.OpenSubKey(sVersionKey, !bReadOnly);
                if (rk != null)
                {
                    oRet = rk.GetValue(sKeyName);
                    if (oRet != null)
                        return oRet;
                }

                sVersionKey = @"software\" + _appname + @"\solidworks 2006\" + _subkey;
                rk = Registry.CurrentUser.OpenSubKey(sVersionKey, !bReadOnly);
                if (rk != null)
                {
                    oRet = rk.GetValue(sKeyName);
                    if (oRet != null)
                        return oRet;
                }

                sVersionKey = @"software\" + _appname + @"\solidworks 2005\" + _subkey;
                rk = Registry.CurrentUser.OpenSubKey(sVersionKey, !bReadOnly);
                if (rk != null)
                {
                    oRet = rk.GetValue(sKeyName);
                    if (oRet != null)
                        return oRet;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Any stored type is turned into text, so a DWORD 5 reads as "5"; on false sValue is left
        /// unchanged.
        /// </summary>
        public bool GetStringValue(string sKeyName, ref string sValue)
        {
            object oVal = GetVersionKey(sKeyName, true);
            if (oVal != null)
            {
                sValue = oVal.ToString();
                return true;
            }
            return false;
        }

        public bool GetBoolValue(string sKeyName, ref bool bValue)
        {
            // This name never touches the registry and always reads as true; the string SetValue
            // likewise ignores writes to it.
            if (sKeyName == "UseSQLITEDB")
            {
                bValue = true;
                return bValue;
            }
            object oVal = GetVersionKey(sKeyName, true);
            if (oVal != null)
            {
                // Only the exact text "0" reads as false; "1", "2" or "false" all read as true.
                // SetValue(bool) writes "1" or "0" to match.
                bValue = ((oVal.ToString() == @"0") == false);
                return true;
            }
            return false;
        }

        public bool GetIntValue(string sKeyName, ref int nValue)
        {
            object oVal = GetVersionKey(sKeyName, true);
            if (oVal != null)
            {
                try
                {
                    // TryParse sets nValue to 0 when the text is not an integer, for example
                    // "1.5", so the caller's value is overwritten even though false is returned.
                    return Int32.TryParse(oVal.ToString(), out nValue);
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        public bool GetDoubleValue(string sKeyName, ref double nValue)
        {
            object oVal = GetVersionKey(sKeyName, true);
            if (oVal != null)
            {
                try
                {
                    // Parses with the current culture, as SetValue(double) formats with it, so a
                    // round trip holds on the same machine.
                    return double.TryParse(oVal.ToString(), out nValue);
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// All typed setters end here, so values are stored as strings and the getters parse them
        /// back. Writes go to the current version only, so a value found by the fallback search is
        /// copied forward on the first set.
        /// </summary>
        public void SetValue(string sKeyName, string sValue)
        {
            if (sKeyName == "UseSQLITEDB")
            {
                return;
            }
            // The user must have write permissions to the CurrentUser to set the registry
            // values.
            string sVersionKey = @"software\" + _appname + @"\" + _version + @"\" + _subkey;

            // Open the key read/write 
            RegistryKey rk_write = Registry.CurrentUser.OpenSubKey(sVersionKey, true);
            // CreateSubKey builds any missing parent keys along the path.
            if (rk_write == null)
                rk_write = Registry.CurrentUser.CreateSubKey(sVersionKey);
            rk_write.SetValue(sKeyName, sValue);
        }

        public void SetValue(string sKeyName, int nValue)
        {
            SetValue(sKeyName, nValue.ToString());
        }

        public void SetValue(string sKeyName, double nValue)
        {
            SetValue(sKeyName, nValue.ToString());
        }

        public void SetValue(string sKeyName, bool bValue)
        {
            SetValue(sKeyName, bValue ? "1" : "0");
        }

        /// <summary>
        /// Returns null when the current-version key does not exist; unlike the getters it neither
        /// creates the key nor falls back to HKEY_LOCAL_MACHINE or older versions. The caller owns
        /// the returned key.
        /// </summary>
        public RegistryKey GetKey()
        {
            // The user must have write permissions to the CurrentUser to set the registry
            // values.
            string sVersionKey = @"software\" + _appname + @"\" + _version + @"\" + _subkey;
            return Registry.CurrentUser.OpenSubKey(sVersionKey, true);
        }

        public string SubKey
        {
            set
            {
                _subkey = value;
            }
        }
    }
}
