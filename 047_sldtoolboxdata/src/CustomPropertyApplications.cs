using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace sldtoolboxdata
{
    /// <summary>
    /// A custom property definition as seen from one library item: whether the item (a file, or
    /// every file below a folder) has it applied. IsApplied is null when only some files have it.
    /// </summary>
    public class CustomPropertyApplication : INotifyPropertyChanged
    {
        private CustomPropertyDefinition _definition;
        private ToolboxItemBase _item;
        private bool? _applied;

        public CustomPropertyApplication(CustomPropertyDefinition definition, ToolboxItemBase item, bool bApplied)
        {
            _definition = definition;
            _item = item;
            _applied = bApplied;
        }

        public CustomPropertyDefinition Definition
        {
            get { return _definition; }
        }

        public string Name
        {
            get { return _definition.Name; }
        }

        public bool IsMaterial
        {
            get { return _definition.IsMaterial; }
        }

        /// <summary>
        /// Checking applies the property to the item, unchecking removes it.
        /// </summary>
        public bool? IsApplied
        {
            get { return _applied; }
            set
            {
                if (value == _applied || value == null)
                {
                    return;
                }
                _applied = value;
                if (_applied == true)
                {
                    _item.ApplyCustomProperty(_definition);
                }
                else
                {
                    _item.RemoveCustomProperty(_definition, false);
                }
                OnPropertyChanged("IsApplied");
            }
        }

        /// <summary>
        /// Marks the property as applied to some of the folder's files only.
        /// </summary>
        public void SetTriState()
        {
            _applied = null;
            OnPropertyChanged("IsApplied");
        }

        /// <summary>
        /// Passes an edited definition on to the item and the files below it.
        /// </summary>
        public void DefinitionChanged()
        {
            _item.UpdateCustomProperty(_definition, false);
            OnPropertyChanged("Name");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string sName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(sName));
            }
        }
    }

    /// <summary>
    /// The custom properties shown for one library item, rebuilt on every read of its
    /// CustomProperties.
    /// </summary>
    public class CustomPropertyApplications : IEnumerable
    {
        private ObservableCollection<CustomPropertyApplication> _items;

        public ObservableCollection<CustomPropertyApplication> Items
        {
            get { return _items; }
        }

        public void AddCustomProperty(CustomPropertyDefinition definition, ToolboxItemBase item, bool bApplied)
        {
            if (_items == null)
            {
                _items = new ObservableCollection<CustomPropertyApplication>();
            }
            foreach (CustomPropertyApplication existing in _items)
            {
                if (existing.Definition.Equals(definition))
                {
                    return;
                }
            }
            _items.Add(new CustomPropertyApplication(definition, item, bApplied));
        }

        public bool Contains(CustomPropertyDefinition definition)
        {
            if (_items != null)
            {
                foreach (CustomPropertyApplication existing in _items)
                {
                    if (existing.Definition.Equals(definition))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Empties the list; the same collection object stays bound.
        /// </summary>
        public void Release()
        {
            if (_items != null)
            {
                _items.Clear();
            }
        }

        public IEnumerator GetEnumerator()
        {
            if (_items == null)
            {
                _items = new ObservableCollection<CustomPropertyApplication>();
            }
            return _items.GetEnumerator();
        }
    }
}
