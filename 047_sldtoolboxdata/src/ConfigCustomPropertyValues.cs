/*
 * Keeps custom property values in two nested dictionaries, the outer keyed by configuration name
 * and the inner by property name. Setting the same pair again replaces the value.
 */
using System;
using System.Collections.Generic;

namespace sldtoolboxdata
{
    /// <summary>
    /// Custom property values stored per configuration: configuration name, then property name.
    /// </summary>
    public class ConfigCustomPropertyValues
    {
        private Dictionary<string, Dictionary<string, string>> iValues = new Dictionary<string, Dictionary<string, string>>();

        public void SetConfigCustomPropertyValue(string sConfigName, string sPropertyName, string sPropertyValue)
        {
            Dictionary<string, string> cfgValues;
            if (!iValues.TryGetValue(sConfigName, out cfgValues))
            {
                cfgValues = new Dictionary<string, string>();
                iValues[sConfigName] = cfgValues;
            }
            cfgValues[sPropertyName] = sPropertyValue;
        }

        public bool GetConfigCustomPropertyValue(string sConfigName, string sPropertyName, ref string sPropertyValue)
        {
            Dictionary<string, string> cfgValues;
            string sValue;
            // A null configuration name returns false here before any dictionary lookup. On a
            // miss, sPropertyValue keeps the caller's value.
            if (sConfigName != null && iValues.TryGetValue(sConfigName, out cfgValues) && cfgValues.TryGetValue(sPropertyName, out sValue))
            {
                sPropertyValue = sValue;
                return true;
            }
            return false;
        }
    }
}
