/*
 * Keeps the custom property definitions loaded from the database, together with a collection of
 * per-tree-item assignments and custom values. It also records every edit until Save writes it
 * back. Adding, removing, applying and setting custom values all mark the manager dirty, and most
 * of them raise OnCustomPropertyChanged through PropertyChanged. Removal depends on whether a
 * definition was saved: unsaved definitions leave the list at once, while saved ones are only
 * flagged Deleted and their rows are purged later by Save. Save handles the definitions first and
 * then the apply-to collection, and only then clears the dirty flag. The two internal test methods
 * add and later remove "test-prop1" and "test-prop2", writing each failure to a stream writer.
 */
using System;
using System.Collections.Generic;

namespace ContentBase
{
    public class CustomPropertyManager
    {
        private DbDatabase _db;
        /// <summary>
        /// Stays null until the first definition is loaded or added, so AllCustomProperties can
        /// return null.
        /// </summary>
        private List<CustomPropertyDefinition> _custom_properties;
        private CustomPropertyApplyToCollection _apply_to_collection;
        private ResourceStringDelegate _resource_string_delegate;
        /// <summary>
        /// Set by every edit path that changes data; cleared only by Save or the IsDirty setter.
        /// </summary>
        private bool _dirty;
        private string _material_path;

        public CustomPropertyManager(DbDatabase db, string sMaterialPath)
        {
            _dirty = false;
            _db = db;
            this._material_path = sMaterialPath;
            // Runs while _apply_to_collection is still null; loading only fills
            // _custom_properties.
            loadPropertiesFromDb();
            _apply_to_collection = new CustomPropertyApplyToCollection(db, this);
        }

        /// <summary>
        /// Always returns true and does not check for a duplicate name, so adding the same
        /// definition twice lists it twice.
        /// </summary>
        public bool AddCustomProperty(CustomPropertyDefinition cpDef)
        {
            if (_custom_properties == null)
                _custom_properties = new List<CustomPropertyDefinition>();

            _custom_properties.Add(cpDef);
            PropertyChanged(cpDef, CustomPropertyChangeType.AddProperty);
            _dirty = true;
            return true;
        }

        /// <summary>
        /// An unsaved definition has no database rows, so it is dropped from the list outright. A
        /// saved one is only flagged Deleted so that Save can delete its rows. In both cases its
        /// apply-to entries are removed, with the second argument matching the Saved state.
        /// </summary>
        public bool RemoveCustomProperty(CustomPropertyDefinition cpDef)
        {
            if (cpDef.Saved == false)
            {
                _custom_properties.Remove(cpDef);
                _apply_to_collection.RemoveMatchingItems(cpDef, false);
            }
            else
            {
                cpDef.Deleted = true;
                _apply_to_collection.RemoveMatchingItems(cpDef, true);
            }
            PropertyChanged(cpDef, CustomPropertyChangeType.RemoveProperty);
            _dirty = true;
            return true;
        }

        /// <summary>
        /// Reads definitions ordered by name, then attaches each value row to the definition with
        /// the same name. Returns whether any definition was loaded.
        /// </summary>
        private bool loadPropertiesFromDb()
        {
            RsCustomPropertyDefinition rsCustomProperties = new RsCustomPropertyDefinition(_db);
            RsCustomPropertyValue rsCustomPropertyValues = new RsCustomPropertyValue(_db);

            if (rsCustomProperties.Open("select * from sw_customproperty order by [name]", true))
            {
                while (!rsCustomProperties.IsEOF())
                {
                    // The list is created only on the first row, so an empty definitions table
                    // leaves it null.
                    if (_custom_properties == null)
                        _custom_properties = new List<CustomPropertyDefinition>();

                    _custom_properties.Add(new CustomPropertyDefinition(rsCustomProperties.Name, rsCustomProperties.Type, rsCustomProperties.AddAsCfgProperty, rsCustomProperties.NewCfgPerValue, rsCustomProperties.IsMaterial, rsCustomProperties.Index, this));
                    rsCustomProperties.MoveNext();
                }
                rsCustomProperties.Close();

                if (rsCustomPropertyValues.Open("select * from sw_custompropertyvalues", true))
                {
                    while (!rsCustomPropertyValues.IsEOF())
                    {
                        // With no definitions loaded, value rows are still stepped through but
                        // ignored.
                        if (_custom_properties != null)
                        {
                            CustomPropertyDefinition valuesDef = _custom_properties.Find(
                                delegate(CustomPropertyDefinition cProp) { return (cProp.Name == rsCustomPropertyValues.Name); });
                            valuesDef.AddCustomPropertyValue(rsCustomPropertyValues.Value, rsCustomPropertyValues.CfgSuffix, rsCustomPropertyValues.MaterialName,
                                                                    rsCustomPropertyValues.MaterialDB, rsCustomPropertyValues.ValueId, rsCustomPropertyValues.Index);
                        }
                        rsCustomPropertyValues.MoveNext();
                    }
                    rsCustomPropertyValues.Close();
                }

            }
            return (_custom_properties != null);
        }

        /// <summary>
        /// Returns null when the apply-to list is null or no assignment matches the item and
        /// definition.
        /// </summary>
        internal CustomPropertyApplyTo GetApplyTo(DisplayObjectBase dob, CustomPropertyDefinition def)
        {
            CustomPropertyApplyTo retVal = null;
            if (_apply_to_collection.ApplyToList != null)
            {
                _apply_to_collection.GetAssignmentApplyTo(dob, def, ref retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Builds one list item per non-deleted definition. The tri-state is false when there is no
        /// assignment, null when the assignment is eSoftChecked, and true otherwise. Returns null
        /// when the item does not support custom properties, when there are no definitions, or when
        /// every definition is deleted, since the list is created only for the first kept
        /// definition.
        /// </summary>
        public List<ToolboxCustomPropertyListItem> AllCustomPropertiesForTreeItem(DisplayObjectBase dob)
        {
            List<ToolboxCustomPropertyListItem> retVal = null;
            if (dob.SupportsCustomProperties == false)
                return null;

            if (_custom_properties == null)
                return retVal;

            bool? applied = false;
            CustomPropertyApplyTo appliedProp = null;
            foreach (CustomPropertyDefinition prop in _custom_properties)
            {
                if (prop.Deleted == false)
                {
                    applied = false;
                    appliedProp = null;
                    if (_apply_to_collection.ApplyToList != null && _apply_to_collection.GetAssignmentApplyTo(dob, prop, ref appliedProp))
                    {
                        if (appliedProp.ApplyToMode == CustomPropertyApplyToMode.eSoftChecked)
                        {
                            applied = null;
                        }
                        else
                        {
                            applied = true;
                        }
                    }
                    if (retVal == null)
                        retVal = new List<ToolboxCustomPropertyListItem>();

                    // appliedProp is passed by ref, so the entry handed to the list item may be
                    // the one this call yields instead of the assignment found above.
                    if(appliedProp != null)
                        _apply_to_collection.GetCustomValuesApplyTo(dob, prop, ref appliedProp);

                    retVal.Add(new ToolboxCustomPropertyListItem(this, dob, prop, applied, appliedProp));
                }
            }

            return retVal;
        }
        /// <summary>
        /// Returns one more than the largest Index, or 1 with no definitions. For example, indexes
        /// 3, 7 and 5 give 8. Definitions flagged Deleted still count until Save removes them.
        /// </summary>
        public int GetNextPropertyIndexValue()
        {
            int retVal = 1;
            if (_custom_properties != null)
            {
                foreach (CustomPropertyDefinition def in _custom_properties)
                {
                    if (retVal <= def.Index)
                        retVal = def.Index+1;
                }
            }
            return retVal;
        }

        public List<CustomPropertyDefinition> AllCustomProperties 
        {
            get { return _custom_properties; }
        }

        public ResourceStringDelegate ResourceString
        {
            get { return _resource_string_delegate; }
            set { _resource_string_delegate = value; }
        }

        public DbDatabase Database
        {  
            get {
                return _db;
            }
        }

        public string MaterialPath
        {
            get { return _material_path; }
        }

        /// <summary>
        /// Adds a plain definition and a second one with three values, then assigns the second to
        /// stdToUse as eChecked. Each failure or exception is written to sw and makes the result
        /// false.
        /// </summary>
        internal bool TestAddProperties(Standard stdToUse, System.IO.StreamWriter sw)
        {
            bool retVal = true;
            try
            {
                CustomPropertyDefinition testCustomProperty1_new = new CustomPropertyDefinition(this);
                testCustomProperty1_new.Name = @"test-prop1";
                if (AddCustomProperty(testCustomProperty1_new) == false)
                {
                    sw.WriteLine("ERROR: Failed to add custom property");
                    sw.WriteLine(" ");
                    retVal = false;
                }

                CustomPropertyDefinition testCustomProperty2_new = new CustomPropertyDefinition(this);
                testCustomProperty2_new.Name = @"test-prop2";
                testCustomProperty2_new.NewCfgPerValue = true;
                testCustomProperty2_new.AddAsCfgProperty = true;
                testCustomProperty2_new.Values.Add(new CustomPropertyValue("val1", "v1", "", "", 0, 0, testCustomProperty2_new));
                testCustomProperty2_new.Values.Add(new CustomPropertyValue("val2", "v2", "", "", 1, 1, testCustomProperty2_new));
                testCustomProperty2_new.Values.Add(new CustomPropertyValue("val3", "v3", "", "", 2, 2, testCustomProperty2_new));
                if (AddCustomProperty(testCustomProperty2_new) == false)
                {
                    sw.WriteLine("ERROR: Failed to add custom property");
                    sw.WriteLine(" ");
                    retVal = false;
                }

                if (ChangeApplyTo(stdToUse, testCustomProperty2_new, CustomPropertyApplyToMode.eChecked) == false)
                {
                    sw.WriteLine("ERROR: Failed to apply custom property");
                    sw.WriteLine(" ");
                    retVal = false;
                }
            }
            catch (System.Exception ex)
            {
                sw.WriteLine("ERROR: Exception caught in CustomPropertyManager, " + ex.Message);
                sw.WriteLine(" ");
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// Finds both test definitions by name; if a name occurs twice, the later one wins. Returns
        /// false at once if either is missing.
        /// </summary>
        internal bool TestRemoveProperties(Standard stdToUse, System.IO.StreamWriter sw)
        {
            bool retVal = true;
            CustomPropertyDefinition testCustomProperty1 = null;
            CustomPropertyDefinition testCustomProperty2 = null;

            foreach (CustomPropertyDefinition def in _custom_properties)
            {
                if (def.Name == @"test-prop1")
                    testCustomProperty1 = def;
                if (def.Name == @"test-prop2")
                    testCustomProperty2 = def;
            }
            if (testCustomProperty1 == null || testCustomProperty2 == null)
            {
                sw.WriteLine("ERROR: Failed to find custom property");
                sw.WriteLine(" ");
                return false;
            }

            // Sets the assignment back to eAnything, the mode TriStateApplied uses for unchecking,
            // before the definitions themselves are removed.
            if (ChangeApplyTo(stdToUse, testCustomProperty2, CustomPropertyApplyToMode.eAnything) == false)
            {
                sw.WriteLine("ERROR: Failed to unapply custom property");
                sw.WriteLine(" ");
                retVal = false;
            }

            if (RemoveCustomProperty(testCustomProperty1) == false)
            {
                sw.WriteLine("ERROR: Failed to remove custom property");
                sw.WriteLine(" ");
                retVal = false;
            }
            
            if (RemoveCustomProperty(testCustomProperty2) == false)
            {
                sw.WriteLine("ERROR: Failed to remove custom property");
                sw.WriteLine(" ");
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// The event and the dirty flag are raised even when the collection reports failure; the
        /// collection's result is returned unchanged.
        /// </summary>
        internal bool ChangeApplyTo(DisplayObjectBase dob, CustomPropertyDefinition prop, CustomPropertyApplyToMode value)
        {
            if (_apply_to_collection == null)
                _apply_to_collection = new CustomPropertyApplyToCollection(_db, this);

            bool retVal = _apply_to_collection.ChangeApplyTo(dob, prop, value);

            PropertyChanged(prop, CustomPropertyChangeType.AssignProperty);
            _dirty = true;

            return retVal;
        }

        internal void RenameProperty(CustomPropertyDefinition prop)
        {
            _apply_to_collection.RenameProperty(prop);
        }

        public delegate void CustomPropertyChangeHandler(object customProperty, CustomPropertyChangeEventArgs propArgs);

        /// <summary>
        /// CustomPropertyChangeType is tested as bit flags. A change that includes
        /// ChangePropertyTitle first renames the matching apply-to entries, and only then notifies
        /// listeners.
        /// </summary>
        internal void PropertyChanged(CustomPropertyDefinition prop, CustomPropertyChangeType nChanges)
        {
            if ((nChanges & CustomPropertyChangeType.ChangePropertyTitle) == CustomPropertyChangeType.ChangePropertyTitle)
                RenameProperty(prop);

            if(OnCustomPropertyChanged != null)
                OnCustomPropertyChanged(prop, new CustomPropertyChangeEventArgs(nChanges));
        }

        /// <summary>
        /// Returns false and leaves sCustomValue untouched when there is no collection or no
        /// custom-value entry for this item.
        /// </summary>
        internal bool GetCustomValue(DisplayObjectBase dob, CustomPropertyDefinition prop, ref string sCustomValue)
        {
            if (_apply_to_collection == null)
                return false;

            CustomPropertyApplyTo retVal = null;
            if(_apply_to_collection.GetCustomValuesApplyTo(dob, prop, ref retVal) == false)
            {
                return false;
            }
            sCustomValue = retVal.CustomValue;
            return true;
        }
        /// <summary>
        /// Looks for an existing eCustomValues entry for this property that matches the item. A
        /// null or empty value clears that entry; any other value updates the entry or creates a
        /// new one keyed by the item's ID path.
        /// </summary>
        internal void SetCustomValue(DisplayObjectBase dob, CustomPropertyDefinition prop, string sCustomValue)
        {
            if (_apply_to_collection == null)
                _apply_to_collection = new CustomPropertyApplyToCollection(_db, this);

            CustomPropertyApplyTo retVal = null;
            foreach (CustomPropertyApplyTo apt in _apply_to_collection.ApplyToList)
            {
                if (apt.Name == prop.Name && (apt.ApplyToMode == CustomPropertyApplyToMode.eCustomValues && apt.IsMatch(dob)))
                {
                    retVal = apt;
                    break;
                }
            }

            if (string.IsNullOrEmpty(sCustomValue))
            {
                if (retVal != null)
                {
                    // An unsaved entry has no row yet, so it is removed from the list. A saved one
                    // is flagged Deleted for the collection's Save. If nothing matched, nothing
                    // changes and the dirty flag is left as is.
                    if (retVal.Saved == false)
                    {
                        _apply_to_collection.ApplyToList.Remove(retVal);
                    }
                    else
                    {
                        retVal.Deleted = true;
                    }
                    _dirty = true;
                }
                return;
            }
            // Each later level check overwrites the earlier ones, so the most specific level fills
            // the most IDs. A fastener sets all four, a subcategory three, a category two and a
            // standard one, and unfilled IDs stay empty.
            string sCategoryID = "";
            string sTypeID= "";
            string sSubTypeID = "";
            string sPartNumberID = "";
            if (dob.IsStandard)
                sCategoryID = dob.Standard.CategoryID;
            if (dob.IsCategory)
            {
                sCategoryID = dob.Standard.CategoryID;
                sTypeID = dob.Category.TypeID;
            }
            if (dob.IsSubcategory)
            {
                sCategoryID = dob.Standard.CategoryID;
                sTypeID = dob.Category.TypeID;
                sSubTypeID = dob.Subcategory.ID;
            }
            if (dob.IsFastener)
            {
                sCategoryID = dob.Standard.CategoryID;
                sTypeID = dob.Category.TypeID;
                sSubTypeID = dob.Subcategory.ID;
                sPartNumberID = dob.Fastener.PartNumberID;
            }

            if (retVal == null)
            {
                // A new entry is marked unsaved and dirty and takes the definition's Index so the
                // collection can save it.
                retVal = new CustomPropertyApplyTo(prop.Name, CustomPropertyApplyToMode.eCustomValues, sCategoryID, sTypeID, sSubTypeID, sPartNumberID, sCustomValue);
                retVal.Saved = false;
                retVal.Dirty = true;
                retVal.PropertyIndex = prop.Index;
                _apply_to_collection.ApplyToList.Add(retVal);
            }
            else
            {
                retVal.CustomValue = sCustomValue;
                retVal.Dirty = true;
            }
            _dirty = true;
        }

        public void Save()
        {
            if (_custom_properties != null)
            {
                // Walks backwards because deleted definitions are removed from the list inside the
                // loop; walking forwards would skip the element after each removal.
                for (int lp = _custom_properties.Count - 1; lp >= 0; lp--)
                {
                    CustomPropertyDefinition prop = _custom_properties[lp];
                    if (prop.Deleted)
                    {
                        using (RsCustomPropertyDefinition rsPropsDef = new RsCustomPropertyDefinition(_db))
                        {
                            // The definition row is deleted by Index, and the value rows are
                            // deleted by name below.
                            rsPropsDef.Open("Select * from [sw_customproperty] where [Index] = " + prop.Index, false);
                            rsPropsDef.Delete();
                            rsPropsDef.Update();
                        }
                        using (RsCustomPropertyValue rsCPropName = new RsCustomPropertyValue(_db))
                        {
                            // Single quotes are doubled to keep the name a valid SQL string
                            // literal, and a null name is treated as empty.
                            rsCPropName.Open("Select * from [sw_custompropertyvalues] where [name] = '" + (prop.Name ?? "").Replace("'", "''") + "'", false);
                            if (!rsCPropName.IsEOF())
                            {
                                while (!rsCPropName.IsEOF())
                                {
                                    rsCPropName.Delete();
                                    rsCPropName.MoveNext();
                                }
                                rsCPropName.Update();
                            }
                        }
                        _custom_properties.Remove(prop);
                    }
                    else
                    {
                        prop.Save();
                    }
                }
            }
            if (_apply_to_collection != null)
            {
                // Definitions are written before the assignments that refer to them.
                _apply_to_collection.Save(_db);
            }
           
            _dirty = false;
        }

        /// <summary>
        /// Raised by PropertyChanged, which add, remove, apply and list-item edits call.
        /// </summary>
        public event CustomPropertyChangeHandler OnCustomPropertyChanged;

        public bool IsDirty
        {
            get { return _dirty; }
            // Lets callers clear or force the flag without saving.
            set { _dirty = value; }
        }

    }

    public class CustomPropertyChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the change flags passed to PropertyChanged.
        /// </summary>
        public readonly CustomPropertyChangeType ChangeType; //lst of things to change

        public CustomPropertyChangeEventArgs(CustomPropertyChangeType eChangeType)
        {
            ChangeType = eChangeType;
        }
    }
}
