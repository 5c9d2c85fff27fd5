/*
 * Holds the keys of the linked custom and system property values, and, once initArrayLists has
 * run, their translations taken from the first window's resources. Each translated list keeps the
 * order of its key array, and one hashtable maps every key to its translation.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace PropertiesManager
{
    class GlobalData
    {
        public static String[] valueList = { "SW-Material", "SW-Mass", "SW-Density", "SW-Volume", "SW-SurfaceArea", "SW-CenterofMassX",
							"SW-CenterofMassY", "SW-CenterofMassZ", "SW-Ix", "SW-Iy", "SW-Iz", "SW-Px", "SW-Py", "SW-Pz", "SW-Lxx", "SW-Lxy", "SW-Lxz",
							"SW-Lyx", "SW-Lyy", "SW-Lyz", "SW-Lzx", "SW-Lzy", "SW-Lzz"};

        public static String[] sysPropsValueList = { "SW-File Name", "SW-Folder Name", "SW-Short Date", "SW-Long Date", "SW-Configuration Name", "SW-Author", "SW-Keywords",
							"SW-Comments", "SW-Title", "SW-Subject", "SW-Created Date", "SW-Last Saved Date", "SW-Last Saved By", "SW-Template Size", "SW-Sheet Scale",
							"SW-Sheet Format Size", "SW-Current Sheet", "SW-Total Sheets", "SW-Sheet Name" };

        public static ArrayList valueListTranslated = new ArrayList();
        public static ArrayList sysPropsValueListTranslated = new ArrayList();
        public static Hashtable english2LangMap = new Hashtable();

        /// <summary>
        /// Must run once, after the first window and its resources exist. Hashtable.Add throws on a
        /// key already present, so a second call fails, and FindResource throws for a missing
        /// resource.
        /// </summary>
        public static void initArrayLists()
        {
            // Custom Properties
            foreach (String value in valueList)
            {
                String translatedValue = Application.Current.Windows[0].FindResource(value).ToString();
                valueListTranslated.Add(translatedValue);
                english2LangMap.Add(value, translatedValue);
            }
            // System Properties
            foreach (String value in sysPropsValueList)
            {
                String translatedValue = Application.Current.Windows[0].FindResource(value).ToString();
                sysPropsValueListTranslated.Add(translatedValue);
                english2LangMap.Add(value, translatedValue);
            }
        }

        /// <summary>
        /// Reverse lookup by linear scan. Text that is not a known translation, such as a typed
        /// value, comes back unchanged.
        /// </summary>
        public static String getLangIndependentString(String langStr)
        {
            foreach (System.Collections.DictionaryEntry entry in english2LangMap)
            {
                if (entry.Value.Equals(langStr))
                    return entry.Key.ToString();
            }
            return langStr;
        }

        /// <summary>
        /// engStr must be a key: the indexer returns null for a missing key, and ToString on that
        /// null throws.
        /// </summary>
        public static String getTranslatedString(String engStr)
        {
            return english2LangMap[engStr].ToString();
        }
    }
}
