/*
 * Parses one delimited string of key=value grid entries into a lookup, lets callers read or
 * overwrite values by key or by rule definition, and writes the set back out as a single string.
 * Entries are split on the record separator character (code 30) when the input contains one, and
 * on '^' otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace sldtoolboxdata
{
	internal class GridValues : IEnumerable
	{
        private Dictionary<string, string> iGridValues;

		public GridValues(string sInput)
		{
			iGridValues = new Dictionary<string, string>();
			char cDelimiter = '^';
			string sRecordSeparator = char.ConvertFromUtf32(30);
			if (sInput.Contains(sRecordSeparator))
			{
				cDelimiter = sRecordSeparator[0];
			}
			string[] sValues = sInput.Split(cDelimiter);
			if (sValues != null)
			{
				foreach (string s in sValues)
				{
					// Entries without '=' are dropped, and a repeated key keeps its first value.
					if (s.Contains("=") && !iGridValues.ContainsKey(StringUtil.LeftOf(s, '=')))
					{
						iGridValues.Add(StringUtil.LeftOf(s, '='), StringUtil.RightOf(s, '='));
					}
				}
			}

		}
		public void SetItemValue(string sID, string sNewValue)
		{
			iGridValues[sID] = sNewValue;
		}

		/// <summary>
		/// Always joins with '^', even when the input used the record separator, so a round trip
		/// can change the delimiter.
		/// </summary>
		public string GridValuesString
		{
			get
			{
				string sRet = string.Empty;
				foreach (KeyValuePair<string,string> kvp in iGridValues)
				{
					if (!string.IsNullOrEmpty(sRet))
					{
						sRet += "^";
					}
					sRet += kvp.Key + "=" + kvp.Value;
				}
				return sRet;
			}
		}
		public string ItemValue(string sID)
		{
			if (iGridValues.ContainsKey(sID))
			{
				return iGridValues[sID];
			}
			return string.Empty;
		}
		/// <summary>
		/// Custom property rules are looked up by Name and all others by RuleId as text. A missing
		/// key gives an empty string.
		/// </summary>
		public string ItemValue(RuleDefBase rdb)
		{

			if (rdb is RuleDefCustomProperty)
			{
				RuleDefCustomProperty rdcp = rdb as RuleDefCustomProperty;
				return ItemValue(rdcp.Name);
			}
			return ItemValue(rdb.RuleId.ToString());
		}
		public IEnumerator GetEnumerator()
		{
			return iGridValues.GetEnumerator();
		}
	}
}
