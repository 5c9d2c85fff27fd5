/*
 * Adapts a toolbox item's integer color for WPF binding: SelectedColor and SelectedBrush read the
 * item's value, ColorList offers a fixed palette of ColorItem objects, and picking one writes the
 * color back. Colors are stored in COLORREF order with red in the low byte, while -1 and -2 are
 * special values shown as LightGray and DarkOliveGreen. A palette item's SelectionChanged flows
 * into ci_SelectionChanged, which updates the item, raises ColorChanged and then announces
 * SelectedBrush; the base class also marks this object dirty at that point.
 */
using sldtoolboxdata;
using System;
using System.Linq;

namespace sldtoolboxdata
{
    public class CfgItemColor : ConfigurableItemBase
    {
        /// <summary>
        /// Backing delegate for the ColorChanged event; NonSerialized keeps subscribers out of any
        /// serialized state.
        /// </summary>
        [NonSerialized]
        private ColorChangedHandler _color_changed;
        /// <summary>
        /// Every read and write in this class goes straight to this item, so there is no local copy
        /// of the color to keep in sync.
        /// </summary>
        private ToolboxItemBase iToolboxItem;

        /// <summary>
        /// The item is stored without a null check; every color property dereferences it later.
        /// </summary>
        public CfgItemColor(ToolboxItemBase tib)
        {
            iToolboxItem = tib;
        }

        /// <summary>
        /// No color state is rejected, so the test always passes.
        /// </summary>
        public override bool Test()
        {
            return true;
        }

        /// <summary>
        /// Gets/sets a value indicating whether the color of this item is default toolbox
        /// </summary>
        public bool IsDefaultColor
        {
            // Write-only switch: assigning false does nothing, and assigning true sets the default
            // marker -1 and refreshes the brush, which then shows LightGray.
            set
            {
                if (value == true) { // We only care when this values goes to true
                    iToolboxItem.Color = -1;
                    OnPropertyChanged("SelectedBrush");
                }
            }
        }

        /// <summary>
        /// The special markers are checked before conversion; any other value is decoded as a
        /// COLORREF.
        /// </summary>
        public System.Windows.Media.Color SelectedColor { 
            get {
                if (iToolboxItem.Color == -1) {
                    return System.Windows.Media.Colors.LightGray;
                }

                if (iToolboxItem.Color == -2) {
                    return System.Windows.Media.Colors.DarkOliveGreen;
                }

                return ConvertFromColorref(iToolboxItem.Color);
            }
        }

        public System.Windows.Media.Brush SelectedBrush
        {
            // A new brush is built on each read. Change notifications in this class name
            // SelectedBrush, not SelectedColor.
            get { return new System.Windows.Media.SolidColorBrush(SelectedColor); }
        }

        /// <summary>
        /// Convert a Solidworks colorref (ABGR) value to a wpf color
        /// </summary>
        /// <param name="nColor">a SolidWorks nABGR color value</param>
        /// <returns>A WPF color object containing the equivalent color</returns>
        private System.Windows.Media.Color ConvertFromColorref(int nColor)
        {
            // Worked example: nColor 0x0080FF (33023) gives red 0xFF = 255, green 0x80 = 128 and
            // blue 0, so the result is opaque (255, 128, 0).
            byte red = (byte )(nColor & 0xFF);
            byte green = (byte)((nColor & 0xff00) >> 8);
            // Only the low three bytes are read, and alpha is always set to 255 below, so any high
            // byte is ignored.
            byte blue = (byte)((nColor & 0xff0000) >> 16);
            return System.Windows.Media.Color.FromArgb(255, red, green, blue);
        }

        /// <summary>
        /// Convert a WPF color object to a SolidWorks Colorref (ABGR)
        /// </summary>
        /// <param name="cInput"> System.Windows.Media.Color</param>
        /// <returns>a colorref string</returns>
        private string ConvertToColorref(System.Windows.Media.Color cInput)
        {
            // Inverse of ConvertFromColorref: R = 255, G = 128, B = 0 packs to 0x0080FF and
            // returns the decimal text "33023". Alpha is dropped.
            int nABGR = ((cInput.B & 0xff) << 16) | ((cInput.G & 0xff) << 8) | (cInput.R & 0xff);
            return nABGR.ToString();
        }

        private int ConvertToColorInt(System.Windows.Media.Color cInput)
        {
            // Same packing as ConvertToColorref but returned as an int, the form stored in the
            // item's Color.
            return ((cInput.B & 0xff) << 16) | ((cInput.G & 0xff) << 8) | (cInput.R & 0xff);
        }

        /// <summary>
        /// Gets a collection of all available colors from the SolidWorks Palette
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ColorItem> ColorList { 
            // Each read builds a new collection of new ColorItem objects with new handlers, so
            // items from an earlier read are not the ones in the current list.
            get {
                System.Collections.ObjectModel.ObservableCollection<ColorItem> cList = new System.Collections.ObjectModel.ObservableCollection<ColorItem>();

                // The pre-selection target is fixed here rather than taken from the item's current
                // color.
                System.Windows.Media.Color selectedColor = System.Windows.Media.Colors.LightGray;
                // Every palette entry is fully opaque, matching the alpha produced by
                // ConvertFromColorref.
                byte nAlpha = 255;

                // The 48 entries are added in six groups of eight. The arguments are red, green,
                // blue after alpha, the reverse of the COLORREF byte order.
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 128, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 255, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 255, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0,255, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 255, 255), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 128, 255), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 128, 192), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 128, 255), selectedColor, ref cList);

                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 0, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 255, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 255, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 255, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 255, 255), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 128, 192), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 128, 192), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 0, 255), selectedColor, ref cList);

                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 64, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 128, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 255, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 128, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 64, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 128, 255), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 0, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 0, 128), selectedColor, ref cList);

                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 0, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 128, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 128, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 128, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 0, 255), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 0, 160), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 0, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 0, 255), selectedColor, ref cList);

                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 64, 0, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 64, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 64, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 64, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 0, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 0, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 64, 0, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 64, 0, 128), selectedColor, ref cList);

                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 0, 0, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 128, 0), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 128, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 128, 128, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 64, 128, 128), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 192, 192, 192), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 64, 0, 64), selectedColor, ref cList);
                AddColorToList(System.Windows.Media.Color.FromArgb(nAlpha, 255, 255, 255), selectedColor, ref cList);

                // The list is handed to the caller; nothing in this class keeps a reference to it.
                return cList;
            }
        }

        private void AddColorToList(System.Windows.Media.Color cVal, System.Windows.Media.Color selectedColor, ref System.Collections.ObjectModel.ObservableCollection<ColorItem> colors)
        {
            ColorItem ci = new ColorItem(cVal);
            // Color equality compares all four channels, so alpha must also match for an entry to
            // be preselected.
            if (cVal == selectedColor) {
                ci.Selected = true;
            }
            // Selected is set before this handler is attached. An entry that starts selected
            // therefore does not fire ci_SelectionChanged and does not write to the toolbox item.
            ci.SelectionChanged += new ColorItem.ColorSelectionChangedHandler(ci_SelectionChanged);
            colors.Add(ci);
        }

        /// <summary>
        /// Raised when one of the checked colors changes
        /// </summary>
        /// <param name="SelectedItem">The ColorItem object selected by the user</param>
        /// <remarks>
        /// rewritten for wpf
        /// </remarks>
        void ci_SelectionChanged(ColorItem SelectedItem)
        {
            // Update the data first, so ColorChanged subscribers see the new colour.
            iToolboxItem.Color = ConvertToColorInt(SelectedItem.ColorValue);
            // The event may have no subscribers, so the delegate is checked before it is invoked.
            if (_color_changed != null)
                _color_changed();
            // Raised last so that bindings re-read SelectedBrush only after the item holds the new
            // value. The base class also sets IsDirty here.
            OnPropertyChanged("SelectedBrush");
        }

        /// <summary>
        /// This delegate is raised when the color is changed
        /// </summary>
        public delegate void ColorChangedHandler();
        /// <summary>
        /// Raised when the color selection is changed
        /// </summary>
        public event ColorChangedHandler ColorChanged
        {
            // Subscriptions are forwarded to the NonSerialized backing field, which
            // ci_SelectionChanged invokes.
            add { _color_changed += value; }
            remove { _color_changed -= value; }
        }
    }
}
