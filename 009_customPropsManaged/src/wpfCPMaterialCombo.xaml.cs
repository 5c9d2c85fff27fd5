/*
 * Shows a label and a text value for a material property, plus a drop-down button that asks the
 * session interface to open a material popup just under the button. GetPropValue returns the text
 * box contents unchanged, as set by setLabelAndValue. When that text is the "***" placeholder, a
 * tooltip lists each open document name with its entry from PropList. On load, the drop-down
 * button's chrome is tinted from the Windows theme settings in the current user's registry.
 * Focusing the text box or pressing the button sets the sheet's TextBoxWithFocus to null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Windows.Themes;

namespace customPropsManaged
{
    /// <summary>
    /// Interaction logic for wpfCPMaterialCombo.xaml
    /// </summary>
    public partial class wpfCPMaterialCombo : wpfCPBaseCtrl
    {

        string m_unresolvedValue;
        List<string> m_unresolvedPropVals;

        // **********************
        // constructor
        // **********************
        public wpfCPMaterialCombo(CPControl ctrl)
        {

            // store the incoming info in my BaseCtrl object
            m_BaseCtrl = (CPTextBox) ctrl;

            this.InitializeComponent();


            // register for mouse down events so that if we get a "touch" from elsewhere, we can hide.
            this.Loaded += new RoutedEventHandler(onLoaded);
            // The preview handler runs before the button handles the press, so the popup request
            // is made on the mouse-down itself.
            DropDownBtn.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(OnPreviewMouseLButtonDown);
            TBCtrl.GotFocus += new RoutedEventHandler(OnGotFocus);


        }

        public override string GetPropValue() 
        {
            return TBCtrl.Text;   // easy for every controll!
        }

        public string UnresolvedPropValue
        {
            get { return m_unresolvedValue; }
            set { m_unresolvedValue = value; }
        }
        public List<string> UnresolvedPropList
        {
            get { return m_unresolvedPropVals; }
            set { m_unresolvedPropVals = value; }
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // The sheet may not exist yet, so every use of it is null-guarded.
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet != null)
            {
                winSheet.TextBoxWithFocus = null;   // no more livescan!
            }
        }
        public void setLabelAndValue(string label, string valStr)
        {
            TBLabel.Content = label;
            TBCtrl.Text = valStr;
            // Only the "***" placeholder gets the per-document tooltip; both branches leave the
            // text left-aligned.
            if (TBCtrl.Text.Equals("***"))
            {
                this.TBCtrl.TextAlignment = System.Windows.TextAlignment.Left;

                // hook up the tooltip
                setupTooltip();
            }
            else
            {
                TBCtrl.TextAlignment = System.Windows.TextAlignment.Left;

            }

        }

        private void OnPreviewMouseLButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Point relPoint = new Point();
            relPoint.X = 0;
            // Offset (0, 20) in the button's own coordinates puts the popup origin 20 units below
            // the button's top-left corner; e.g. a button at screen (300, 150) with no DPI scaling
            // gives (300, 170).
            relPoint.Y = 20;

            Point pt = DropDownBtn.PointToScreen(relPoint);

            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet != null)
            {
                winSheet.TextBoxWithFocus = null;   // no more livescan!
                // The casts truncate the screen coordinates, so 300.6 becomes 300.
                winSheet.SwSessionInterface.showMaterialPopup((int)pt.X, (int)pt.Y);
            }
        }

        private void onLoaded(object sender, RoutedEventArgs e)
        {
            // Starts from NormalColor; any exception while reading the registry, including a
            // missing ThemeManager key or ThemeActive value, is swallowed and leaves this default.
            ThemeColor theme = ThemeColor.NormalColor;
            try
            {
                Microsoft.Win32.RegistryKey key;
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\ThemeManager");
                if (key.GetValue("ThemeActive").ToString() == "1")
                {
                    object colorName;
                    colorName = key.GetValue("ColorName");
                    if (colorName != null)
                    {
                        // Only the exact, case-sensitive strings "HomeStead" and "Metallic" change
                        // the color; any other ColorName keeps NormalColor.
                        if (colorName.ToString() == "HomeStead")
                        {
                            theme = ThemeColor.Homestead;
                        }
                        else if (colorName.ToString() == "Metallic")
                        {
                            theme = ThemeColor.Metallic;
                        }
                    }

                }

            }
            catch (Exception)
            {
            }

            // FindName returns null when the template has no element called Chrome, and the button
            // then keeps its default look.
            ScrollChrome chrome = (ScrollChrome)DropDownBtn.Template.FindName("Chrome", DropDownBtn);
            if (chrome != null)
            {
                chrome.ThemeColor = theme;
            }

        }
        public void setupTooltip()
        {
            // With no per-document values there is nothing to list, so any existing tooltip is
            // left as it is.
            if (PropList == null || PropList.Count == 0)
                return;

            // build the tooltip
            ToolTip ttip = new ToolTip();
            StackPanel tooltipSP = new StackPanel();
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet != null && winSheet.DocsListBox != null)
            {
                CPListBoxItemsList itemsList = winSheet.DocsListBox.ItemsList;
                // One line per open document: the document name, "::", then the PropList value at
                // the same index; e.g. item "part1" with value "Steel" gives "part1::Steel".
                for (int i = 0; i < itemsList.Count; i++)
                {
                    TextBlock tb = new TextBlock();
                    tb.Text = itemsList[i] + "::" + PropList[i];
                    tb.HorizontalAlignment = HorizontalAlignment.Left;
                    tooltipSP.Children.Add(tb);
                }
            }

            ttip.Content = tooltipSP;
            TBCtrl.ToolTip = ttip;

        }


    }
}
