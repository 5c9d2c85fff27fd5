using System;
using System.Text;

namespace sldtoolboxdata
{
    #region StringUtil

  
    public static class StringUtil
    {
        /// <summary>
        /// Return the input string in ALLCAPIAL
        /// </summary>
        /// <param name="sInput">the input</param>
        /// <returns>ALLCAPS</returns>
        public static string MakeUpper(string sInput)
        {
            string sOut = "";
            if(sInput!= null)
                sOut= sInput.ToUpper();
            return sOut;
        }
        /// <summary>
        /// return the directory part of the pathname
        /// </summary>
        /// <param name="sPathInput">the pathname</param>
        /// <returns>everything before the last '\'</returns>
        public static string GetDirectory(string sPathInput) //return everything before the first \ (working backwards from the end)
        {
            // Scans from the end for the last backslash only; '/' is not treated as a separator. A
            // path with no backslash gives an empty string, and "a\\b" gives "a".
            int iInd = -1;
            string sOut = "";
            int iLen = sPathInput.Length;
            for (int i = iLen - 1; i >= 0; --i)
            {
                if (sPathInput[i] =='\\' )
                {
                    iInd = i;
                    break;
                }
            }
            if (iInd != -1)
            {
                sOut = sPathInput.Substring(0, iInd);
            }

            return sOut;
        }


        /// <summary>
        /// Does any one of the single characters in sCharsToFind exist anywhere in sInput?
        /// </summary>
        /// <param name="sInput">the input</param>
        /// <param name="sCharsToFind">the search characters</param>
        /// <returns>true -found, false - not found</returns>
        public static bool FindOneOf(string sInput, string sCharsToFind)
        {
            // Returns false when either string is empty.
            foreach (char cTest in sInput)
            {
                foreach (char cInc in sCharsToFind)
                {
                    if (cTest == cInc)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// return the value left of the character
        /// </summary>
        /// <param name="sInput">the string</param>
        /// <param name="cCharToFind">search character</param>
        /// <returns>the left of the character</returns>
        public static string LeftOf(string sInput, char cCharToFind)
        {
            // If the character does not appear, the whole input is returned.
            string sOut = "";
            foreach (char cTest in sInput)
            {
                if (cTest == cCharToFind)
                {
                    break;
                }

                sOut += cTest;
            }
            return sOut;
        }


        /// <summary>
        /// return the value right of the character
        /// </summary>
        /// <param name="sInput">the string</param>
        /// <param name="cCharToFind">search chharacter</param>
        /// <returns>the right of the character</returns>
        public static string RightOf(string sInput, char cCharToFind)
        {
            // Returns an empty string when the character is absent or is the last character.
            string sOut = "";
            bool bFoundIt = false;
            foreach (char cTest in sInput)
            {
                if (!bFoundIt)
                {
                    if (cTest == cCharToFind)
                    {
                        bFoundIt = true;
                    }
                    continue;
                }

                sOut += cTest;
            }
            return sOut;
        }

        /// <summary>
        /// remove duplicate '\' in the input pathname
        /// </summary>
        /// <param name="sPathInput">the pathname</param>
        /// <returns>pathname with single '\'</returns>
        public static string RemoveSequentialSlashes(string sPathInput)
        {
            string sOut = "";
            int iMaxInd = sPathInput.Length;
            int i = 0;
            int iFNext = 0;

            for (i = 0; i < iMaxInd; ++i )
            {

                // The first character is always copied as is, so a leading "\\\\" collapses to
                // "\\" only from the second character onward.
                if (i > 0)
                {

                    if (sPathInput[i] == '\\' || sPathInput[i] == '/')
                    {// get the chr to output
                        // Keeps the first slash of a run exactly as written; for example "a\\/b"
                        // becomes "a\\b".
                        sOut += sPathInput[i];
                        // chk if next chr is also a '\' or '/';
                        for (; i < iMaxInd; ++i)
                        {
                            iFNext = i + 1;
                            if (iFNext >= iMaxInd)
                            {
                                break;
                            }
                            if (sPathInput[iFNext] != '\\' && sPathInput[iFNext] != '/')
                            {
                                break;
                            }
                        }
                        continue;
                    }
                }
                sOut += sPathInput[i];
            }

            return sOut;
        }

        public static void SplitPath(string path, out string dir, out string name, out string ext)
        {
            int i = path.Length;
            int extPos = -1;
            char ch;
            // Walks back to the last '\\', '/' or ':'. Each '.' seen on the way moves extPos
            // further left, so the extension starts at the first dot of the file name; "x\\a.b.c"
            // gives ext ".b.c".
            for (; i > 0; --i)
            {
                ch = path[i - 1];
                if (ch == '.')
                {
                    extPos = i;
                }
                else if (ch == '\\' || ch == '/' || ch == ':')
                {
                    break;
                }
            }

            // dir keeps the trailing separator; for "c:\\d\\f.txt", dir is "c:\\d\\", name is "f",
            // and ext is ".txt".
            dir = path.Substring(0, i);
            if (extPos > 0)
            {
                ext = path.Substring(extPos - 1);

                int nameLen = extPos - i - 1;
                // A name that starts with a dot, such as ".cfg", gives an empty name with ext
                // ".cfg".
                if (nameLen > 0)
                {
                    name = path.Substring(i, nameLen);
                }
                else
                {
                    name = "";
                }
            }
            else
            {
                ext = "";
                name = path.Substring(i);
            }
        }
        public static string FormatGridValueSettings(string sDialogSettings, bool bConvertToReadable)
        {
            string sOut = sDialogSettings;
            // replace the separator
            if (bConvertToReadable)
            {
                // The '^' to char 30 conversion is not a clean round trip, because any literal '^'
                // in a value also becomes char 30.
                sOut = sOut.Replace((char)30, '^'); //Grid value list separator for readability
            }
            else
            {
                sOut = sOut.Replace('^', (char)30);
            }

            // replace the marker characters
            // if we aren;t converting to readable then do nothing for now
            if (!bConvertToReadable)
            {
                // Going toward the stored form, markers are left untouched and only the separator
                // changes.
                return sOut;
            }

            return FormatPartNumSettings(sOut, bConvertToReadable);
        }

        public static string FormatPartNumSettings(string sPartNumSettings, bool bConvertToReadable)
        {
            string sOut = sPartNumSettings;

            // convert marker characters param settings
            System.Text.StringBuilder tempBuilder = new StringBuilder(10);
            // Chars 28 and 29 are the stored marker characters; "<``" and "``>" are their readable
            // forms, and the two directions mirror each other.
            tempBuilder.Append((Char)28);
            string special28Char = tempBuilder.ToString();

            tempBuilder.Length = 0;
            tempBuilder.Append((Char)29);
            string special29Char = tempBuilder.ToString();

            if (bConvertToReadable)
            {
                sOut = sOut.Replace(special28Char, "<``");
                sOut = sOut.Replace(special29Char, "``>");
            }
            else
            {
                sOut = sOut.Replace("<``", special28Char);
                sOut = sOut.Replace("``>", special29Char);
            }

            return sOut;
        }

        public static string FormatForSQL(string sInput)
        {
            // SQLite single quote escape 
            return sInput.Replace("'", "''");
        }

        public static string FormatFieldName(string sInput)
        {
            // remove leading and trailing spaces
            sInput = sInput.Trim();
            // this is a function - just return the input
            if (sInput.StartsWith("val", true, System.Globalization.CultureInfo.CurrentCulture))
            {
                return sInput;
            }

            // surround field name with brackets
            return "[" + sInput + "]";
        }

        public static string ValidateFilename(string sFilename, char cReplaceInvalidCharsWithThis)
        {
            string sOut = sFilename;

            char[] invchars = {'@', '\\', '/', ':', '*', '?', '"', '<', '>', '|', '\0'};
            int i = 0;
            // The loop stops at the '\0' sentinel at the end of the array, so that entry must
            // remain last and never be removed.
            while (invchars[i] != 0)
            {
                sOut = sOut.Replace(invchars[i], cReplaceInvalidCharsWithThis);
                ++i;
            }
            return sOut;
        }

    }
    #endregion
}
