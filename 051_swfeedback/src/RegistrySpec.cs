using System;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace swfeedback
{
    #region RegistrySpec class - describes a particular entry in the registry
    [Serializable]
    public class RegistrySpec
    {
        private string strBaseKey = "";
        private System.Collections.ArrayList lstSubKeys = new System.Collections.ArrayList();
        private string strRegistryValue = "";
        private string strValueType = "REG_SZ";

        public RegistrySpec() { }
        /// <summary>
        /// The registrySpec is constructed from a client's version of the upload spec.
        /// We feed it the version of the specification and it get the information from
        /// the registry.
        /// </summary>
        public object GetValueFromRegistry()
        {
            // Subkeys are opened read-only one level at a time. A missing level yields a null
            // value, the same as a missing registry value.
            RegistryKey rkWorking = GetBaseKey();
            foreach (string strSubKey in lstSubKeys)
            {
                rkWorking = rkWorking.OpenSubKey(strSubKey);
                if (rkWorking == null)
                    return null;
            }
            // The value comes back as object; DoSend casts it to string, so a non-string registry
            // value throws there.
            return (rkWorking.GetValue(RegistryValue));
        }
        /// <summary>
        /// Names of the base key for legacy database formats. with respect to the fixed Windows Registry tree; 
        /// for example HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE. May be one of the the predefined values on 
        /// the Registry (HKEY_CLASSES_ROOT, HKEY_CURRENT_CONFIG, HKEY_CURRENT_USER, HKEY_DYN_DATA, 
        /// HKEY_LOCAL_MACHINE, HKEY_PERFORMANCE_DATA HKEY_USERS).
        /// </summary>
        private RegistryKey GetBaseKey()
        {
            switch (BaseKey)
            {
                case "HKEY_CLASSES_ROOT":
                    return Registry.ClassesRoot;
                case "HKEY_CURRENT_CONFIG":
                    return Registry.CurrentConfig;
                case "HKEY_CURRENT_USER":
                    return Registry.CurrentUser;
                case "HKEY_DYN_DATA":
                    return Registry.DynData;
                case "HKEY_LOCAL_MACHINE":
                    return Registry.LocalMachine;
                case "HKEY_PERFORMANCE_DATA":
                    return Registry.PerformanceData;
                case "HKEY_USERS":
                    return Registry.Users;
                default:
                    // An unknown or empty BaseKey falls back to HKEY_LOCAL_MACHINE instead of
                    // failing.
                    return Registry.LocalMachine;
            }
        }


        public string BaseKey
        {
            get { return strBaseKey; }
            set { strBaseKey = value; }
        }
        [XmlArrayItem(typeof(string))]
        public System.Collections.ArrayList SubKeys
        {
            get { return lstSubKeys; }
            set { lstSubKeys = value; }
        }
        public string RegistryValue
        {
            get { return strRegistryValue; }
            set { strRegistryValue = value; }
        }
        public string ValueType
        {
            get { return strValueType; }
            set { strValueType = value; }
        }
    }
    #endregion
}
