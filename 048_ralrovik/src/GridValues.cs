using System;
using System.Collections.Generic;
using System.Collections;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Holds key=value pairs parsed from a grid value settings string. When a key repeats, the
    /// first occurrence wins.
    /// </summary>
    class GridValues : IEnumerable
    {
        private Dictionary<string, string> iGridValues;
        /// <summary>
        /// gets all the item values
        /// </summary>
        public string GridValuesString
        {
            // Joins the pairs with '^' in dictionary order. For {a=1, b=2} the result is
            // "a=1^b=2", and an empty set gives an empty string.
            get
            {
                string sStr = string.Empty;
                foreach (KeyValuePair<string, string> item in iGridValues)
                {
                    // Any non-empty text means at least one pair has already been written. An
                    // entry whose key and value are both empty still adds "=", so the check holds.
                    if (!string.IsNullOrEmpty(sStr))
                    {
                        sStr += "^"; //list separator
                    }

                    sStr += item.Key + "=" + item.Value;
                }
                return sStr;
            }
        }

        /// <summary>
        /// Constructor with default grid values identifier
        /// string ("gridvalue21=141^gridvalue22=tomatoe")
        /// </summary>
        /// <param name="sInput"></param>
        public GridValues(string sInput)
        {
            iGridValues = new Dictionary<string, string>();

            // unconverted string from properties file uses '^', converted uses char 30
            char ct = '^';
            string sInputCharZ = System.Char.ConvertFromUtf32(30);
            // If char 30 appears anywhere, it is used as the only separator, and '^' characters
            // are then kept as part of the values.
            if (sInput.Contains(sInputCharZ))
            {
                ct = sInputCharZ[0];
            }

            char[] item = ct.ToString().ToCharArray();

            string[] grids = sInput.Split(item);

            if (grids != null)
            {
                foreach (string s2 in grids)
                {
                    // Segments without '=' are dropped. A key splits at the first '=', so "a=b=c"
                    // gives key "a" and value "b=c".
                    if (s2.Contains("="))
                    {
                        if (!iGridValues.ContainsKey(StringUtil.LeftOf(s2, '=')))
                        {
                            iGridValues.Add(StringUtil.LeftOf(s2, '='), StringUtil.RightOf(s2, '='));
                        }
                    }
                }
            }
        }

        public void SetItemValue(string sID, string sNewValue)
        {
            // Adds the key when it is missing and overwrites the value when it is present.
            iGridValues[sID] = sNewValue;
        }

        /// <summary>
        /// returns the grid value
        /// </summary>
        /// <param name="sID"></param>
        /// <returns></returns>
        public string ItemValue(string sID)
        {
            if (iGridValues.ContainsKey(sID))
            {
                return iGridValues[sID];
            }
            // A missing key returns an empty string rather than null or an exception.
            return string.Empty;
        }

        /// <summary>
        /// returns all grid values
        /// </summary>
        public Dictionary<string, string> Value
        {
            get
            {
                // Returns the live dictionary, so changes made by callers affect GridValuesString.
                return iGridValues;
            }
        }

        /// <summary>
        /// returns the grid value for a rule definition (by name for custom props, otherwise by rule id)
        /// </summary>
        /// <param name="rdb"></param>
        public string ItemValue(sldtoolboxdata.RuleDefBase rdb)
        {
        
                if (rdb is sldtoolboxdata.RuleDefCustomProperty)
                {
                    sldtoolboxdata.RuleDefCustomProperty prop = rdb as sldtoolboxdata.RuleDefCustomProperty;
                    return ItemValue(prop.Name);
                }
                else
                {
                    return ItemValue(rdb.RuleId.ToString());
                }

              
        }

        #region IEnumerable Members

        /// <summary>
        /// Enumerates KeyValuePair&lt;string,string&gt; items as untyped objects.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return iGridValues.GetEnumerator();
        }
        #endregion
    }
}
