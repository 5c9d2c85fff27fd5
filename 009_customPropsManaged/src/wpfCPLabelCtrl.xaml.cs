/*
 * Shows a property label and its value as read-only text, and keeps the strings that
 * CPPageLayout.commitToSW reads. GetPropValue returns the displayed value, and UnresolvedPropValue
 * holds the form that is sent for linked properties. setLabelAndValue updates both text blocks and
 * the stored value, then builds a tooltip: a per-document list when the value is "***", otherwise
 * a single line outside multi mode.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace customPropsManaged
{
    public partial class wpfCPLabelCtrl : wpfCPBaseCtrl
    {
        /// <summary>
        /// Stays null until setLabelAndValue runs, so GetPropValue returns null before that.
        /// </summary>
        private string m_ValueStr = null;
        private string m_unresolvedValue = null;
        private List<string> m_unresolvedPropVals = null;        

        public wpfCPLabelCtrl(CPControl ctrlBase)
        {
            this.m_BaseCtrl = ctrlBase;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the displayed string, including the "***" placeholder, which commitToSW skips in
        /// multi mode.
        /// </summary>
        public override string GetPropValue()
        {
            return this.m_ValueStr;
        }

        public string UnresolvedPropValue
        {
            set
            {
                m_unresolvedValue = value;
            }
            get
            {
                return m_unresolvedValue;
            }
        }

        public List<string> UnresolvedPropList
        {
            set
            {
                m_unresolvedPropVals = value;
            }
            get
            {
                return m_unresolvedPropVals;
            }
        }

        public void setLabelAndValue(string labelStr, string valStr)
        {
            LCLabel.Text = labelStr;
            LCText.Text = valStr;
            this.m_ValueStr = valStr;
            // "***" means PropList holds one value per selected document, so the tooltip lists
            // them all.
            if (valStr.Equals("***"))
            {
                setupTooltip();
            }
            else
            {
                setupTooltipSingle();
            }
        }

        /// <summary>
        /// Line i of the tooltip reads document item i, "::" and PropList[i], so the two lists are
        /// paired by index. An empty or null PropList returns early and leaves the previous
        /// tooltip. If there is no sheet or no DocsListBox, an empty tooltip is assigned.
        /// </summary>
        public void setupTooltip()
        {
            if ((PropList == null) || (PropList.Count == 0))
            {
                return;
            }
            System.Windows.Controls.ToolTip tooltip = new System.Windows.Controls.ToolTip();
            System.Windows.Controls.StackPanel sp = new System.Windows.Controls.StackPanel();

            // The sheet comes from customPropsSheetCreator.getSheet() instead of a stored
            // reference.
            wpfCustomPropsSheet thisSheet = customPropsSheetCreator.getSheet();
            if ((thisSheet != null) && (thisSheet.DocsListBox != null))
            {
                CPListBoxItemsList lbItemsList = thisSheet.DocsListBox.ItemsList;
                for (int i = 0; i < lbItemsList.Count; i++)
                {
                    System.Windows.Controls.TextBlock tb = new System.Windows.Controls.TextBlock();
                    tb.Text = lbItemsList[i] + "::" + PropList[i];
                    sp.Children.Add(tb);
                }
            }
            tooltip.Content = sp;
            LCLabel.ToolTip = tooltip;
            LCText.ToolTip = tooltip;
        }

        /// <summary>
        /// In multi mode, or when no sheet exists, this returns and leaves the previous tooltip.
        /// Otherwise it shows the label and the value joined by a single space.
        /// </summary>
        public void setupTooltipSingle()
        {
            wpfCustomPropsSheet thisSheet = customPropsSheetCreator.getSheet();
            if ((thisSheet == null) || (thisSheet.isMultiMode()))
            {
                return;
            }

            System.Windows.Controls.ToolTip tooltip = new System.Windows.Controls.ToolTip();
            System.Windows.Controls.StackPanel sp = new System.Windows.Controls.StackPanel();

            System.Windows.Controls.TextBlock tb = new System.Windows.Controls.TextBlock();
            tb.Text = LCLabel.Text + " " + LCText.Text;
            sp.Children.Add(tb);
            tooltip.Content = sp;
            LCLabel.ToolTip = tooltip;
            LCText.ToolTip = tooltip;
        }
    }
}
