/*
 * Reads and writes named settings through one TbReg made from the subkey given to the constructor.
 * The ref getters pass TbReg's found flag straight through to the caller. The getters that take a
 * default turn that flag into a plain value, falling back to the default when the read fails.
 */
using System;

namespace sldtoolboxdata
{
    /// <summary>
    /// Settings stored in the registry under the product's per-version key (through TbReg).
    /// </summary>
    public class SettingsRegistry : SettingsBase
    {
        private TbReg iReg;

        /// <summary>
        /// Every call below goes to this one TbReg, so the subkey stays fixed for the object's
        /// life.
        /// </summary>
        public SettingsRegistry(string sSubKey)
        {
            iReg = new TbReg(sSubKey);
        }

        public bool GetStringValue(string sKeyName, ref string sValue)
        {
            return iReg.GetStringValue(sKeyName, ref sValue);
        }

        public bool GetBoolValue(string sKeyName, ref bool bValue)
        {
            return iReg.GetBoolValue(sKeyName, ref bValue);
        }

        public override bool GetBoolValue(string sKeyName, bool bDefaultValue)
        {
            bool bValue = bDefaultValue;
            // On a false read the default is returned, whatever bValue holds after the call; the
            // string and int getters below follow the same rule.
            return iReg.GetBoolValue(sKeyName, ref bValue) ? bValue : bDefaultValue;
        }

        public override string GetStringValue(string sKeyName, string sDefaultValue)
        {
            string sValue = sDefaultValue;
            return iReg.GetStringValue(sKeyName, ref sValue) ? sValue : sDefaultValue;
        }

        public override int GetIntValue(string sKeyName, int nDefaultValue)
        {
            int nValue = nDefaultValue;
            return iReg.GetIntValue(sKeyName, ref nValue) ? nValue : nDefaultValue;
        }

        public override void SetValue(string sKeyName, string sValue)
        {
            iReg.SetValue(sKeyName, sValue);
        }

        public override void SetValue(string sKeyName, bool bValue)
        {
            iReg.SetValue(sKeyName, bValue);
        }

        public override void SetValue(string sKeyName, int nValue)
        {
            iReg.SetValue(sKeyName, nValue);
        }

        public override void SetValue(string sKeyName, double nValue)
        {
            iReg.SetValue(sKeyName, nValue);
        }
    }
}
