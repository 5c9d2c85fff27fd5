using System;
using System.ComponentModel;
using System.Linq;

namespace sldtoolboxdata
{
    /// <summary>
    /// base class for all configurable items
    /// </summary>
    /// <remarks>
    /// required so that material item can inherit from toolboxitembase and configurableitembase
    /// </remarks>
    public abstract class ConfigurableItemBase : INotifyPropertyChanged
    {
        /// <summary>
        /// An explicit backing field lets [NonSerialized] apply, so subscribers stay out of any
        /// serialized copy of the item.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler PropertyChangedEvent;
        private string _item_name;
        private bool _readonly;
        [NonSerialized]
        private bool _dirty;
        [NonSerialized]
        private string _error_message;

        /// <summary>
        /// Test this item for any configuration errors
        /// </summary>
        /// <returns>True if this item passed the configuration test (no errors found)</returns>
        public abstract bool Test();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// 03/14/16 AR 18.736
        /// Basic constructor, should not be used
        /// item name must not be null
        /// </remarks>
        public ConfigurableItemBase()
        {
            // Items built without a read-only flag are read-only; only the two-argument
            // constructor can make one editable.
            _readonly = true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sItemName"></param>
        /// <remarks>
        /// 03/14/16 AR 18.736
        /// </remarks>
        public ConfigurableItemBase(string sItemName)
        {
            _item_name = sItemName;
            _readonly = true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sItemName"></param>
        /// <param name="bReadOnly"></param>
        /// <remarks>
        /// 03/14/16 AR 18.736
        /// </remarks>
        public ConfigurableItemBase(string sItemName, bool bReadOnly)
        {
            _item_name = sItemName;
            _readonly = bReadOnly;
        }

        /// <summary>
        /// return the name of this listing
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 03/14/16 AR 18.736
        /// Changed to return the string representation of the item name
        /// </remarks>
        public override string ToString()
        {
            return _item_name;
        }

        /// <summary>
        /// true if this instance represents a custom property item
        /// </summary>
        /// <remarks>
        /// 03/15/16 AR 18.736
        /// </remarks>
        public virtual bool IsCustomProperty
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// true if this item type should have an enabled checkbox in the user interface
        /// </summary>
        /// <remarks>
        /// 03/15/16 AR 18.736
        /// </remarks>
        public virtual bool ShowEnabledCheckbox
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true if this item is a material item
        /// </summary>
        public virtual bool IsMaterial
        {
            get { return false; }
            // The base setter discards the value, so only an override can store it.
            set { }
        }

        /// <summary>
        /// Returns tru if this item is a global item
        /// </summary>
        public virtual bool IsGlobal
        {
            get { return false; }
        }

        /// <summary>
        /// Nullable<bool> switches between 2 or 3 value checkbox, when setting the 
        /// check box value and check box is a 3 value checkbox, on click of the check box on the UI
        /// it calls get and set accessors of this property
        /// </summary>
        public virtual Nullable<bool> IsApplied
        {
            get
            {
                return false;
            }
            // The base always reports false and discards assignments.
            set { }
        }

        /// <summary>
        /// the name of this item
        /// </summary>
        /// <remarks>
        /// 03/14/16 AR 18.736
        /// </remarks>
        public string Name
        {
            get { return _item_name; }
            set
            {
                // Renaming raises no PropertyChanged and does not mark the item dirty.
                _item_name = value;
            }
        }
        /// <summary>
        /// the error message attached to the current item
        /// </summary>
        /// <remarks>
        /// 3/15/2016 AR 18.736
        /// </remarks>
        public string ErrorMessage
        {
            get { return _error_message; }
            set { _error_message = value; }
        }

        /// <summary>
        /// Raised when a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { PropertyChangedEvent += value; }
            remove { PropertyChangedEvent -= value; }
        }
        /// <summary>
        /// Raise a PropertyChanged event for the specified property
        /// </summary>
        /// <param name="info">Name of the property changed</param>
        protected virtual void OnPropertyChanged(string info)
        {
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(info));
            }
            // The item is marked dirty even when nobody is subscribed, so any raised change counts
            // as an edit.
            _dirty = true;
        }

        /// <summary>
        /// Returns the dirty state of this object
        /// </summary>
        public bool IsDirty
        {
            get { return _dirty; }
            // Nothing in this class clears the flag; callers reset it by assigning false.
            set { _dirty = value; }
        }

        /// <summary>
        /// Gets the read-only status of this ConfigItemBase object
        /// </summary>
        /// <remarks>3/15/16</remarks>
        public bool ReadOnly
        {
            // There is no setter: the read-only state is fixed by the constructor.
            get { return _readonly; }
        }

    }
}
