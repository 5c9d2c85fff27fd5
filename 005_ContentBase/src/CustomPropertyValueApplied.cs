/*
 * Wraps one CustomPropertyValue as a row in a list item's value list, carrying its enabled,
 * default and applied state. The public PropEnabled and PropDefault setters raise ItemChanged so
 * the parent list item can recalculate. The internal Enabled and Default setters only send
 * PropertyChanged notifications, which lets the parent change flags inside its handler without
 * raising ItemChanged again.
 */
using System.ComponentModel;

namespace ContentBase
{
    public class CustomPropertyValueApplied : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _default;
        ///when this property changes, we must check if there are no other defaults specified
        ///if not, we must make this default
        public delegate void CustomPropertyValueChangedHandler(CustomPropertyValueApplied whichPropertyChanged);
        public event CustomPropertyValueChangedHandler ItemChanged;

        private bool _enabled;

        /// <summary>
        /// Copied from the value at construction; the parent joins these IDs into the custom value
        /// string.
        /// </summary>
        private int _valueid;
        private string _value;
        private bool _applied;
        private ToolboxCustomPropertyListItem _parent;

        public CustomPropertyValueApplied(ToolboxCustomPropertyListItem parent, CustomPropertyValue propValue, bool bEnabled, bool bDefault, bool bApplied)
        {
            _parent = parent;
            _value = propValue.Value;
            _enabled = bEnabled;
            _default = bDefault;
            _valueid = propValue.ValueID;
            _applied = bApplied;
        }

        public override string ToString()
        {
            return PropValue;
        }

        public int ValueID
        {
            get { return _valueid; }
        }

        public string PropValue
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool PropApplied
        {
            get { return _applied; }
        }

        /// <summary>
        /// True only when the parent has more than one enabled value, so the last enabled value
        /// cannot be disabled. Because PropEnabled is false when the value is not applied, this is
        /// false for an unapplied property.
        /// </summary>
        public bool CanDisable()
        {
            return _parent.EnabledCount > 1;
        }

        public bool PropDefault 
        {
            get
            {
                return _default;
            }
            // Unlike the internal Default setter, this sends no PropertyChanged notification; it
            // only raises ItemChanged.
            set 
            { 
                _default = value; 
                if (ItemChanged != null)
                    ItemChanged(this);
            }
        }

        public bool PropEnabled 
        {
            get
            {
                // A value of an unapplied property always reads as disabled, whatever _enabled
                // holds.
                if (_applied == false)
                    return false;

                return _enabled;
            }
            set 
            { 
                _enabled = value;
                OnPropertyChanged("PropEnabled");
                if (ItemChanged != null)
                    ItemChanged(this);
            }
        }

        internal bool Default
        {
            get { return _default; }
            set {
                _default = value;
                OnPropertyChanged("PropDefault");
            }
        }

        /// <summary>
        /// Also notifies PropDefault, since the parent may move the default when a value is
        /// disabled.
        /// </summary>
        internal bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                OnPropertyChanged("PropEnabled");
                OnPropertyChanged("PropDefault");
            }
        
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
