/*
 * Describes one stored placement of a custom property in the Standard, Category, Subcategory and
 * Fastener tree. Four key strings name the node, an apply-to mode says how the property applies,
 * and a comma-separated list holds the chosen value IDs. The keys that are filled in set the row's
 * depth, and the empty deeper keys tie it to exactly one level. IsMatch tests a node, or a node
 * and its ancestors, against those keys. IsApplied gives a three-state answer (true, false or
 * null) for a node, and IsValueIncluded and IsValueDefault read the value list as integer IDs.
 * Saved, Dirty, Deleted and Index carry the row's persistence state for the collection's Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace ContentBase
{
    public class CustomPropertyApplyTo
    {
        #region Members
        /// <summary>
        /// Name of the owning property definition; rows are linked back to their definition by this
        /// name when loaded.
        /// </summary>
        private string _name;
        private CustomPropertyApplyToMode _apply_to_mode;
        private CustomPropertyDefinition _custom_property;
        /// <summary>
        /// The four keys are stored uppercased by the constructor and are empty for levels below
        /// the node the row applies to.
        /// </summary>
        private string _standard;
        private string _category;
        private string _subcategory;
        private string _fastener;
        /// <summary>
        /// Stays null until a non-empty value is assigned, and null means no value restriction.
        /// </summary>
        private List<string> _custom_values;
        /// <summary>
        /// Saved means the row already exists in the table, Dirty means it needs writing, and
        /// Deleted means Save should remove it.
        /// </summary>
        private bool _saved;
        private bool _deleted;
        private bool _dirty;
        private int _index;
        /// <summary>
        /// Index of the owning definition, assigned after construction rather than read from the
        /// row.
        /// </summary>
        private int _property_index;
        #endregion 

        #region constructor

        /// <summary>
        /// None of the four key strings may be null, since ToUpper is called on each; empty strings
        /// mark levels the row does not reach. Saved starts true, so callers creating a brand-new
        /// row must set it false themselves.
        /// </summary>
        public CustomPropertyApplyTo(string sName, CustomPropertyApplyToMode eApplyToMode, 
            string sStd, string sCat, string sSubCat, string sFastener, string sVal)
        {
            _name = sName;
            _apply_to_mode = eApplyToMode;
            _standard = sStd.ToUpper();
            _category = sCat.ToUpper();
            _subcategory = sSubCat.ToUpper();
            _fastener = sFastener.ToUpper();
            // An empty sVal leaves the value list null.
            this.CustomValue = sVal;

            _index = -1;    // not set until saved in the database
            _dirty = false;
            _deleted = false;
            _saved = true;
        }

        #endregion

        #region Properties
        public CustomPropertyApplyToMode ApplyToMode
        {
            set { _apply_to_mode = value; }
            get { return _apply_to_mode; }
        }

        public int Index
        {
            set { _index = value; }
            get { return _index; }
        }

        public int PropertyIndex
        {
            set { _property_index = value; }
            get { return _property_index; }
        }
        #endregion 

        internal void dump()
        {

        }
        /// <summary>
        /// Tests dob, then each ancestor in turn, n+1 nodes in all. For example, n = 2 on a
        /// fastener checks the fastener, its subcategory and its category. Gives false as soon as
        /// the parent chain ends before n steps.
        /// </summary>
        public bool IsMatch(DisplayObjectBase dob, int numParentsToCheck)
        {
            DisplayObjectBase dob1 = dob;

            for (int i = 0; i < numParentsToCheck; i++)
            {
                if (IsMatch(dob1))
                    return true;

                dob1 = dob1.Parent;
                if (dob1 == null)
                    return false;
            }
            return IsMatch(dob1);
        }
        /// <summary>
        /// Exact-level match: the node's own keys must equal the row's and every deeper key must be
        /// empty. A category row therefore matches its category node but no subcategory or fastener
        /// under it. The comparison is case-sensitive against the uppercased keys.
        /// </summary>
        public bool IsMatch(DisplayObjectBase dob)
        {
            if(dob is Fastener)
            {
                Fastener fastener = dob as Fastener;
                return _standard == fastener.Standard.CategoryID &&
                _category == fastener.Category.TypeID &&
                _subcategory == fastener.Subcategory.ID &&
                _fastener == fastener.PartNumberID;
            }

            if (dob is Subcategory)
            {
                Subcategory subcat = dob as Subcategory;
                return _standard == subcat.Standard.CategoryID &&
                _category == subcat.Category.TypeID &&
                _subcategory == subcat.ID &&
                string.IsNullOrEmpty(_fastener);
            }

            if (dob is Category)
            {
                Category category = dob as Category;
                return _standard == category.Standard.CategoryID &&
                _category == category.TypeID &&
                string.IsNullOrEmpty(_subcategory) &&
                string.IsNullOrEmpty(_fastener);
            }
            
            if (dob is Standard)
            {
                Standard standard = dob as Standard;
                return _standard == standard.CategoryID &&
                string.IsNullOrEmpty(_category) &&
                string.IsNullOrEmpty(_subcategory) &&
                string.IsNullOrEmpty(_fastener);
            }

            // A ListStandards node matches only a row with all four keys empty.
            if(dob is ListStandards)
            {
                return string.IsNullOrEmpty(_standard) &&
                        string.IsNullOrEmpty(_category) &&
                        string.IsNullOrEmpty(_subcategory) &&
                        string.IsNullOrEmpty(_fastener);
            }

            // this shouldnt happen
            return false;
        }

        /// <summary>
        /// The deepest non-empty key decides the answer. A row exactly on the node gives true when
        /// checked and null otherwise; on an ancestor of the node it gives true only when checked.
        /// For example, a soft-checked subcategory row gives null for that subcategory and false
        /// for its fasteners.
        /// </summary>
        public bool? IsApplied(DisplayObjectBase dob)
        {
            if(this._deleted)
                return false;
            
            // A fastener-level row gives true for its fastener whatever its mode.
            if(!string.IsNullOrEmpty(_fastener))
            {
                if (dob is Fastener)
                {
                    Fastener fastener =(Fastener) dob;
                    if (fastener.PartNumberID == _fastener)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }

            // Only the subcategory ID is compared here, not its standard or category.
            if(!string.IsNullOrEmpty(_subcategory))
            {
                if(dob is Subcategory)
                {
                    Subcategory subcateg =(Subcategory) dob;
                    if(subcateg.ID == _subcategory)
                        return _apply_to_mode == CustomPropertyApplyToMode.eChecked ? true : (bool?)null;
                    else
                        return false;
                }
                else if(dob is Fastener)
                {
                    // The fastener's parent is cast directly to Subcategory, so the tree shape
                    // must hold.
                    Subcategory subcateg =(Subcategory) dob.Parent;
                    if( subcateg.ID == _subcategory)
                        return _apply_to_mode == CustomPropertyApplyToMode.eChecked;
                    else
                        return false;
                }
                else
                    return false;
            }

            if(!string.IsNullOrEmpty(_category))
            {
                if(dob is Category)
                {
                    Category catg =(Category) dob;
                    if(catg.TypeID == _category)
                        return _apply_to_mode == CustomPropertyApplyToMode.eChecked ? true : (bool?)null;
                    else
                        return false;
                }
                else if(dob is Subcategory)
                {
                    Category catg =(Category) dob.Parent;
                    if( catg.TypeID == _category)
                        return _apply_to_mode == CustomPropertyApplyToMode.eChecked;
                    else
                        return false;
                }
                
                else if(dob is Fastener)
                {
                    Category catg =(Category) dob.Parent.Parent;
                    if( catg.TypeID == _category)
                        return _apply_to_mode == CustomPropertyApplyToMode.eChecked;
                    else
                        return false;
                }
                else
                    return false;
            }

            // A Standard node with a different CategoryID falls through to the final test and gets
            // false; a ListStandards node leaves std null and also gets false.
            if(!string.IsNullOrEmpty(_standard))
            {
                Standard std = null;
                if(dob is Standard)
                {
                    std = (Standard) dob;
                    if (std.CategoryID == _standard)
                        return _apply_to_mode == CustomPropertyApplyToMode.eChecked ? true : (bool?)null;
                }
                else if(dob is Category )
                    std =(Standard) dob.Parent;
                else if (dob is Subcategory )
                    std =(Standard) dob.Parent.Parent;
                else if (dob is Fastener)
                    std =(Standard) dob.Parent.Parent.Parent;

                if( std != null && std.CategoryID == _standard)
                    return _apply_to_mode == CustomPropertyApplyToMode.eChecked;
                else
                    return false;
            }

            return false;
        }

        public CustomPropertyDefinition CustomProperty
        {
            set { _custom_property = value; }
            get { return _custom_property; }
        }

        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

        public bool Saved
        {
            get { return _saved; }
            set { _saved = value; }
        }

        /// <summary>
        /// Dirty is set only when the flag actually changes, so repeating the same value forces no
        /// write.
        /// </summary>
        public bool Deleted
        {
            set
            {
                if (value != _deleted)
                    _dirty = true;
                _deleted = value;
            }
            get
            {
                return _deleted;
            }
        }

        public bool Dirty
        {
            set { _dirty = value; }
            get { return _dirty; }
        }

        public override string ToString()
        {
            return _name;
        }

        public string Standard
        {
            set { _standard = value; }
            get { return _standard; }
        }

        public string Category
        {
            set { _category = value; }
            get { return _category; }
        }

        public string Subcategory
        {
            set { _subcategory = value; }
            get { return _subcategory; }
        }

        public string Fastener
        {
            set { _fastener = value; }
            get { return _fastener; }
        }

        /// <summary>
        /// The setter replaces the list with the comma-separated parts, so "3,7" gives ["3","7"].
        /// Null or empty input is ignored and keeps the earlier values. The getter returns the
        /// first entry, or an empty string when no list exists.
        /// </summary>
        public string CustomValue
        {
            set 
            {
                if(!string.IsNullOrEmpty(value))
                {
                    if(_custom_values== null)
                        _custom_values = new List<string>();
                    else
                        _custom_values.Clear();

                    if(value.Contains(","))
                    {
                        string[] sValues = value.Split(',');
                        for(int i=0; i < sValues.Length; i++)
                            _custom_values.Add(sValues[i]);
                    }
                    else
                        _custom_values.Add(value);
                }
            }
            get 
            {
                if (_custom_values == null)
                    return string.Empty;
                else
                    return _custom_values[0];            
            }
        }

        public List<string> CustomValues
        {
            get { return _custom_values; }
            set { _custom_values = value; }
        }

        /// <summary>
        /// No list means every value is included. Otherwise each entry is parsed as an integer and
        /// compared with ValueID, so a non-numeric entry throws FormatException.
        /// </summary>
        internal bool IsValueIncluded(CustomPropertyValue val)
        {
            if (_custom_values == null)
                return true;

            foreach(string str in _custom_values)
            {
                if (Convert.ToInt32(str) == val.ValueID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Without a list, the value with ID 1 is the default; otherwise the first listed ID is, so
        /// "5,2" makes 5 the default.
        /// </summary>
        internal bool IsValueDefault(CustomPropertyValue val)
        {
            if (_custom_values == null)
                return val.ValueID == 1;
            else
                return Convert.ToInt32(_custom_values[0]) == val.ValueID;
        }
    }
}
