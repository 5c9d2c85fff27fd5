/*
 * Groups the ConfigElement objects of one configuration under a name for COM callers. Elements are
 * appended by the internal Add and read back by position through ElementCount and GetElement. The
 * list is created on the first Add, so the count is 0 before that.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace sldtoolboxdata
{
    /// <summary>
    /// Summary description for ConfigElements.
    /// </summary>
    [ComVisible(true),GuidAttribute("1F443774-2A02-48b5-86A7-146FC6113596")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigElements : IConfigElements
    {
        String iConfigName;

        List<ConfigElement> iConfigElements;

        internal void Add(ConfigElement newElem)
        {
            if (iConfigElements == null)
                iConfigElements = new List<ConfigElement>();

            iConfigElements.Add(newElem);
        }	
        #region IConfigElements Members

        #region COM Interface

        public string ConfigName
        {
            get{return iConfigName;}
            set {iConfigName = value;}
        }

        public int ElementCount
        {
            get
            {
                if (iConfigElements==null)
                    return 0 ;
                return iConfigElements.Count;
            }		
        }
        /// <summary>
        /// Returns null rather than throwing when the index is below 0 or past the last element, or
        /// when nothing has been added yet.
        /// </summary>
        public IConfigElement GetElement(int nWhichOne)
        {
            if (iConfigElements==null || nWhichOne<0 || nWhichOne>=iConfigElements.Count)
                return null;

            return iConfigElements[nWhichOne];
        }
        #endregion

        #endregion
    }
}
