using System.ComponentModel;

namespace sldtoolboxdata
{
    /// <summary>
    /// Contains a single color value
    /// </summary>
    public class ColorItem : INotifyPropertyChanged
    {
        /// <summary>
        /// delegate for raising the color selection changed event
        /// </summary>
        /// <param name="SelectedItem">The color item that was selected</param>
        public delegate void ColorSelectionChangedHandler(ColorItem SelectedItem);
        /// <summary>
        /// Event is raised when the user changes the color selection
        /// </summary>
        public event ColorSelectionChangedHandler SelectionChanged;
        
        private System.Windows.Media.Color _color;
        private bool _selected;

        /// <summary>
        /// Create a new color item object
        /// </summary>
        /// <param name="colorVal"></param>
        public ColorItem(System.Windows.Media.Color colorVal)
        {
            _color = colorVal;
            _selected = false;
        }

        /// <summary>
        /// gets or sets the selection state of the color.
        /// </summary>
        public bool Selected {
            get { return _selected; }
            // Only a change to true raises SelectionChanged, and only when someone is subscribed;
            // this setter raises no PropertyChanged.
            set {
                    _selected = value;
                    if (SelectionChanged != null) {
                        if (value == true) {
                            SelectionChanged(this);
                        }
                    }
                }
        }

        public void ResetSelectionState()
        {
            // Clears the state without raising SelectionChanged, but notifies bindings so the
            // swatch redraws.
            _selected = false;
            OnPropertyChanged("Selected");
        }

        public System.Windows.Media.Brush ColorBrush
        {
            // A new brush is created on every read.
            get { return new System.Windows.Media.SolidColorBrush(_color); } 
        }

        public System.Windows.Media.Color ColorValue {
            get { return _color; }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
