/*
 * Builds one expandable group of property controls on the sheet when it loads: either a message
 * text or one WPF control for each CPControl in the group's definition, chosen by control type.
 * Each init helper reads current values through the sheet's SwSessionInterface. In multi mode it
 * gets one value per document and shows either the single value or "***", keeping the full list in
 * PropList for the tooltip. In single mode it reads one property and falls back to the
 * definition's default PropVal. A control is marked Inited only after it has been filled and
 * added, so change handlers ignore the events raised while its value is set. The group marked
 * LastGroupBoxOnPage then asks the active page layout to build its name-to-control map and apply
 * child visibility.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using SolidWorks.Interop.swconst;

namespace customPropsManaged
{
    /// <summary>
    /// Interaction logic for wpfcpgroupbox.xaml
    /// </summary>
    public partial class wpfCPGroupBox : UserControl
    {
        /// <summary>
        /// The owning sheet gives access to the session interface, the multi-mode flag and the page
        /// layout. OnClick and the end of OnLoaded check it for null, but the init helpers use it
        /// directly.
        /// </summary>
        private wpfCustomPropsSheet m_parentPage;
        /// <summary>
        /// Definition node read at load time; BaseControl can swap it before then.
        /// </summary>
        private CPGroupBox m_groupBoxNode;
        /// <summary>
        /// False unless a caller sets LastGroupBoxOnPage; only such a group runs the page-wide
        /// setup after loading.
        /// </summary>
        private bool m_LastGroupBoxOnPage;

        public wpfCPGroupBox(wpfCustomPropsSheet parentPage, CPGroupBox gbNodeIn)
        {
            m_parentPage = parentPage;
            m_groupBoxNode = gbNodeIn;
            
            m_LastGroupBoxOnPage = false;

            InitializeComponent();
        }

        /// <summary>
        /// A click anywhere in the group drops the sheet's record of which text box has focus.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (m_parentPage != null)
                m_parentPage.TextBoxWithFocus = null;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (m_groupBoxNode != null)
            {
                // A message group gets a fixed "Message" header and one text control, and holds no
                // property controls.
                if (m_groupBoxNode.isMessageBox())
                {
                    setLabel("Message");
                    wpfCPMsgBoxCtrl msgBox = new wpfCPMsgBoxCtrl();
                    msgBox.setText(m_groupBoxNode.messageBoxText);

                    GBPanel.Children.Add(msgBox);
                }
                else
                {
                    setLabel(m_groupBoxNode.GBLabel);

                    CPControlsList l = m_groupBoxNode.ControlList;

                    // Five types are matched. Any other type, or a helper that returns null, adds
                    // nothing to the panel.
                    foreach (CPControl c in l)
                    {
                        wpfCPBaseCtrl ctrl = null;

                        if (c.Type == (int)ControlType_e.TextBox)
                        {
                            ctrl = initTextBoxCtrl(c);
                        }
                        else if (c.Type == (int)ControlType_e.ComboBox)
                        {
                            ctrl = initComboBoxCtrl(c);
                        }
                        else if (c.Type == (int)ControlType_e.NumericCtrl)
                        {
                            ctrl = initNumericControl(c);
                        }
                        else if (c.Type == (int)ControlType_e.RadioButton)
                        {
                            ctrl = initRadioButtonsGroup(c);
                        }
                        else if (c.Type == (int)ControlType_e.CheckBox)
                        {
                            ctrl = initCheckBoxControl(c);
                        }

                        if (ctrl != null)
                        {
                            GBPanel.Children.Add(ctrl);
                            // Inited is set only after the value is set and the control is added,
                            // so handlers that check Inited ignore the events raised while the
                            // control was being filled.
                            ctrl.Inited = true;
                        }
                    }//for
                }
            }

            // Only the last group runs this, so the layout builds its map once per page.
            if ((LastGroupBoxOnPage == true) && (m_parentPage != null))
            {
                CPPageLayout pageLayout = m_parentPage.getActivePageLayout();

                if (pageLayout != null)
                {
                    // The name-to-control map is built before visibility is processed.
                    pageLayout.initPropNameAndUICtrlMap();
                    pageLayout.processChildControlsVisibilty();
                }
            }
        }

		public void setLabel(string strIn)
		{
			GBHeader.Header = strIn;
		}
		public void expand()
		{
			GBHeader.IsExpanded = true;
		}
		public void collapse()
		{
			GBHeader.IsExpanded = false;
		}

        /// <summary>
        /// Three paths. Properties linked to a SW value become a label, or a material combo for
        /// "SW-Material". Otherwise multi mode reads text values for each document, and single mode
        /// reads one value with the definition default as fallback. Only the multi-mode paths can
        /// return null.
        /// </summary>
        private wpfCPBaseCtrl initTextBoxCtrl(CPControl ctrl)
        {
            wpfCPBaseCtrl newCtrl = null;

            CPTextBox tbCtrl = (CPTextBox)ctrl;
            if (tbCtrl.TBMode == CPTextBox.ControlModeTextBox_e.SWProperty)
            {
                if (m_parentPage.isMultiMode())
                {
                    List<string> strs = new List<string>();
                    List<string> rStrs = new List<string>();
                    bool bIsOnlyOne = false;

                    // Fills strs with the resolved values and rStrs with the unresolved ones;
                    // rStrs[0] is read below whenever strs has entries.
                    m_parentPage.SwSessionInterface.getSWLinkedProperties(tbCtrl.LinkedTo, ctrl.ApplyConfig, strs, rStrs, ref bIsOnlyOne);

                    // With no values found, newCtrl stays null and OnLoaded skips this control.
                    if (strs.Count > 0)
                    {
                        if (bIsOnlyOne == true)
                        {
                            if (tbCtrl.LinkedTo.Equals("SW-Material"))
                            {
                                wpfCPMaterialCombo matCtrl = new wpfCPMaterialCombo(ctrl);
                                matCtrl.setLabelAndValue(ctrl.Label, strs[0]);
                                matCtrl.UnresolvedPropValue = rStrs[0];
                                newCtrl = matCtrl;
                            }
                            else
                            {
                                wpfCPLabelCtrl lCtrl = new wpfCPLabelCtrl(ctrl);
                                lCtrl.setLabelAndValue(ctrl.Label, strs[0]);
                                lCtrl.UnresolvedPropValue = rStrs[0];
                                newCtrl = lCtrl;
                            }
                        }
                        else
                        {
                            //diff props exist
                            if (tbCtrl.LinkedTo.Equals("SW-Material"))
                            {
                                wpfCPMaterialCombo matCtrl = new wpfCPMaterialCombo(ctrl);
                                matCtrl.PropList = strs;
                                matCtrl.UnresolvedPropList = rStrs;
                                matCtrl.setLabelAndValue(ctrl.Label, "***");
                                newCtrl = matCtrl;
                            }
                            else
                            {
                                wpfCPLabelCtrl lCtrl = new wpfCPLabelCtrl(ctrl);
                                lCtrl.PropList = strs;
                                lCtrl.UnresolvedPropList = rStrs;
                                lCtrl.setLabelAndValue(ctrl.Label, "***");
                                newCtrl = lCtrl;
                            }
                        }
                    }//if found
                }//multi mode

                else
                {
                    string rStr = string.Empty;
                    // Single mode always creates a control, even if the linked value comes back
                    // empty.
                    string linkedVal = m_parentPage.SwSessionInterface.getSWLinkedPropertyVal(tbCtrl.LinkedTo, ctrl.ApplyConfig, ref rStr);

                    if (tbCtrl.LinkedTo.Equals("SW-Material"))
                    {
                        wpfCPMaterialCombo matCtrl = new wpfCPMaterialCombo(ctrl);
                        matCtrl.UnresolvedPropValue = rStr;
                        matCtrl.setLabelAndValue(ctrl.Label, linkedVal);
                        newCtrl = matCtrl;
                    }
                    else
                    {
                        wpfCPLabelCtrl lCtrl = new wpfCPLabelCtrl(ctrl);
                        lCtrl.setLabelAndValue(ctrl.Label, linkedVal);
                        lCtrl.UnresolvedPropValue = rStr;
                        newCtrl = lCtrl;
                    }
                }

                return newCtrl;
            }


            //normal proper or mulitmode
            if (m_parentPage.isMultiMode())
            {
                List<string> strs = new List<string>();

                bool bIsOnlyOne = false;

                m_parentPage.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)swCustomInfoType_e.swCustomInfoText, strs, ref bIsOnlyOne);

                if (strs.Count > 0)
                {
                    if (bIsOnlyOne == true)
                    {
                        wpfCPTextBoxCtrl newTBCtrl = new wpfCPTextBoxCtrl(ctrl);
                        newTBCtrl.setLabel(ctrl.Label);
                        newTBCtrl.setValue(strs[0]);
                        newCtrl = newTBCtrl;
                    }
                    else
                    {
                        wpfCPTextBoxCtrl newTBCtrl = new wpfCPTextBoxCtrl(ctrl);
                        newTBCtrl.setLabel(ctrl.Label);
                        newTBCtrl.PropList = strs;

                        newTBCtrl.setValue("***");
                        newCtrl = newTBCtrl;
                    }
                }

                return newCtrl;
            }

            //single mode w cust info 
            wpfCPTextBoxCtrl tbNewCtrl = new wpfCPTextBoxCtrl(ctrl);
            tbNewCtrl.setLabel(ctrl.Label);
            string rStrVal = string.Empty;
            int resType = (int)m_parentPage.getValueType(tbNewCtrl, ctrl);

            string propVal = string.Empty;
            bool bCustInfo = m_parentPage.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, resType, ref propVal, ref rStrVal);
            // Example: propVal "" and rStrVal "10" show "10"; propVal "X" and rStrVal "10" go to
            // setLinkedDimAndResolvedValue("X", "10", false); equal values show rStrVal.
            if (bCustInfo == true)
            {
                //are there unresolved values?
                if (propVal.Equals(string.Empty))
                {
                    tbNewCtrl.setValue(rStrVal);
                }
                else if (!propVal.Equals(rStrVal))
                {
                    tbNewCtrl.setLinkedDimAndResolvedValue(propVal, rStrVal, false);
                }
                else
                {
                    tbNewCtrl.setValue(rStrVal);
                }
            }
            else
            {
                //use default val defined in xml
                tbNewCtrl.setValue(ctrl.PropVal);
            }

            return tbNewCtrl;
        }

        /// <summary>
        /// Date-as-calendar mode gives a date picker, and every other combo mode gives
        /// wpfCPComboBox. Unlike the text path, both always return a control, even when no values
        /// are found.
        /// </summary>
        private wpfCPBaseCtrl initComboBoxCtrl(CPControl ctrl)
        {
            wpfCPBaseCtrl newCBCtrl = null;

            CPComboBox cp_cb = (CPComboBox) ctrl;

            if (cp_cb.CBMode == ControlModeComboBox_e.DateAsCalendar)
            {
                wpfCPDateTimeCtrl dt = new wpfCPDateTimeCtrl(ctrl);
                dt.setLabel(ctrl.Label);
                newCBCtrl = dt;

                if (m_parentPage.isMultiMode())
                {
                    List<string> strs = new List<string>();

                    bool bIsOnlyOne = false;
                    // Values are read as date type. If none are found, the picker is returned with
                    // no value set.
                    m_parentPage.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)swCustomInfoType_e.swCustomInfoDate, strs, ref bIsOnlyOne);

                    if (strs.Count > 0)
                    {
                        if (bIsOnlyOne == true)
                        {
                            // Stars are switched off before the single shared value is set.
                            dt.hideProxy();
                            dt.setValue(strs[0]);
                        }
                        else
                        {
                            dt.PropList = strs;
                            dt.showStars();
                        }
                    }

                    return newCBCtrl;
                }

                //singe mode date dt
                dt.hideProxy();

                string dtRStrVal = string.Empty;
                int dtResType = (int)m_parentPage.getValueType(dt, ctrl);
                string dtPropVal = string.Empty;
                bool bIsDtCustInfo = m_parentPage.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, dtResType,
                    ref dtPropVal, ref dtRStrVal);

                if (bIsDtCustInfo == true)
                {
                    dt.setValue(dtRStrVal);
                }
                else
                {
                    //use default val defined in xml
                    dt.setValue(ctrl.PropVal);
                }

                return newCBCtrl;
            }//end of date as cal mode

            ////normal comb handling
            wpfCPComboBox cb = new wpfCPComboBox(cp_cb);

            if (m_parentPage.isMultiMode())
            {
                List<string> strs = new List<string>();

                bool bIsOnlyOne = false;

                int valType = (int)m_parentPage.getValueType(cb, ctrl);
                m_parentPage.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, valType, strs, ref bIsOnlyOne);

                if (strs.Count > 0)
                {
                    if (bIsOnlyOne == true)
                    {
                        // A value that matches no item is shown as free text in an editable combo;
                        // a read-only combo keeps its current selection.
                        cb.setValueToStr(strs[0]);
                    }
                    else
                    {
                        cb.PropList = strs;
                        cb.showStars();
                    }
                }

                return cb;
            }
           

            //single mode cb single
            string rStrVal = string.Empty;
            int resType = (int)m_parentPage.getValueType(cb, ctrl);
            string propVal = string.Empty;
            bool bIsCustInfo = m_parentPage.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, resType,
                ref propVal, ref rStrVal);

            if (bIsCustInfo == true)
            {
                cb.setValueToStr(rStrVal);
            }
            else
            {
                // Fallback when the property is missing: YesNo treats the default as text that
                // must equal "Yes" or "No". Other modes treat it as an index, so "2" selects the
                // third item. A non-number or an index at or beyond the item count leaves no
                // change, and "-1" clears the selection.
                if (cp_cb.CBMode == ControlModeComboBox_e.YesNo)
                {
                    cb.setValueToStr(ctrl.PropVal);
                }
                else
                {
                    int val;
                    if (Int32.TryParse(ctrl.PropVal, out val))
                    {
                        cb.SetSelectedIndex(val);
                    }
                }
            }

            return cb;
        }

        /// <summary>
        /// Numeric control: the proxy is hidden for a single value and shown for differing values.
        /// Multi mode reads number-typed values, and single mode falls back to the definition
        /// default.
        /// </summary>
        private wpfCPBaseCtrl initNumericControl(CPControl ctrl)
        {
            wpfCPNumericCtrl newCtrl = new wpfCPNumericCtrl(ctrl);
            newCtrl.setLabel(ctrl.Label);

            if (m_parentPage.isMultiMode())
            {
                List<string> strs = new List<string>();

                bool bIsOnlyOne = false;

                m_parentPage.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)swCustomInfoType_e.swCustomInfoNumber , strs, ref bIsOnlyOne);

                if (strs.Count > 0)
                {
                    if (bIsOnlyOne == true)
                    {
                        newCtrl.hideProxy();
                        newCtrl.setFromStringValue(strs[0]);
                    }
                    else
                    {
                        // Order matters: the proxy is shown and PropList set before showStars,
                        // which builds the tooltip from PropList.
                        newCtrl.showProxy();
                        newCtrl.PropList = strs;

                        newCtrl.showStars();
                    }
                }
            }
            else //single mode
            {
                newCtrl.hideProxy();
                
                string rStrVal = string.Empty;
                int resType = (int)m_parentPage.getValueType(newCtrl, ctrl);
                string propVal = string.Empty;
                bool bIsCustInfo = m_parentPage.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, resType,
                    ref propVal, ref rStrVal);

                if (bIsCustInfo == true)
                {
                    newCtrl.setFromStringValue(rStrVal);
                }
                else
                {
                    //use default val defined in xml
                    newCtrl.setFromStringValue(ctrl.PropVal);
                }
            }
            
            return newCtrl;
        }

        /// <summary>
        /// The radio group also gets this group box as a reference.
        /// </summary>
        private wpfCPBaseCtrl initRadioButtonsGroup(CPControl ctrl)
		{
			wpfCPRadioBtnGroup newCtrl = new wpfCPRadioBtnGroup((CPRadioBtnGroup)ctrl, this);

			CPRadioBtnGroup baseCtrl = ctrl as CPRadioBtnGroup;
			if (baseCtrl != null)
			{
				newCtrl.setCaption(baseCtrl.RadioGroupCaption);
			}

			// Multi mode reads text values; when they differ, "***" is passed as the active button
			// with PropList kept for the tooltip.
			if (m_parentPage.isMultiMode())
            {
                List<string> strs = new List<string>();

                bool bIsOnlyOne = false;

                m_parentPage.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)swCustomInfoType_e.swCustomInfoText, strs, ref bIsOnlyOne);

                if (strs.Count > 0)
                {
                    if (bIsOnlyOne == true)
                    {
                        newCtrl.setActiveButton(strs[0]);
                    }
                    else
                    {
                        newCtrl.PropList = strs;
                        newCtrl.setActiveButton("***");
                    }
                }
            }
            else //single mode
            {
                string rStrVal = string.Empty;
                int resType = (int)m_parentPage.getValueType(newCtrl, ctrl);
                string propVal = string.Empty;
                bool bIsCustInfo = m_parentPage.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, resType,
                    ref propVal, ref rStrVal);

                if (bIsCustInfo == true)
                {
                    // Unlike the other single-mode paths, this one uses propVal rather than
                    // rStrVal. When the property is missing, no default is applied and no button
                    // is set.
                    newCtrl.setActiveButton(propVal);
                }
            }
            
            return newCtrl;
        }

        /// <summary>
        /// Check box: multi mode uses the text values for each document. Single mode uses the read
        /// value, or treats the default as checked only when it is exactly "1".
        /// </summary>
        private wpfCPBaseCtrl initCheckBoxControl(CPControl ctrl)
        {
            wpfCPCheckBoxCtrl newCtrl = new wpfCPCheckBoxCtrl(ctrl);
            newCtrl.setLabel(ctrl.Label);

            if (m_parentPage.isMultiMode())
            {
                List<string> strs = new List<string>();

                bool bIsOnlyOne = false;

                m_parentPage.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)swCustomInfoType_e.swCustomInfoText, strs, ref bIsOnlyOne);

                if (strs.Count > 0)
                {
                    if (bIsOnlyOne == true)
                    {
                        newCtrl.setCheckState(strs[0]);
                    }
                    else
                    {
                        newCtrl.PropList = strs;
                        newCtrl.setCheckState("***");
                    }
                }
            }
            else //single mode
            {
                string rStrVal = string.Empty;
                int resType = (int)m_parentPage.getValueType (newCtrl, ctrl);
                string propVal = string.Empty;
                bool bIsCustInfo = m_parentPage.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, resType,
                    ref propVal, ref rStrVal);

                if (bIsCustInfo == true)
                {
                    newCtrl.setCheckState(rStrVal);
                }
                else
                {
                    // Only "1" counts as checked, so "true" or "Yes" gives an unchecked box.
                    if (ctrl.PropVal.Equals("1"))
                    {
                        newCtrl.setCheck(true);
                    }
                    else
                    {
                        newCtrl.setCheck(false);
                    }
                }
            }
           
            return newCtrl;
        }

        public bool LastGroupBoxOnPage
        {
            get
            {
                return m_LastGroupBoxOnPage;
            }
            set
            {
                m_LastGroupBoxOnPage = value;
            }
        }

        /// <summary>
        /// Swapping the node after load has no effect, because OnLoaded reads it only once when the
        /// controls are built.
        /// </summary>
        public CPGroupBox BaseControl
        {
            get
            {
                return m_groupBoxNode;
            }
            set
            {
                m_groupBoxNode = value;
            }
        }
    }

    /// <summary>
    /// A plain ordered collection of group definitions with no extra members.
    /// </summary>
    public class CPGroupBoxList : Collection<CPGroupBox>
    {
    }
}
