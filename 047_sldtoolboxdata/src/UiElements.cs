/*
 * Turns rule definitions into read-only COM objects for the property manager. UiElement copies a
 * RuleDefBase's name, display type and id, and builds a SolveValues from its value list and
 * current value. SolveValues marks as current each value equal to that current value. UiElements
 * gathers elements added from inside this assembly and hands them out by index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
    /// <summary>
    /// One rule of a solve as the property manager shows it.
    /// </summary>
    [ComVisible(true), Guid("2E5F3B0C-7A41-4C8E-9B25-6D1F0E8A4C31")]
    [ClassInterface(ClassInterfaceType.None)]
    public class UiElement : IUiElement
    {
        private string iDescription;
        private RuleDisplayTypeEnum iDisplayType;
        private SolveValues iValues;
        private int iID;

        public UiElement(RuleDefBase rdb)
        {
            iDescription = rdb.Name;
            iDisplayType = rdb.DisplayType;
            iID = rdb.RuleId;
            // The value list is walked once here into new SolveValue objects, so later changes to
            // rdb's list are not seen by this element.
            iValues = new SolveValues(rdb.Values, rdb.CurrentValue);
        }

        public string Description
        {
            get { return iDescription; }
        }

        public RuleDisplayTypeEnum DisplayType
        {
            get { return iDisplayType; }
        }

        public ISolveValues Values
        {
            get { return iValues; }
        }

        public bool HasDefaultValue
        {
            // True only when some listed value equals the current value; with values "M6" and "M8"
            // and current "M10" it is false.
            get { return iValues.GetCurrentItem() != null; }
        }

        public string DefaultValue
        {
            get
            {
                ISolveValue current = iValues.GetCurrentItem();
                // With no current item, callers get an empty string rather than null.
                return current != null ? current.Value : string.Empty;
            }
        }

        public int ID
        {
            get { return iID; }
        }
    }

    [ComVisible(true), Guid("6B0C9D27-3E84-4F1A-A5C6-18D2E4B7F903")]
    [ClassInterface(ClassInterfaceType.None)]
    public class UiElements : IUiElements
    {
        private List<UiElement> iUiElements = new List<UiElement>();

        internal void Add(UiElement newElem)
        {
            iUiElements.Add(newElem);
        }

        public int ElementCount
        {
            get { return iUiElements.Count; }
        }

        public IUiElement GetElement(int nWhichOne)
        {
            // An index outside 0 to Count-1 gives null instead of throwing, so COM callers must
            // check the result; GetItem below does the same.
            if (nWhichOne < 0 || nWhichOne >= iUiElements.Count)
                return null;
            return iUiElements[nWhichOne];
        }
    }

    [ComVisible(true), Guid("C4A1E6F2-58B3-4D09-8E7A-9F2B3C6D1E54")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SolveValue : ISolveValue
    {
        private string iValue;
        private bool iIsCurrent;

        public SolveValue(string sValue, bool bIsCurrent)
        {
            iValue = sValue;
            iIsCurrent = bIsCurrent;
        }

        public string Value
        {
            get { return iValue; }
        }

        public bool IsCurrent
        {
            get { return iIsCurrent; }
        }
    }

    [ComVisible(true), Guid("8D3F7A15-B2C6-4E98-A041-5C7E9D2B6F18")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SolveValues : ISolveValues
    {
        private List<SolveValue> iValues = new List<SolveValue>();

        public SolveValues(List<string> values, string sCurrentValue)
        {
            foreach (string s in values)
            {
                // String equality is ordinal and case-sensitive, so "m6" is not current when the
                // current value is "M6". A repeated value equal to the current one marks every
                // copy current.
                iValues.Add(new SolveValue(s, s == sCurrentValue));
            }
        }

        public int Count
        {
            get { return iValues.Count; }
        }

        public ISolveValue GetItem(int nItem)
        {
            if (nItem < 0 || nItem >= iValues.Count)
                return null;
            return iValues[nItem];
        }

        public ISolveValue GetCurrentItem()
        {
            // Find returns the first value marked current, or null when none is.
            return iValues.Find(v => v.IsCurrent);
        }
    }
}
