/*
 * WPF view for a check box property. It maps the box state to the model's checked and unchecked
 * values. A "***" value shows the indeterminate state with a per-document tooltip. Check changes
 * mark the sheet dirty and refresh child control visibility.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace customPropsManaged
{    /// <summary>
    /// Interaction logic for wpfCPCheckBoxCtrl.xaml
    /// </summary>
    public partial class wpfCPCheckBoxCtrl : wpfCPBaseCtrl
    {
        public wpfCPCheckBoxCtrl(CPControl ctrlbase)
        {
            m_BaseCtrl = (CPCheckBox)ctrlbase;
            InitializeComponent();
        }

        /// <summary>
        /// An indeterminate box (IsChecked null) returns the unchecked value.
        /// </summary>
        override public string GetPropValue()
        {
            if (CBCtrl.IsChecked == true)
                return ((CPCheckBox)m_BaseCtrl).PropValueChecked;
            return ((CPCheckBox)m_BaseCtrl).PropValueUnchecked;
        }

        public void setLabel(string strIn)
        {
            CBCtrl.Content = strIn;
        }

        public void setCheckState(string strIn)
        {
            // "***" switches the box to three-state with no value and builds the per-document
            // tooltip. It returns before the visibility refresh below.
            if (strIn.Equals("***"))
            {
                CBCtrl.IsThreeState = true;
                CBCtrl.IsChecked = null;
                setupTooltip();
                return;
            }
            // The comparison is exact and case-sensitive; any other string leaves the box
            // unchecked.
            if (strIn.Equals(((CPCheckBox)m_BaseCtrl).PropValueChecked))
                CBCtrl.IsChecked = true;
            else
                CBCtrl.IsChecked = false;

            wpfCustomPropsSheet theSheet = customPropsSheetCreator.getSheet();
            if (theSheet != null)
            {
                theSheet.processChildControlsVisibilty();
            }
        }

        public void setCheck(bool yesNo)
        {
            CBCtrl.IsChecked = yesNo;
        }

        public bool? isChecked()
        {
            return CBCtrl.IsChecked;
        }

        public void setupTooltip()
        {
            // Builds one tooltip row per entry in the sheet's document list, showing its name,
            // "::" and a check box. PropList is indexed by document position, so it needs at least
            // as many entries as the list. Without a sheet, the tooltip holds an empty panel.
            if (PropList == null || PropList.Count <= 0)
                return;
            ToolTip toolTip = new System.Windows.Controls.ToolTip();
            StackPanel sp = new StackPanel();
            wpfCustomPropsSheet theSheet = customPropsSheetCreator.getSheet();
            if (theSheet != null && theSheet.DocsListBox != null)
            {
                CPListBoxItemsList docList = theSheet.DocsListBox.ItemsList;
                for (int prop = 0; prop < docList.Count; prop++)
                {
                    TextBlock tb = new TextBlock();
                    tb.Text = docList[prop] + "::";

                    CheckBox cbCtrl = new CheckBox();
                    if (PropList[prop].Equals(((CPCheckBox)m_BaseCtrl).PropValueChecked))
                        cbCtrl.IsChecked = true;
                    else
                        cbCtrl.IsChecked = false;
                    tb.Inlines.Add(cbCtrl);
                    sp.Children.Add(tb);
                }
            }
            toolTip.Content = sp;

            CBCtrl.ToolTip = toolTip;
        }

        /// <summary>
        /// Ignored until Inited is set. After that it leaves three-state mode, so later clicks
        /// toggle only between checked and unchecked, then marks the sheet dirty and clears the
        /// focused text box.
        /// </summary>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            if (!Inited)
                return;
            if (CBCtrl.IsThreeState == true)
            {
                CBCtrl.IsThreeState = false;
            }
            wpfCustomPropsSheet theSheet = customPropsSheetCreator.getSheet();
            if (theSheet != null)
            {
                theSheet.Dirty = true;
                theSheet.TextBoxWithFocus = null;
                theSheet.processChildControlsVisibilty();
                // checkIfLWAndReloadProps runs only while this box has keyboard focus.
                if (CBCtrl.IsFocused)
                {
                    theSheet.getActivePageLayout().checkIfLWAndReloadProps(this);
                }
            }
        }

        /// <summary>
        /// Same steps as OnChecked, for the unchecked transition.
        /// </summary>
        private void OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (!Inited)
                return;
            if (CBCtrl.IsThreeState == true)
            {
                CBCtrl.IsThreeState = false;
            }
            wpfCustomPropsSheet theSheet = customPropsSheetCreator.getSheet();
            if (theSheet != null)
            {
                theSheet.Dirty = true;
                theSheet.TextBoxWithFocus = null;
                theSheet.processChildControlsVisibilty();
                if (CBCtrl.IsFocused)
                {
                    theSheet.getActivePageLayout().checkIfLWAndReloadProps(this);
                }
            }
        }
    }
}
