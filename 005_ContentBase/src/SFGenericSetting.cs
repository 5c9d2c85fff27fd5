/*
 * Holds a standard name and four fastener identifiers: category, type, subtype and part number.
 * They are built either from a tilde-delimited string or from a Fastener, and DelimitedString
 * turns them back into that string.
 */
using System;

namespace ContentBase
{
    public class SFGenericSetting
    {
        private string _standard;
        private string _categoryid;
        private string _typeid;
        private string _subtypeid;
        private string _partnumberid;

        public SFGenericSetting(string sStandardName, string sFastenerString)
        {
            // The string needs at least four segments: "A~B~C" throws IndexOutOfRangeException at
            // fasteners[3], and any segments after the fourth are ignored.
            string[] fasteners = sFastenerString.Split(new char[] { '~' });

            _standard = sStandardName;
            _categoryid = fasteners[0];
            _typeid = fasteners[1];
            _subtypeid = fasteners[2];
            _partnumberid = fasteners[3];
        }

        public SFGenericSetting(Fastener fast)
        {
            // The category comes from the standard's CategoryID and the type comes from the
            // category's TypeID.
            _standard = fast.Standard.Name;
            _categoryid = fast.Standard.CategoryID;
            _typeid = fast.Category.TypeID;
            _subtypeid = fast.Subcategory.ID;
            _partnumberid = fast.PartNumberID;
        }

        public string Standard
        {
            get { return _standard; }
            set { _standard = value; }
        }

        public string Category
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }

        public string Type
        {
            get { return _typeid; }
            set { _typeid = value; }
        }

        public string Subtype
        {
            get { return _subtypeid; }
            set { _subtypeid = value; }
        }

        public string PartNumberID
        {
            get { return _partnumberid; }
            set { _partnumberid = value; }
        }

        public string DelimitedString
        {
            // The standard is left out, so "A~B~C~D" round-trips through the string constructor,
            // but the standard name has to be supplied separately.
            get { return string.Format("{0}~{1}~{2}~{3}", _categoryid, _typeid, _subtypeid, _partnumberid); }
        }


    }
}
