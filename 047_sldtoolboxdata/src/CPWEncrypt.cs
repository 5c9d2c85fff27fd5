/*
 * Reversibly encodes a string in two steps: Scramble moves the characters at odd indexes ahead of
 * those at even indexes, then each character code is raised by the string length plus its index.
 * DecryptString undoes the steps in reverse order. Neither step changes the length, so decoding
 * can reuse the encoded string's length as the shift.
 */
using System.Xml.Schema;
using System.Runtime.InteropServices.ComTypes;

namespace sldtoolboxdata
{
    public class CPWEncrypt
    {

        public static string EncryptString(string sText)
        {
            // GET TEXT, SCRAMBLE IT UP, AND GET THE LENGTH
            string EncryptString = "";
            string sNewText = Scramble(sText);
            int iStrLength = sNewText.Length;
            for (int i = 0; i < sNewText.Length; i++)
            {
                // The shift is the length plus the position: for "abcde", scrambled to "bdace",
                // 'b' rises by 5 and 'd' by 6, up to 'e' by 9.
                char ch = (char)(sNewText[i] + iStrLength + i);
                EncryptString += ch.ToString();
            }
            return EncryptString;
        }

        public static string DecryptString(string sText)
        {
            // GET TEXT, GET LENGTH, UNSCRAMBLE
            string sNewText = "";
            int iStrLen = sText.Length;
            for (int i = 0; i < iStrLen; i++)
            {
                // The same amounts are subtracted before unscrambling, because the shifts were
                // applied after scrambling.
                char ch = (char)(sText[i] - iStrLen - i);
                sNewText += ch.ToString();
            }
            return UnScramble(sNewText);
        }
        private static string Scramble(string sValue)
        {
            string sTemp = sValue;
            string sTemp1 = "";
            string sTemp2 = "";
            for (int i = 0; i < sValue.Length; i++)
            {
                if (i % 2 == 0)
                {
                    sTemp1 += sTemp.Substring(i, 1);
                }
                else
                {
                    sTemp2 += sTemp.Substring(i, 1);
                }
            }
            // Odd-index characters come first: "abcde" gives "bd" + "ace" = "bdace".
            sTemp = sTemp2 + sTemp1;
            return sTemp;
        }
        //================================================
        private static string UnScramble(string sValue)
        {
            string sTemp = sValue;
            int iStrLowLen = 0;
            int iStrHiLen = 0;
            int iStrLen = sTemp.Length;
            // The first half, rounded down, holds the odd-index characters, since Scramble put the
            // larger even-index group second; "bdace" splits into "bd" and "ace" and interleaves
            // back to "abcde".
            string sStrLow = sTemp.Substring(0, iStrLen / 2);
            string sStrHi = sTemp.Substring(iStrLen / 2);
            sTemp = "";
            for (int i = 0; i < iStrLen; i++)
            {
                if (i % 2 == 0)
                {
                    sTemp += (sStrHi[iStrHiLen]).ToString();
                    iStrHiLen++;
                }
                else
                {
                    sTemp += (sStrLow[iStrLowLen]).ToString();
                    iStrLowLen++;
                }
            }
            return sTemp;
        }
    }
}
