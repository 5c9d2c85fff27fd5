/*
 * Represents one custom property definition shown for one tree item, with its tri-state applied
 * flag and current assignment. Setting TriStateApplied sends the change to the manager, re-reads
 * the assignment and notifies bindings. PropertyValues rebuilds the value wrappers on every read
 * and hooks each wrapper's ItemChanged. The handler keeps a default among the enabled values and
 * stores the enabled value IDs as the item's custom value through the manager.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace ContentBase
{
    public class ToolboxCustomPropertyListItem : System.ComponentModel.INotifyPropertyChanged
    {
        private CustomPropertyManager _manager;
        private CustomPropertyDefinition _property;
        private CustomPropertyApplyTo _apply_to;
        private DisplayObjectBase _dob;
        private bool? _applied;
        private ObservableCollection<CustomPropertyValueApplied> _values;

        public ToolboxCustomPropertyListItem(CustomPropertyManager mgr, DisplayObjectBase dob, CustomPropertyDefinition prop, bool? applied, CustomPropertyApplyTo applyTo)
        {
            _manager = mgr;
            _property = prop;
            _applied = applied;
            _dob = dob;
            _apply_to = applyTo;
        }
  
       public string Name
        {
            get { return _property.Name; }
        }

       public bool Applied
       {
           get
           {
               // Only an explicit false counts as not applied; the soft-checked null state counts
               // as applied.
               return !((_applied == false) && (_applied != null));
           }
       }

       public bool? TriStateApplied 
       {
            get
            {
                return _applied;
            }
            set 
            {
                // The soft-checked state cannot be set from here; true maps to eChecked and false
                // to eAnything.
                if (value == null)
                    return;

                if (_applied != value)
                {
                    _applied = value;
                    _manager.ChangeApplyTo(_dob, _property, (bool)value == true ? CustomPropertyApplyToMode.eChecked : CustomPropertyApplyToMode.eAnything);
                    // Re-read after the change so PropertyValues reflects the new assignment.
                    _apply_to = _manager.GetApplyTo(_dob, _property);
                    OnPropertyChanged("Applied");
                    OnPropertyChanged("PropertyValues");
                }
            }
       }

        //property types
        public bool IsMaterial
        {
            get { return _property.IsMaterial; }
        }

        public bool IsColor
        {
            get { return (_property.Type == CustomPropertyType.eColor); }
        }
        //actual property value
        public string ItemValue 
        {
            get 
            {
                // With no custom value stored, the definition's default is shown instead.
                if (string.IsNullOrEmpty(CustomValue))
                    return _property.DefaultValue;
                return CustomValue;
            }
            set 
            {
                CustomValue = value;
            }
        }

        public string CustomValue 
        {
            get { 
                string retVal = "";
                // Both branches return retVal, which stays "" when the manager has no value.
                if(_manager.GetCustomValue(_dob, _property, ref retVal) == false)
                    return retVal;
                return retVal;
            }
            set { _manager.SetCustomValue(_dob, _property, value); }
        }

        /// <summary>
        /// Counts over the list last built by PropertyValues; before its first read, _values is
        /// null.
        /// </summary>
        public int EnabledCount
        {
            get {
                int retVal = 0;
                foreach (CustomPropertyValueApplied val in _values)
                {
	                if (val.PropEnabled)
		                retVal++;
                }
                return retVal;
            }
        }

        public ObservableCollection<CustomPropertyValueApplied> PropertyValues
        {
            get 
            {
                if (_values != null)
                    _values = null;

                _values = new ObservableCollection<CustomPropertyValueApplied>();
                // Without an assignment, the first non-deleted value becomes the default and every
                // value is included.
                bool default_specified = true;
                CustomPropertyValueApplied el = null;
                foreach (CustomPropertyValue val in _property.Values)
                {
                    if (val.Deleted)
                        continue;

                    bool bIsDefault;
                    bool bIsIncluded;
                    if (_apply_to == null)
                    {
                        bIsDefault = default_specified;
                        bIsIncluded = true;
                    }
                    else
                    {
                        bIsDefault = _apply_to.IsValueDefault(val);
                        bIsIncluded = _apply_to.IsValueIncluded(val);
                    }
                    default_specified = false;

                    // Values count as applied when the property is checked or soft-checked (null).
                    el = new CustomPropertyValueApplied(this, val, bIsIncluded, bIsDefault, (_applied == true) || (_applied == null));
                    el.ItemChanged += new CustomPropertyValueApplied.CustomPropertyValueChangedHandler(valApplied_ItemChanged);
                    _values.Add(el);
                }
                return _values;
            }
        }

        /// <summary>
        /// If the changed value was disabled while it was the default, the default moves to the
        /// first other enabled value. The IDs are then joined with the default first, followed by
        /// the other enabled ones. For example, with 4 as default, 5 and 6 enabled and 7 disabled,
        /// the result is "4,5,6". When the first value is the default and all values are enabled,
        /// the custom value is cleared instead.
        /// </summary>
        private void valApplied_ItemChanged(CustomPropertyValueApplied whichPropertyChanged)
        {
            bool isFirst = true;
            bool default_specified = false, all_enabled = true;
            string allIDs = "";
            //when we enable/disable check if empty and whether is default and
            //if no default, set this one to default
            if (whichPropertyChanged.Enabled == false && whichPropertyChanged.Default == true)
            {
                //search for the default
                foreach (CustomPropertyValueApplied valApp in _values)
                {
                    if(valApp != whichPropertyChanged && valApp.Enabled)
                    {
                        // The internal setters are used so that ItemChanged is not raised again
                        // while this handler runs.
                        whichPropertyChanged.Default = false;
                        valApp.Default = true;
                        break;
                    }
                }
            }

            //check if we have a value with default, all are enabled
            //it means there is no custom value needed - as '*' rules apply

            foreach (CustomPropertyValueApplied val in _values)
            {
                if (isFirst)
                {
                    if (val.Default == true)
                        default_specified = true;
                    isFirst = false;
                }
                if (val.Default == true)
                {
                    allIDs = val.ValueID.ToString();
                    break;
                }
            }

            foreach (CustomPropertyValueApplied val in _values)
            {
                if (val.Enabled && val.Default == false)
                {
                    allIDs += ",";
                    allIDs += val.ValueID.ToString();
                }
                if (!val.Enabled)
                    all_enabled = false;
            }

            if (default_specified == true && all_enabled != false)
            {
                _manager.SetCustomValue(_dob, _property, string.Empty);
            }
            else
                _manager.SetCustomValue(_dob, _property, allIDs);

            _manager.PropertyChanged(_property, CustomPropertyChangeType.EnablePropertyValue);
        }

        public CustomPropertyDefinition PropertyDefinition
        {
            get { return _property; }
            set { _property = value; }
        }

        public CustomPropertyApplyTo ApplyTo
        {
            get { return _apply_to; }
        }
        //
        //primarily for editor to refresh the UI
        public void SetModified(CustomPropertyChangeType nChanges)
        {
            OnPropertyChanged("Name");
            OnPropertyChanged("PropertyValues");
            OnPropertyChanged("ItemValue");
            OnPropertyChanged("IsMaterial");
            _manager.PropertyChanged(_property, nChanges);
        }

        public override string ToString()
        {
            return Name;
        }

        protected virtual void OnPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
