/*
 * Small string helpers. They convert to upper case with null mapped to empty, take the directory
 * part of a backslash path, test whether a string contains any character from a set, and split a
 * string at the first occurrence of a character.
 */
using System;

namespace ContentBase
{
    static class StringUtil
    {
        public static string MakeUpper(string sInput)
        {
            string s = "";

            if (sInput != null)
            {
                s = sInput.ToUpper();
            }

            return s;
        }

        /// <summary>
        /// Scans from the end for the last backslash. 'C:\parts\bolt.txt' gives 'C:\parts'; a path
        /// with no backslash gives an empty string, and forward slashes are not treated as
        /// separators.
        /// </summary>
        public static string GetDirectory(string sPathInput)
        {
            int nSlashLocation = -1;

            string sOut = "";

            for (int i = sPathInput.Length - 1; i >= 0; i--)
            {
                if (sPathInput[i] == '\\')
                {
                    nSlashLocation = i;
                    break;
                }
            }

            if (nSlashLocation != -1)
            {
                sOut = sPathInput.Substring(0, nSlashLocation);
            }

            return sOut;
        }

        /// <summary>
        /// True if any character of sInput appears in sCharsToFind; an empty string on either side
        /// gives false.
        /// </summary>
        public static Boolean FindOneOf(string sInput, string sCharsToFind)
        {
            foreach (char cIn in sInput )
            {
                foreach (char cSearch in sCharsToFind)
                {
                    if (cIn == cSearch)
                        return true;
                }
            }

            return false;

        }

        /// <summary>
        /// FindOneOf-style scan that stops at the first match: LeftOf('a=b=c', '=') is 'a', and the
        /// whole input is returned when the character is absent.
        /// </summary>
        public static string LeftOf(string sInput, char cCharToFind)
        {
            string sOut = "";

            foreach (char c in sInput)
            {
                if (c == cCharToFind)
                    break;

                sOut += c;
            }

            return sOut;
        }

        /// <summary>
        /// Takes everything after the first match: RightOf('a=b=c', '=') is 'b=c', and an empty
        /// string is returned when the character is absent.
        /// </summary>
        public static string RightOf(string sInput, char cCharToFind)
        {
            string sOut = "";

            Boolean bFound = false;

            foreach (char c in sInput)
            {
                if (!bFound)
                {
                    if (c == cCharToFind)
                    {
                        bFound = true;
                    }
                }
                else
                {
                    sOut += c;
                }
            }

            return sOut;
        }
    }
}
