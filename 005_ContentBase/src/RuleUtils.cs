/*
 * Static helpers that interpret the text of rule definitions: mapping display-type keywords,
 * pulling a rule ID out of a name, making column names unique against a RulesList, and testing ID
 * lists and bracketed field references. GridValueSplitter parses a packed list of id=value pairs
 * into a dictionary and serves lookups by rule ID, returning an empty string for IDs that are not
 * present.
 */
using System;
using System.Collections.Generic;

namespace ContentBase
{
    static class RuleUtils
    {

        /// <summary>
        /// The match ignores case. Edit-combo variants fold into their combo types and
        /// 'disabled_greyed' maps to Disabled. Any other text containing '$if$' is Conditional, and
        /// everything else is Error.
        /// </summary>
        public static RuleDisplayTypeEnum GetRuleDisplayType(string sItem)
        {
            string s = sItem.ToLower();
            switch (s)
            {
                case "string_edit_combo":
                case "string_combo":
                    return RuleDisplayTypeEnum.StringCombo;

                case "numeric_edit_combo":
                case "numeric_combo":
                    return RuleDisplayTypeEnum.NumericCombo;

                case "hidden":
                    return RuleDisplayTypeEnum.Hidden;

                case "edit":
                    return RuleDisplayTypeEnum.Edit;

                case "disabled":
                case "disabled_greyed":
                    return RuleDisplayTypeEnum.Disabled;

                default:
                    if (s.Contains("$if$"))
                        return RuleDisplayTypeEnum.Conditional;
                    else
                        break;

            }

            return RuleDisplayTypeEnum.Error;
        }

        /// <summary>
        /// Any name containing 'controller' gives 1. Otherwise every digit in the string is
        /// concatenated, wherever it appears, so 'rule12a3' gives 123. No digits gives -1, and a
        /// digit string too large for an int makes Convert.ToInt32 throw.
        /// </summary>
        public static int GetRuleID(string sItem)
        {
            string s = sItem.ToLower();

            if (s.LastIndexOf("controller") != -1)
            {
                return 1;
            }


            string strRuleNumber = "";
            
            foreach (char ch in s)
            {
                if (Char.IsDigit(ch))
                {
                    strRuleNumber = strRuleNumber + ch;
                }
            }

            if (strRuleNumber != "")
            {
               return Convert.ToInt32(strRuleNumber);
            }

            return -1;
            
        }

        public static string CreateValidColumnName(string sInput, RulesList theList)
        {
            //
            // SOLIDWORKS does not allow certain characters in column names
            // In addition to that, column names must be unique within the dictionary
            //  (which also means unique within a data table, and unique within a list of rules in a file...
            //  (see nx_nut_digital_cube_1inch-DIN985-for-create-new-everything-AddRef.prt as an example
            //

            if( string.IsNullOrEmpty( sInput ) )
                return sInput;

            // remove invalid characters
            sInput = sInput.Replace("(", "X");
            // Each of ( ) * ' . becomes X; for example 'M6(x)' becomes 'M6XxX'.
            sInput = sInput.Replace(")", "X");
            sInput = sInput.Replace("*", "X");
            sInput = sInput.Replace("\'", "X");
            sInput = sInput.Replace(".", "X");

            if( theList.Count == 0 )
                return sInput; // empty, so there is nothing to compare to. 

            // On a case-insensitive clash with any rule's ColumnName, the search tries the base
            // name with 1, 2, ... appended and rescans the whole list each time. If 'Size' and
            // 'size1' both exist, the result is 'Size2'.
            string sBase = sInput;
            string sSrch = sBase;
            int nNum = 0;

            do 
            {
                bool bOk = true;
                foreach( RuleDef rd in theList )
                {
                    if (!string.IsNullOrEmpty(rd.ColumnName))
                    {
                        if (rd.ColumnName.Equals(sSrch, StringComparison.CurrentCultureIgnoreCase ) )
                        {
                            bOk = false;
                            nNum++;
                            sSrch = sBase + nNum.ToString();
                            break;
                        }
                    }
                }

                if( bOk )
                    break;

            } while( true );

            return sSrch;
        }

        /// <summary>
        /// Blank entries are skipped. The remaining entries are not trimmed and are compared with
        /// culture-sensitive CompareTo, so in '3, 5' the entry ' 5' does not match '5'.
        /// </summary>
        public static Boolean doesParameterIDExist(string sParameterIDString, string sCheckForId)
        {
            if (sParameterIDString.Trim() == "")
                return false;

            string[] parameterIDs = sParameterIDString.Split(',');
            foreach( string pId in parameterIDs )
            {
                if (pId.Trim() == "")
                    continue;

                if (pId.CompareTo(sCheckForId) == 0)
                    return true;
            }

            return false;
        }


        /// <summary>
        /// The search is a case-insensitive substring test for the trimmed field name in square
        /// brackets. Checking for 'Size' matches text containing '[SIZE]'.
        /// </summary>
        public static Boolean doesFieldReferenceExist(string sFullString, string sCheckForField)
        {
            if (sFullString.Trim() == "")
                return false;

            string sSearchMe = sFullString.ToLower();
            string sCheckMe = ("[" + sCheckForField.Trim() + "]").ToLower();

            return  (sSearchMe.Contains(sCheckMe));

        }

    }

    /// <summary>
    /// Pairs are separated by '\x1E' and split at '='. Only the first two parts of each pair are
    /// used, so a value containing '=' is cut there. A non-numeric ID makes Convert.ToInt32 throw,
    /// and a repeated ID makes Dictionary.Add throw.
    /// </summary>
    public class GridValueSplitter
    {
        Dictionary<int, string> _gridvalues;
        public GridValueSplitter(string sGridValuesInput)
        {
            _gridvalues = new Dictionary<int, string>();
            string[] sPairs = sGridValuesInput.Split('\x1E');
            foreach (string sPair in sPairs)
            {
                string[] sIdAndValue = sPair.Split('=');
                _gridvalues.Add(Convert.ToInt32(sIdAndValue[0]),sIdAndValue[1]);
            }
        }
        /// <summary>
        /// A rule ID with no entry yields an empty string instead of an exception.
        /// </summary>
        public string GetGridValue(int nRuleId)
        {
            string sReturn = string.Empty;
            try
            {
                sReturn = _gridvalues[nRuleId];
            }
            catch (KeyNotFoundException)
            {

            }
            return sReturn;
        }
    }
}
