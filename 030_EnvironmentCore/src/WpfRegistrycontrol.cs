/*
 * Reads and writes per-application settings stored as registry values under a
 * "software\solidworks\<version>\WPF\<subkey>" path, where the version comes from
 * AppUtils.GetSolidworksVersion. Every typed getter goes through GetVersionKey, which falls back
 * from the current user key to the machine key and then to older version keys. It converts the raw
 * object to a string, bool, int or double. Every setter funnels into the string overload of
 * SetValue, so values are stored as text and writes only ever go to the current version under the
 * user hive. Test reads known values, writes and re-reads them, and logs mismatches to the given
 * writer.
 */
using System;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using sldtoolboxdata;


namespace EnvironmentCore
{
    public class WpfRegistrycontrol
    {
        private string _appname;
        private string _version;
        /// <summary>
        /// Last path segment under "WPF"; it can be replaced later through the SubKey setter, which
        /// affects every following read and write.
        /// </summary>
        private string _subkey;

        /// <summary>
        /// Fixes the application and version parts of the key path once; only the subkey part
        /// changes after construction.
        /// </summary>
        public WpfRegistrycontrol(string sSubKey)
        {
            _appname = "solidworks";
            // The version key name is "solidworks " plus whatever AppUtils.GetSolidworksVersion
            // returns, and it must match the key name under the registry exactly.
            _version = "solidworks " + AppUtils.GetSolidworksVersion();
            _subkey = sSubKey;
        }

        /// <summary>
        /// Expects the current settings to hold "Description", 1 and false for the three named
        /// values, and writes to the registry while checking. It returns false if any read,
        /// comparison or write fails, and it keeps checking after a mismatch so that each failure
        /// is logged.
        /// </summary>
        internal bool Test(StreamWriter sw)
        {
            bool success = true;
            try
            {
                string sValue = "";
                if (!GetStringValue("Custom property used as description", ref sValue) || String.Compare(sValue, "Description") != 0)
                {
                    success = false;
                    sw.WriteLine("ERROR:  Didn't get expected string value from registry");
                }
                int nValue = 0;
                if (!GetIntValue("Modal Commands", ref nValue) || nValue != 1)
                {
                    success = false;
                    sw.WriteLine("ERROR:  Didn't get expected int value from registry");
                }
                bool bValue = false;
                if (!GetBoolValue("Ask Regen", ref bValue) || bValue != false)
                {
                    success = false;
                    sw.WriteLine("ERROR:  Didn't get expected bool value from registry");
                }
                // Now test setting of values.
                SetValue("Custom property used as description", "Description2");
                if (!GetStringValue("Custom property used as description", ref sValue) || String.Compare(sValue, "Description2") != 0)
                {
                    success = false;
                    sw.WriteLine("ERROR:  Didn't get expected set string value from registry");
                }
                // Writing "Description" back after the check leaves the value as the first read
                // expects, so a later run of Test starts from the same state; the int and bool
                // values are reset the same way after their checks.
                SetValue("Custom property used as description", "Description");
                SetValue("Modal Commands", 2);
                if (!GetIntValue("Modal Commands", ref nValue) || nValue != 2)
                {
                    success = false;
                    sw.WriteLine("ERROR:  Didn't get expected set int value from registry");
                }
                SetValue("Modal Commands", 1);
                SetValue("Ask Regen", true);
                if (!GetBoolValue("Ask Regen", ref bValue) || bValue != true)
                {
                    success = false;
                    sw.WriteLine("ERROR:  Didn't get expected set bool value from registry");
                }
                SetValue("Ask Regen", false);
            }
            catch (Exception ex)
            {
                sw.WriteLine("ERROR:  Caught exception in TbReg, " + ex.Message);
                success = false;
            }
            return success;
        }
        
        /// <summary>
        /// Returns the first non-null value found, in this order: the current version under the
        /// user hive, then under the machine hive, then the user hive for 2008, 2007, 2006 and
        /// 2005. The machine hive is checked only for the current version. The bWritable flag is
        /// passed as OpenSubKey's writable argument for the user hive, so true asks for write access
        /// there; the machine hive is always opened read-only.
        /// </summary>
        private object GetVersionKey(string sKeyName, bool bWritable)
        {
            RegistryKey reg = null;
            object oValue = null;
            // First try to locate the appropriate settings key
            // Look in user for solidworks
            string sKey = "software\\" + _appname + "\\" + _version + "\\WPF\\" + _subkey;
            reg = Registry.CurrentUser.OpenSubKey(sKey, bWritable);
            if (reg != null)
            {
                oValue = reg.GetValue(sKeyName);
                if (oValue != null)
                {
                    return oValue;
                }
            }

            // Look in machine for solidworks
            reg = Registry.LocalMachine.OpenSubKey(sKey, false);
            if (reg != null)
            {
                oValue = reg.GetValue(sKeyName);
                if (oValue != null)
                {
                    return oValue;
                }
            }

            // Look in user for solidworks 2008
            sKey = "software\\" + _appname + "\\solidworks 2008\\WPF\\" + _subkey;
            reg = Registry.CurrentUser.OpenSubKey(sKey, bWritable);
            if (reg != null)
            {
                oValue = reg.GetValue(sKeyName);
                if (oValue != null)
                {
                    return oValue;
                }
            }

            // Look in user for solidworks 2007
            sKey = "software\\" + _appname + "\\solidworks 2007\\WPF\\" + _subkey;
            reg = Registry.CurrentUser.OpenSubKey(sKey, bWritable);
            if (reg != null)
            {
                oValue = reg.GetValue(sKeyName);
                if (oValue != null)
                {
                    return oValue;
                }
            }

            // Look in user for solidworks 2006
            sKey = "software\\" + _appname + "\\solidworks 2006\\WPF\\" + _subkey;
            reg = Registry.CurrentUser.OpenSubKey(sKey, bWritable);
            if (reg != null)
            {
                oValue = reg.GetValue(sKeyName);
                if (oValue != null)
                {
                    return oValue;
                }
            }

            // Look in user for solidworks 2005
            sKey = "software\\" + _appname + "\\solidworks 2005\\" + _subkey;
            reg = Registry.CurrentUser.OpenSubKey(sKey, bWritable);
            if (reg != null)
            {
                oValue = reg.GetValue(sKeyName);
                if (oValue != null)
                {
                    return oValue;
                }
            }
            return null;
        }

        public bool GetStringValue(string sKeyName, ref string sValue)
        {
            // Returns false and leaves sValue unchanged when no key in the fallback chain holds
            // the value; otherwise the value's ToString text is returned.
            object oValue = GetVersionKey(sKeyName, true);
            if (oValue != null)
            {
                sValue = oValue.ToString();
                return true;
            }
            return false;
        }

        public bool GetBoolValue(string sKeyName, ref bool bValue)
        {
            object oValue = GetVersionKey(sKeyName, true);
            if (oValue != null)
            {
                // SetValue(bool) writes "1" or "0", so a stored bool reads back as the same value.
                bValue = oValue.ToString() == "0" ? false : true; // Just treat anything but "0" as true.
                return true;
            }
            return false;
        }

        public bool GetIntValue(string sKeyName, ref int nValue)
        {
            object oValue = GetVersionKey(sKeyName, true);
            if (oValue != null)
            {
                try
                {
                    // int.TryParse assigns its out argument even on failure, so text such as "1.5"
                    // or "abc" returns false and sets nValue to 0. A missing value returns false
                    // with nValue unchanged.
                    return int.TryParse(oValue.ToString(), out nValue);
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        public bool GetDoubleValue(string sKeyName, ref double nValue)
        {
            object oValue = GetVersionKey(sKeyName, true);
            if (oValue != null)
            {
                try
                {
                    /*Note: 
                     * This will fail if the Windows display culture is such that commas are the 
                     * decimal point and periods are thousands separators
                     */
                    string sValue = oValue as string;
                    // Example: a stored "2,5" becomes "2.5" and parses under the invariant culture
                    // to 2.5. If parsing throws, the catch returns false and nValue keeps its old
                    // value.
                    if (sValue.Contains(","))
                        sValue = sValue.Replace(",", ".");
                    nValue = double.Parse(sValue, CultureInfo.InvariantCulture);
             
                    return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }


        // Note: only supports <companyname>\<appname>\version
        public void SetValue(string sKeyName, string sValue)
        {
            // Look in user for solidworks
            string sKey = "software\\" + _appname + "\\" + _version + "\\WPF\\" + _subkey;
            // The key is opened for writing and created if absent, so the first write for a new
            // subkey succeeds. Because this is the first place GetVersionKey looks, a written
            // value hides any machine or older version value of the same name on later reads.
            RegistryKey reg = Registry.CurrentUser.OpenSubKey(sKey, true);
            if (reg == null)
            {
                reg = Registry.CurrentUser.CreateSubKey(sKey);
            }
            reg.SetValue(sKeyName, sValue);
        }

        public void SetValue(string sKeyName, int nValue)
        {
            // The int is stored as decimal text, which GetIntValue parses back with int.TryParse.
            SetValue(sKeyName, nValue.ToString());
        }

        public void SetValue(string sKeyName, double nValue)
        {
            // nValue.ToString() formats with the current culture, so where the decimal separator
            // is a comma it writes, for example, "2,5"; GetDoubleValue's comma replacement turns
            // this back into 2.5.
            SetValue(sKeyName, nValue.ToString());
        }

        public void SetValue(string sKeyName, bool bValue)
        {
            // Booleans are stored as "1" or "0" rather than "True" or "False".
            SetValue(sKeyName, bValue ? "1" : "0");
        }

        public RegistryKey GetKey()
        {
            string sKey = "software\\" + _appname + "\\" + _version + "\\WPF\\" + _subkey;
            // Opens only the current version key under the user hive, for writing, without
            // creating it, so the result is null when the key does not exist yet. The caller
            // receives the open key.
            return Registry.CurrentUser.OpenSubKey(sKey, true);
        }

        /// <summary>
        /// Write-only. It retargets this instance to another subkey without changing the
        /// application or version parts of the path.
        /// </summary>
        public string SubKey { set { _subkey = value; } }
    }
}
