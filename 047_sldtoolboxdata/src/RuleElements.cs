using System;
using System.Collections.Generic;
 
using System.Runtime.InteropServices;
using System.Collections;
using Microsoft.Office.Interop.Excel;

namespace sldtoolboxdata
{
    [ComVisible(true)]
    [Guid("42A6D787-8A67-4c1d-BAA6-1C0AE3730D5E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RuleElements : System.Collections.IEnumerable 
    {
        private List<RuleElement> iRuleElements;

        internal void Add(RuleElement newElem)
        {
            if (iRuleElements == null)
            {
                iRuleElements = new List<RuleElement>();
            }
            iRuleElements.Add(newElem);
        }

        /// <summary>
        /// DispId -4 marks this as the COM enumerator, so COM clients can use for each on it.
        /// </summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator()
        {
            // The list is only created by Add, so an empty one is enumerated when nothing was added.
            return ((iRuleElements ?? new List<RuleElement>()).GetEnumerator());
        }
    }
}
