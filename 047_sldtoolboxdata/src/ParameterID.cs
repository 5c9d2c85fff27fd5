/*
 * Holds a comma-separated list of numeric parameter codes and turns it into ParameterType values
 * the first time it is queried. IsParameter and MainParameterType both parse lazily while the list
 * is null. A null or empty input never builds a list, so they report false and eUndefined.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace sldtoolboxdata
{
	public class ParameterID
	{
		List<ParameterType> iTypes;
		string iInputString;

		public ParameterID(string sInput)
		{
			iInputString = sInput;
		}
		private void ParseInputString()
		{
			if (!string.IsNullOrEmpty(iInputString))
			{
                var tokens = iInputString.Split(',');
                if (tokens != null)
                {
					iTypes = new List<ParameterType>();
                    foreach (string s in tokens)
                    {
						if (!string.IsNullOrEmpty(s))
						{
							// A non-numeric token makes Convert.ToInt32 throw. Numbers that match
							// no ParameterType are skipped.
							int nValue = Convert.ToInt32(s.Trim());
							foreach (ParameterType pt in Enum.GetValues(typeof(ParameterType)))
							{
								if (nValue == (int)pt)
								{
									iTypes.Add(pt);
									break;
								}
							}
						}
                    }

                }
			}
		}
		public bool IsParameter(ParameterType eTypeRequested)
		{
			if (iTypes == null)
			{
				ParseInputString();
			}
			return iTypes != null && iTypes.Contains(eTypeRequested);
		}

		public ParameterType MainParameterType
		{
			get
			{
				if (iTypes == null)
				{
					ParseInputString();
				}
				if (iTypes == null || iTypes.Count == 0)
				{
					return ParameterType.eUndefined;
				}
				// Input order is kept, so the first recognised code in the string is the main
				// type.
				return iTypes[0];
			}

		}
	}
}
