using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace sldtoolboxdata
{
    #region Utilities and Static Functions

	/// <summary>
	/// class to hold static functions.
	/// </summary>
	internal static class RuleUtils
	{
		/// <summary>
		/// Returns the display type of a rule from its display type string.
		/// </summary>
		/// <param name="sItem">Any string</param>
		public static RuleDisplayTypeEnum GetRuleDisplayType(string sItem)
		{
			string sItemLower = sItem.ToLowerInvariant();

			switch (sItemLower)
			{
				case "numeric_edit_combo":
				case "numeric_combo":
					return RuleDisplayTypeEnum.NumericCombo;
				case "string_edit_combo":
				case "string_combo":
					return RuleDisplayTypeEnum.StringCombo;
				case "hidden":
					return RuleDisplayTypeEnum.Hidden;
				case "edit":
					return RuleDisplayTypeEnum.Edit;
				case "disabled":
				case "disabled_greyed":
					return RuleDisplayTypeEnum.Disabled;
				default:
					// Any unmatched display string holding "$if$" is treated as conditional; all
					// others map to Error.
					if (sItemLower.Contains("$if$"))
						return RuleDisplayTypeEnum.Conditional;
					break;
			}

			return RuleDisplayTypeEnum.Error;
		}
	
		/// <summary>
		/// Returns an enum that indicates how the 
		/// DrawingTable Feature Manager will add
		/// the configure UI for that rule.
		/// </summary>
		/// <param name="sRuleName">Rule</param>
		public static RuleConfigureType GetConfigureType(string sRuleName,
			RuleDisplayTypeEnum eRuleDisplayType)
		{
			if (eRuleDisplayType == RuleDisplayTypeEnum.NumericCombo ||
				eRuleDisplayType == RuleDisplayTypeEnum.StringCombo)
			{
				switch (StringUtil.MakeUpper(sRuleName))
				{
					case "BODY FINISH":
					case "CAGE":
					case "CROSS RECESS TYPE":
					case "DISPLAY":
					case "DRIVE TYPE":
					case "END":
					case "END TYPE":
					case "FINISH":
					case "FORM":
					case "HEAD OPTIONS":
					case "HEAD TYPE":
					case "HOLE TYPE":
					case "HUB STYLE":
					case "KEY END TYPE":
					case "KEYWAY":
					case "KNURL DISPLAY":
					case "LONG TAB BEND":
					case "MODEL NUMBER":
					case "PULLEY STYLE":
					case "SCREW END TYPE":
					case "SLOT NUMBER":
					case "SPROCKET TYPE":
					case "STYLE":
					case "THREAD DISPLAY":
					case "TIP TYPE":
					case "TOOTH TIP FORM":
						return RuleConfigureType.IconList;
					case "TYPE":
					case "TYPE DISPLAY":
						return RuleConfigureType.IconList;
					case "CONFIGURATION NAME":
						return RuleConfigureType.None;
					default:
						return RuleConfigureType.DataGrid;
				}
			}
			return RuleConfigureType.None;
		}

		/// <summary>
		/// Gets the config/rule ID from a string like
		/// CONFIG1 or Rule_4.  Return -1 if error.
		/// </summary>
		public static int GetRuleID(string sItem)
		{
			// A name containing "controller" always maps to rule ID 1.
			string sLower = sItem.ToLower();
			// Special ID for the controller
			if (sLower.LastIndexOf("controller") != -1)
			{
				return 1;
			}

			string sCheck = "";

			// All digits are joined in order, so "Rule_4a2" gives 42. A digit string too large for
			// Int32 makes Convert throw.
			foreach(char c in sLower) 
			{ 
				if (Char.IsDigit(c))
					sCheck += c;
			}

			if (sCheck != "")
				return Convert.ToInt32(sCheck);

			return -1;
		}
		
		/// <summary>
		/// Method to create a valid column name for a rule. Any invalid column name characters (such as '(', '.') will
		/// be substituted with 'X'. Also, ensures that the column name is unique.
		/// </summary>
		public static string CreateValidColumnName(string sInput, RulesList theList)
		{
			if (string.IsNullOrEmpty(sInput))
				return sInput;

			// These characters are replaced with 'X' because they cannot be used in a column name.
			sInput = sInput.Replace("(", "X");
			sInput = sInput.Replace(")", "X");
			sInput = sInput.Replace("*", "X");
			sInput = sInput.Replace("'", "X");
			sInput = sInput.Replace(".", "X");

			if (theList.Count == 0)
				return sInput;

			string sOriginal = sInput;
			string sSrch = sOriginal;
			int nSuffix = 0;
			bool bNoMatch = true;

			// Suffixes are tried from 1 upward until no existing column matches ignoring case, so
			// "Size" becomes "Size1", then "Size2".
			do 
			{
				bNoMatch = true;
				foreach(RuleDefBase rdb in theList)
				{
					if(!string.IsNullOrEmpty(rdb.ColumnName) && rdb.ColumnName.Equals(sSrch, StringComparison.CurrentCultureIgnoreCase))
					{
						bNoMatch = false;
						nSuffix++;
						sSrch = sOriginal + nSuffix.ToString();
						break;
					}
				}
			} while(! bNoMatch);

			return sSrch;
		}

		/// <summary>
		/// Checks whether the ParameterID attribute for a rule contains the required parameter Id.
		/// </summary>
		/// <param name="sParameterIDString">ParameterID attribute for a rule</param>
		/// <param name="sCheckForId">Required parameter Id to be checked</param>
		/// <returns>True if sCheckForId is found in sParameterIDString. False otherwise.</returns>
		public static bool doesParameterIDExist(string sParameterIDString, string sCheckForId)
		{
			if (sParameterIDString.Trim() == "")
				return false;

			// Each entry must equal the ID exactly, including inner whitespace and case; only
			// fully blank entries are skipped.
			string[] sArrayOfStrings = sParameterIDString.Split(new Char[] { ',' });
			foreach (string sCurrentId in sArrayOfStrings)
			{
				if (sCurrentId.Trim() != "")
				{
					// Case-sensitive comparison including whitespace
					if (sCurrentId.CompareTo(sCheckForId) == 0)
						return true;
				}
			}

			return false;
		}

		public static bool doesFieldReferenceExist(string sFullString, string sCheckForField)
		{
			if (sFullString.Trim() == "")
				return false;

			string strFullStr = sFullString.ToLower();
			// The field is matched as "[name]" ignoring case, anywhere within the string.
			string strCheckForField = ("[" + sCheckForField.Trim() + "]").ToLower();

			return (strFullStr.Contains(strCheckForField));
		}
	}
	#endregion

	#region Application Settings

	/// <summary>
	/// This class is an abstract class which is inherited by
	/// specific setting containers.  For example, there
	/// is an INIFile storage settings handler or the Registry.
	/// </summary>
	public abstract class SettingsBase
	{
		/// <summary>
		/// Return a specific preference that is found as a bool
		/// If not found the method returns the default value passed
		/// as an argument.
		/// </summary>
		public abstract bool GetBoolValue(string sKeyName, bool bDefaultValue);

		/// <summary>
		/// Return a specific preference that is found as a string
		/// If not found the method returns the default value passed
		/// as an argument.
		/// </summary>
		public abstract string GetStringValue(string sKeyName, string sDefaultValue);

		/// <summary>
		/// Return a specific preference that is found as an int
		/// If not found the method returns the default value passed
		/// as an argument.
		/// </summary>
		public abstract int GetIntValue(string sKeyName, int nDefaultValue);

		/// <summary>
		/// Sets a value based on the key as a string.
		/// </summary>
		public abstract void SetValue(string sKeyName, string sValue);

		/// <summary>
		/// Sets a value based on the key as a bool.
		/// </summary>
		public abstract void SetValue(string sKeyName, bool bValue);

		/// <summary>
		/// Sets a value based on the key as an int.
		/// </summary>
		public abstract void SetValue(string sKeyName, int nValue);

		/// <summary>
		/// Sets a value based on the key as a double.
		/// </summary>
		public abstract void SetValue(string sKeyName, double nValue);
	}

	public class SettingsIniFile : SettingsBase
	{
		private string iFileName;
		private string iSectionName;

		#region Contructor and Member Functions

		public SettingsIniFile(string sFileName, string sSectionName)
		{
			iFileName = sFileName;
			iSectionName = sSectionName;
		}

		#endregion
        #region Library Entries
		[System.Runtime.InteropServices.DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section,
			string key, string def, System.Text.StringBuilder retVal,
			int size, string filePath);

		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern bool WritePrivateProfileString(string lpAppName,
			string lpKeyName, string lpString, string lpFileName);

		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern uint GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer,
			uint nSize,
			string lpFileName);
		#endregion

        #region Verification Methods
		/// <summary>
		/// Checks to see if a specified section name exists within a provided ini file.
		/// </summary>
		/// <param name="sFileName"></param>
		/// <param name="sSectionName"></param>
		/// <returns></returns>
		public static bool HasSectionName(string sFileName, string sSectionName)
		{
			uint MAX_BUFFER = 32767;
			IntPtr pReturnedString = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)MAX_BUFFER * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize);
			// The names come back as strings each ended by '\0', followed by a final '\0'. A
			// return of 0 means either no sections or an unreadable file.
			uint bytesReturned = GetPrivateProfileSectionNames(pReturnedString, MAX_BUFFER, sFileName);

			if (bytesReturned == 0)
			{
				System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);
				return false;
			}

			string sSectionNames = System.Runtime.InteropServices.Marshal.PtrToStringAuto(pReturnedString, (int)bytesReturned).ToString();
			System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);
			// The final terminator is removed so that Split does not give a trailing empty entry.
			sSectionNames = sSectionNames.Substring(0, sSectionNames.Length - 1);
			string[] sNames = sSectionNames.Split(new char[] { '\0' });

			if (sNames == null)
				return false;

			foreach (string s in sNames)
			{
				// Section names are matched ignoring case.
				if (string.Compare(s, sSectionName, true) == 0)
					return true;
			}

			return false;
		}
        #endregion

		public override bool GetBoolValue(string sKeyName, bool bDefaultValue)
		{
			string str;
			str = string.Empty;
			if (iGetStringValue(sKeyName, ref str) == true)          
			{
				try
				{
					// Only "True" or "False" in any case parse; anything else falls back to the
					// default.
					return System.Convert.ToBoolean(str);
				}
				catch (System.Exception)
				{
				}
			}
			return bDefaultValue;

		}

		public override string GetStringValue(string sKeyName, string sDefaultValue)
		{
			string valueRead = string.Empty; 
			if (iGetStringValue(sKeyName, ref valueRead) == true)
			{
				return valueRead;
			}
			return sDefaultValue;
		}

		public override int GetIntValue(string sKeyName, int nDefaultValue)
		{
			string str;
			str = string.Empty;

			if (iGetStringValue(sKeyName, ref str) == true)          
			{
				try
				{
					return System.Convert.ToInt32(str);
				}
				catch (System.Exception)
				{
				}
			}
			return nDefaultValue;
		}

		/// <summary>
		/// Not implemented - Drawing Table not allowed to save these
		/// </summary>
		public override void SetValue(string sKeyName, string sValue)
		{
			// Settings from an INI file are read-only; every SetValue overload throws.
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Not implemented - Drawing Table not allowed to save these
		/// </summary>
		public override void SetValue(string sKeyName, bool bValue)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Not implemented - Drawing Table not allowed to save these
		/// </summary>
		public override void SetValue(string sKeyName, int nValue)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Not implemented - Drawing Table not allowed to save these
		/// </summary>
		public override void SetValue(string sKeyName, double nValue)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		private bool iGetStringValue(string sKeyName, ref string sKeyValue)
		{
			try
			{
				// Values longer than 499 characters come back truncated.
				System.Text.StringBuilder temp = new System.Text.StringBuilder(500);        
                int i = GetPrivateProfileString(iSectionName, sKeyName, "", temp, temp.Capacity, iFileName);               
				// A key that exists with an empty value also returns 0, so it is treated as
				// missing and the caller's default is used.
				if (i > 0)
				{
					sKeyValue = temp.ToString();
					return true;
				}
			}
			catch (System.Exception)
			{
			}
			return false;
		}
	}
	#endregion
}
