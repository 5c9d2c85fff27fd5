/*
 * Keeps the in-memory set of apply-to rows for all custom properties in step with the
 * sw_custompropertyapplyto table. The constructor loads every row and links it to a definition by
 * name. ChangeApplyTo then rewrites rows as a tree node is checked, soft-checked or cleared:
 * changes climb through parents as soft checks, clear rows in the subtrees below, and fold a full
 * set of checked siblings into one parent row. Changes stay in memory, tracked by Dirty, Saved and
 * Deleted, until Save inserts, updates or deletes them. GetCustomValuesApplyTo and
 * GetAssignmentApplyTo answer lookups by finding the nearest matching row on a node or its
 * ancestors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ContentBase
{
    /// <summary>
    /// Holds every apply-to row for every custom property, so each lookup filters by PropertyIndex
    /// before matching a tree node. The list stays null until the first row is loaded or added, or
    /// ApplyToList is read, so every member checks for null first.
    /// </summary>
    public class CustomPropertyApplyToCollection
    {
        private List<CustomPropertyApplyTo> _apply_to_list;
        
        public CustomPropertyApplyToCollection(DbDatabase db, CustomPropertyManager mgr)
        {
            loadApplyTo(db, mgr);
        }

        /// <summary>
        /// Rows find their definition by name when loaded, so each row of the renamed property
        /// takes the new name. It is also flagged Dirty so Save writes the change.
        /// </summary>
        internal void RenameProperty(CustomPropertyDefinition prop)
        {
            if (_apply_to_list== null)
                return;
            
            foreach (CustomPropertyApplyTo cpat in _apply_to_list)
            {
                if (cpat.PropertyIndex == prop.Index)
                {
                    cpat.Name = prop.Name;
                    cpat.Dirty = true;
                }
            }
        }
        /// <summary>
        /// Rows read from the table start as saved and clean, so Save leaves them alone until they
        /// change. Each row is linked to its property by name, so a row whose stored name has no
        /// matching definition is skipped.
        /// </summary>
        private void loadApplyTo(DbDatabase db, CustomPropertyManager mgr)
        {
            CustomPropertyApplyTo cpat = null;
            CustomPropertyDefinition cpd;
           
            RsCustomPropertyApplyTo rsApplyTo = new RsCustomPropertyApplyTo(db, true);
            while (!rsApplyTo.IsEOF())
            {
                // The list is created on the first row read, even if that row is then skipped, so
                // any non-empty table leaves it non-null.
                if (_apply_to_list == null)
                    _apply_to_list = new List<CustomPropertyApplyTo>();

                cpat = new CustomPropertyApplyTo(rsApplyTo.Name, rsApplyTo.ApplyToMode,
                    rsApplyTo.Standard, rsApplyTo.Category, rsApplyTo.Subcategory,
                    rsApplyTo.Fastener,rsApplyTo.Values);
                cpat.Saved = true;
                // The table's identity value, which Save uses to reopen this exact row.
                cpat.Index = rsApplyTo.Index;

                // List.Find returns the first definition with this name, so duplicate names link
                // to the earlier one.
                cpd = mgr.AllCustomProperties.Find(def => def.Name == rsApplyTo.Name);
                if (cpd == null)
                {
                    rsApplyTo.MoveNext();
                    continue;
                }
                cpat.PropertyIndex = cpd.Index;
                

                if (_apply_to_list == null)
                    _apply_to_list = new List<CustomPropertyApplyTo>();

                _apply_to_list.Add(cpat);
                
                rsApplyTo.MoveNext();
            }
        }

        /// <summary>
        /// Returns what DoApplyTo returns. False means a state change along the walk threw and the
        /// walk stopped there, with the earlier changes left in place.
        /// </summary>
        public bool ChangeApplyTo(DisplayObjectBase dob, CustomPropertyDefinition prop, CustomPropertyApplyToMode value)
        {
            bool rValue = DoApplyTo(dob, prop, value);

            dumpList();

            return rValue;
        }

        /// <summary>
        /// Recursive: each branch changes dob and then calls itself on dob.Parent, so a change
        /// climbs until the parent is null or a TopTreeNode. eAnything clears, eSoftChecked marks a
        /// node as partial and eChecked marks it full. Any other mode matches no branch and returns
        /// true with nothing changed.
        /// </summary>
        private bool DoApplyTo(DisplayObjectBase dob, CustomPropertyDefinition prop, CustomPropertyApplyToMode value)
        {
            string sVal;

            if (value == CustomPropertyApplyToMode.eAnything)
            {
                // Removes the rows on dob and, through ClearChildren, on its whole subtree.
                if (!SetAppliedState(dob, prop, value, string.Empty))
                    return false;

                if (dob.Parent != null && !(dob.Parent is TopTreeNode))
                {
                    CustomPropertyApplyTo appToParent = null;
                    CustomPropertyApplyTo appToParent2 = null;

                    // Collects up to two rows on the parent or its ancestors, because a node can
                    // carry one check row and one custom-values row.
                    if (GetApplyToMode(dob.Parent, prop, ref appToParent, ref appToParent2))
                    {
                        // The parent was fully applied, so clearing one child splits that full
                        // state. Every other sibling gets its own checked row, plus a copy of the
                        // custom values when a row holds them, before the parent is demoted to
                        // soft-checked below. For example, with a checked category holding A, B
                        // and C, clearing B gives A and C their own rows and turns the category's
                        // row soft.
                        if (IsApplied(dob.Parent, prop))
                        {
                            foreach (DisplayObjectBase dob1 in dob.Parent.Children)
                            {
                                if (dob1 != dob)
                                {
                                    if (!SetAppliedState(dob1, prop, CustomPropertyApplyToMode.eChecked, string.Empty))
                                        return false;
 
                                    if( (appToParent != null && appToParent.ApplyToMode == CustomPropertyApplyToMode.eCustomValues) ||
                                        (appToParent2 != null && appToParent2.ApplyToMode == CustomPropertyApplyToMode.eCustomValues))
                                    {
                                        sVal = string.Empty;
                                        // The first row found takes precedence when both hold
                                        // custom values.
                                        if (appToParent != null && appToParent.ApplyToMode == CustomPropertyApplyToMode.eCustomValues)
                                            sVal = appToParent.CustomValue;
                                        else
                                            sVal = appToParent2.CustomValue;

                                        if (!SetAppliedState(dob1, prop, CustomPropertyApplyToMode.eCustomValues, sVal))
                                            return false;
                                    }
                                       
                                }
                            }
                        }
                        else
                        {
                            // The parent holds no full row. When no other sibling that supports
                            // custom properties is applied either, the parent is cleared as well,
                            // and that clear walks further up.
                            if (SiblingsAllClear(dob, prop) && dob.Parent != null)
                                return DoApplyTo(dob.Parent, prop, value);
                        }
                    }

                    // Otherwise the parent becomes partial, and the soft check carries on up
                    // through its own parents.
                    return DoApplyTo(dob.Parent, prop, CustomPropertyApplyToMode.eSoftChecked);
                }
            }
            else if (value == CustomPropertyApplyToMode.eSoftChecked)
            {
                if (!SetAppliedState(dob, prop, value, string.Empty))
                    return false;
  
                if (dob.Parent != null && !(dob.Parent is TopTreeNode))
                {
                    // A ListStandards node never hands a check down to its siblings.
                    if (!(dob is ListStandards))
                    {
                        CustomPropertyApplyTo appToParent = null;
                        CustomPropertyApplyTo appToParent2 = null;
                        if (GetApplyToMode(dob.Parent, prop, ref appToParent, ref appToParent2))
                        {
                            // A fully checked parent or ancestor is split, so the other children
                            // keep their full state through their own rows once the parent turns
                            // soft. For example, with a checked standard, soft-checking a
                            // subcategory gives its sibling subcategories checked rows, then the
                            // standard's other categories, and the standard's row turns soft.
                            if ((appToParent != null && appToParent.ApplyToMode == CustomPropertyApplyToMode.eChecked) ||
                                (appToParent2 != null && appToParent2.ApplyToMode == CustomPropertyApplyToMode.eChecked))
                            {
                                foreach (DisplayObjectBase dob1 in dob.Parent.Children)
                                {
                                    if (dob1 != dob)
                                    {
                                        if (!SetAppliedState(dob1, prop, CustomPropertyApplyToMode.eChecked, string.Empty))
                                            return false;
                                    }
                                }
                            }
                        }
                    }

                    return DoApplyTo(dob.Parent, prop, value);
                }
            }
            else if (value == CustomPropertyApplyToMode.eChecked)
            {
                // When dob.IsStandards is true, each child is checked in turn, but the final
                // SetAppliedState with eChecked clears the children's rows again. A single checked
                // row on dob is what remains.
                if (dob.IsStandards)
                {
                    ClearChildren(dob, prop);
                    foreach (DisplayObjectBase dob1 in dob.Children)
                    {
                        DoApplyTo(dob1, prop, value);
                    }
                    if (!SetAppliedState(dob, prop, value, string.Empty))
                        return false;
                }
                else if (SiblingsAllApplied(dob, prop))
                {
                    if (!(dob.Parent is ListStandards))
                    { 
                        ClearChildren(dob.Parent, prop);
                        return DoApplyTo(dob.Parent, prop, value);
                    }
                    else
                    {
                        SetAppliedState(dob, prop, value, string.Empty);
                        if ( dob.Parent != null)
                            return DoApplyTo(dob.Parent, prop, CustomPropertyApplyToMode.eSoftChecked);
                    }
                }
                else
                {
                    // Only this node is checked, and its parents become partial.
                    SetAppliedState(dob, prop, value, string.Empty);

                    if (dob.Parent != null)
                        return DoApplyTo(dob.Parent, prop, CustomPropertyApplyToMode.eSoftChecked);
                }
            }

            return true;
        }

        private void dumpList()
        {
            foreach (CustomPropertyApplyTo cpat in _apply_to_list)
                cpat.dump();
        }

        /// <summary>
        /// Walks backwards because rows are removed from the list during the loop. Only Dirty rows
        /// are written, and a deleted row that never reached the table is simply dropped. Returns
        /// false if any Update failed but still processes the remaining rows.
        /// </summary>
        public bool Save(DbDatabase db)
        {
            bool rValue = true;
            if (_apply_to_list == null)
                return true;

            for (int i = _apply_to_list.Count - 1; i >= 0; i--)
            {
                CustomPropertyApplyTo cpat = _apply_to_list[i];
                if (cpat.Dirty)
                {
                    if (cpat.Deleted && !cpat.Saved)
                    {
                        _apply_to_list.Remove(cpat);
                        continue;
                    }

                    using (RsCustomPropertyApplyTo rs = new RsCustomPropertyApplyTo(db))
                    {
                        // After Update, rs.Index then holds the identity the table gave a newly
                        // added row, which is read back below.
                        rs.IdentityFieldName = "Index";
                        // A new row opens the whole table only to call AddNew; a saved row is
                        // reopened by its Index.
                        if (!cpat.Saved)
                            rs.Open(@"select * from sw_custompropertyapplyto", false);
                        else
                            rs.Open(@"Select * from sw_custompropertyapplyto where [Index]=" + cpat.Index.ToString(), false);

                        if (cpat.Deleted)
                        {
                            rs.Delete();
                            rs.Update();
                            // The row leaves the list whatever Update returned.
                            _apply_to_list.Remove(cpat);
                            continue;
                        }
                        
                        if (!cpat.Saved)
                            rs.AddNew();
                        else
                            rs.Edit();

                        rs.Name = cpat.Name;
                        rs.ApplyToMode = cpat.ApplyToMode;
                        rs.Standard = cpat.Standard;
                        rs.Category = cpat.Category;
                        rs.Subcategory = cpat.Subcategory;
                        rs.Fastener = cpat.Fastener;

                        // Values are joined back with commas, the same form the CustomValue setter
                        // splits, so ["3","7"] is written as "3,7".
                        if (cpat.CustomValues == null)
                            rs.Values = string.Empty;
                        else
                        {
                            string sTemp = string.Empty;
                            foreach (string str in cpat.CustomValues)
                            {
                                if (!string.IsNullOrEmpty(sTemp))
                                    sTemp += ",";

                                sTemp += str;
                            }
                            rs.Values = sTemp;
                        }

                        if (!rs.Update())
                            rValue = false;
                        else if (!cpat.Saved)
                        {
                            cpat.Saved = true;
                            cpat.Index = rs.Index;
                        }
                        cpat.Dirty = false;
                    }
                }
            }
                    
            return rValue;
        }

        /// <summary>
        /// Only enabled siblings count, and each must be fully applied exactly on itself per
        /// IsApplied. Gives true when there is no other enabled sibling and false when there is no
        /// parent.
        /// </summary>
        private bool SiblingsAllApplied(DisplayObjectBase dob, CustomPropertyDefinition prop)
        {
            DisplayObjectBase parent = dob.Parent;
            if (parent == null)
                return false;

            foreach (DisplayObjectBase dob1 in parent.EnabledChildren)
            {
                if (dob1 != dob)
                {
                    if (!IsApplied(dob1, prop))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// maxParents reaches from dob up through its ancestors; for a fastener, 4 covers the
        /// fastener, subcategory, category, standard and the node above the standard. Other node
        /// types test only themselves. app1 and app2 take the first two matching rows in list
        /// order, deleted rows included, and later matches are ignored. Returns true if any row
        /// matched, so callers pass both refs as null.
        /// </summary>
        private bool GetApplyToMode(DisplayObjectBase dob, CustomPropertyDefinition prop, 
            ref CustomPropertyApplyTo app1, ref CustomPropertyApplyTo app2)
        {
            bool rVal = false;
            int maxParents = 0;

            if (dob is Fastener)
                maxParents = 4;
            else if (dob is Subcategory)
                maxParents = 3;
            else if (dob is Category)
                maxParents = 2;
            else if (dob is Standard)
                maxParents = 1;
            
            foreach (CustomPropertyApplyTo cpat in _apply_to_list)
            {
                if (prop.Index == cpat.PropertyIndex)
                {
                    if (cpat.IsMatch(dob, maxParents))
                    {
                        if (app1 == null)
                            app1 = cpat;
                        else if (app2 == null)
                            app2 = cpat;
                        rVal = true; 
                    }
                }
            }

            return rVal;
        }

        /// <summary>
        /// Unlike SiblingsAllApplied, siblings that do not support custom properties are ignored
        /// here. Gives false when there is no parent.
        /// </summary>
        private bool SiblingsAllClear(DisplayObjectBase dob, CustomPropertyDefinition prop)
        {
            DisplayObjectBase parent = dob.Parent;
            if (parent == null)
                return false;

            foreach (DisplayObjectBase dob1 in parent.EnabledChildren)
            {
                if (dob1 != dob && dob1. SupportsCustomProperties)
                {
                    if (IsApplied(dob1, prop))
                        return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Only direct children are passed in here, but SetAppliedState with eAnything calls back
        /// into ClearChildren, so the whole subtree is cleared. A null Children list ends the
        /// recursion.
        /// </summary>
        private void ClearChildren(DisplayObjectBase dob, CustomPropertyDefinition prop)
        {
            if (dob.Children != null)
            {
                foreach (DisplayObjectBase dob1 in dob.Children)
                {
                    SetAppliedState(dob1, prop, CustomPropertyApplyToMode.eAnything, string.Empty);
                }
            }
        }
        
        /// <summary>
        /// Any exception thrown while changing rows is swallowed and reported as false.
        /// </summary>
        private bool SetAppliedState(DisplayObjectBase dob, CustomPropertyDefinition prop, CustomPropertyApplyToMode applyToMode, string sCustomValue)
        {
            try
            {
                if (applyToMode == CustomPropertyApplyToMode.eChecked || applyToMode == CustomPropertyApplyToMode.eSoftChecked || applyToMode == CustomPropertyApplyToMode.eCustomValues)
                {
                    // Keys are filled only down to dob's own level. The deeper keys stay empty,
                    // which makes the row match exactly this node in IsMatch.
                    string std = string.Empty;
                    string cat = string.Empty;
                    string subcat = string.Empty;
                    string fastener = string.Empty;
                    string vals = string.Empty;

                    if (dob.IsFastener)
                    {
                        fastener = (dob as Fastener).PartNumberID;
                        subcat = dob.Subcategory.ID;
                        cat = dob.Category.TypeID;
                        std = dob.Standard.CategoryID;
                    }
                    else if (dob.IsSubcategory)
                    {
                        subcat = dob.Subcategory.ID;
                        cat = dob.Category.TypeID;
                        std = dob.Standard.CategoryID;
                    }
                    else if (dob.IsCategory)
                    {
                        cat = dob.Category.TypeID;
                        std = dob.Standard.CategoryID;
                    }
                    else if (dob.IsStandard)
                        std = dob.Standard.CategoryID;

                    CustomPropertyApplyTo app = null;

                    // An existing row is reused rather than duplicated. Checked and soft-checked
                    // rows are interchangeable, so switching between them edits one row, while
                    // custom-values rows form a separate slot. Deleted rows are found too and are
                    // revived below.
                    if (_apply_to_list != null)
                    {
                        foreach (CustomPropertyApplyTo cpat in _apply_to_list)
                        {
                            if (cpat.PropertyIndex == prop.Index && cpat.IsMatch(dob))
                            {
                                if (cpat.ApplyToMode == CustomPropertyApplyToMode.eChecked ||
                                    cpat.ApplyToMode == CustomPropertyApplyToMode.eSoftChecked)
                                {
                                    if (applyToMode == CustomPropertyApplyToMode.eChecked ||
                                        applyToMode == CustomPropertyApplyToMode.eSoftChecked)
                                    {
                                        app = cpat;
                                        break;
                                    }
                                }

                                if (cpat.ApplyToMode == CustomPropertyApplyToMode.eCustomValues &&
                                        applyToMode == CustomPropertyApplyToMode.eCustomValues)
                                {
                                    app = cpat;
                                    break;
                                }
                            }
                        }
                    }

                    if (app == null)
                    {
                        // A new row starts unsaved and dirty so that Save inserts it.
                        app = new CustomPropertyApplyTo(prop.Name, applyToMode, std, cat, subcat, fastener, vals);
                        app.CustomValue = sCustomValue;
                        app.PropertyIndex = prop.Index;
                        app.Saved = false;
                        app.Dirty = true;

                        if (_apply_to_list == null)
                            _apply_to_list = new List<CustomPropertyApplyTo>();

                        _apply_to_list.Add(app);
                    }
                    else
                    {
                        app.Standard = std;
                        app.Category = cat;
                        app.Subcategory = subcat;
                        app.Fastener = fastener;
                        app.ApplyToMode = applyToMode;
                        // An empty sCustomValue leaves the earlier values in place, because the
                        // CustomValue setter ignores empty input.
                        app.CustomValue = sCustomValue;

                        if (applyToMode != CustomPropertyApplyToMode.eAnything)
                            app.Deleted = false;
                    }

                    app.Dirty = true;
                    // A full check on dob supersedes any rows below it.
                    if (applyToMode == CustomPropertyApplyToMode.eChecked)
                        ClearChildren(dob, prop);
                }
                else if (applyToMode == CustomPropertyApplyToMode.eAnything && _apply_to_list != null)
                {
                    // Walks backwards because unsaved rows are removed in place; saved ones are
                    // only flagged so Save can delete them from the table. Every row of this
                    // property on this exact node is cleared, including custom values.
                    for (int i = _apply_to_list.Count - 1; i >= 0; i--)
                    {
                        CustomPropertyApplyTo cpat = _apply_to_list[i];
                        if (cpat.PropertyIndex == prop.Index 
                            && cpat.IsMatch(dob))
                        {
                            if (!cpat.Saved)
                                _apply_to_list.Remove(cpat);
                            else
                            {
                                cpat.Deleted= true;
                                cpat.Dirty = true;
                            }
                        }
                    }
                    ClearChildren(dob, prop);
                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only full checks or custom values count as applied; soft-checked partial rows do not.
        /// Deleted rows are excluded.
        /// </summary>
        private bool IsApplied(DisplayObjectBase dob, CustomPropertyDefinition prop)
        {
            if (_apply_to_list == null)
                return false;

            foreach (CustomPropertyApplyTo cpat in _apply_to_list)
            {
                if(cpat.PropertyIndex == prop.Index && !cpat.Deleted)
                {
                    if (cpat.ApplyToMode == CustomPropertyApplyToMode.eChecked || 
                        cpat.ApplyToMode == CustomPropertyApplyToMode.eCustomValues)
                    {
                        // Only an exact match counts, so a full row on an ancestor does not make
                        // dob applied here.
                        if (cpat.IsMatch(dob))
                            return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Searches outward one level per pass: pass i tests dob and its first i ancestors, and
        /// every row is tried before the search widens, so the nearest non-deleted custom-values
        /// row wins. For a fastener, maxParents 5 lets passes 0 to 4 reach its fourth ancestor. Any
        /// other node type gets no passes and returns false.
        /// </summary>
        public bool GetCustomValuesApplyTo(DisplayObjectBase dob, CustomPropertyDefinition prop,
            ref CustomPropertyApplyTo applyTo)
        {
            if (_apply_to_list == null)
            {
                return false;
            }

            int maxParents = 0;

            if (dob is Fastener)
                maxParents = 5;
            else if (dob is Subcategory)
                maxParents = 4;
            else if (dob is Category)
                maxParents = 3;
            else if (dob is Standard)
                maxParents = 2;
            else if (dob is ListStandards)
                maxParents = 1;

            for(int i=0; i < maxParents; i++)
            {

                foreach (CustomPropertyApplyTo cpat in _apply_to_list)
                {
                    if (prop.Index == cpat.PropertyIndex && !cpat.Deleted &&
                        cpat.ApplyToMode == CustomPropertyApplyToMode.eCustomValues
                        && cpat.IsMatch(dob, i))
                    {
                        applyTo = cpat;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// On the node itself, a checked or soft-checked row counts; further up, only fully checked
        /// rows do. A soft-checked ancestor therefore does not assign the property to its
        /// descendants. The nearest qualifying row is returned, and the search widens one level per
        /// pass as in GetCustomValuesApplyTo.
        /// </summary>
        public bool GetAssignmentApplyTo(DisplayObjectBase dob, CustomPropertyDefinition prop,
            ref CustomPropertyApplyTo applyTo)
        {
            if (_apply_to_list == null)
            {
                return false;
            }

            int maxParents = 0;

            if (dob is Fastener)
                maxParents = 5;
            else if (dob is Subcategory)
                maxParents = 4;
            else if (dob is Category)
                maxParents = 3;
            else if (dob is Standard)
                maxParents = 2;
            else if (dob is ListStandards)
                maxParents = 1;


            for (int i = 0; i < maxParents; i++)
            {
                foreach (CustomPropertyApplyTo cpat in _apply_to_list)
                {
                    if (cpat.PropertyIndex == prop.Index && !cpat.Deleted)
                    {
                        if (i == 0)
                        {
                            // immediate parent -- can be checked or soft-checked
                            if( (cpat.ApplyToMode == CustomPropertyApplyToMode.eChecked ||
                                cpat.ApplyToMode == CustomPropertyApplyToMode.eSoftChecked) 
                                && cpat.IsMatch(dob,0))
                            {
                                applyTo = cpat;
                                return true;
                            }
                        }
                        else if (cpat.ApplyToMode == CustomPropertyApplyToMode.eChecked &&
                            cpat.IsMatch(dob, i))
                        {
                            // checked
                            applyTo = cpat;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates the list on first read so callers can add rows directly.
        /// </summary>
        public List<CustomPropertyApplyTo> ApplyToList
        {
            get
            {
                if (_apply_to_list == null)
                    _apply_to_list = new List<CustomPropertyApplyTo>();
                return _apply_to_list;
            }
        }

        /// <summary>
        /// With bMarkDelete, every row of the definition is flagged for Save to delete from the
        /// table. Without it, rows only leave memory and any saved copies stay in the table. The
        /// loop walks backwards because rows are removed in place.
        /// </summary>
        internal void RemoveMatchingItems(CustomPropertyDefinition cpDef, bool bMarkDelete)
        {
            if (_apply_to_list == null)
                return;

            for (int i = _apply_to_list.Count -1; i >= 0; i--)
            {
                CustomPropertyApplyTo cpat = _apply_to_list[i];
                if (cpat.PropertyIndex == cpDef.Index)
                {
                    if(bMarkDelete)
                    {
                        cpat.Deleted = true;
                        // Set explicitly because the Deleted setter flags Dirty only when the
                        // value changes.
                        cpat.Dirty = true;
                    }
                    else
                        _apply_to_list.Remove(cpat);
                }
            }
        }
    }
}
