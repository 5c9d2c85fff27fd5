/*
 * Reads a layout template from XML into a list of group-box descriptions, builds WPF group boxes
 * from that list on the sheet's stack panel, fills each child control from SW property values,
 * writes edited values back through the sheet's session interface, and shows or hides controls
 * whose visibility depends on a check box or radio button. The expected order is: the constructor
 * stores the sheet, InitializeLayout loads the template once, LoadLayout builds the page, and
 * reloadSWProps or reloadPropsForCtrl fill the controls. commitToSW collects values from the
 * page's visible controls and sends them. For visibility, initPropNameAndUICtrlMap must run after
 * the page exists and before processChildControlsVisibilty, because only controls in that map are
 * hidden and shown again. Every page lookup goes through m_parentSheet.CPPage, so this class keeps
 * no references of its own to the built UI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace customPropsManaged
{
    /// <summary>
    /// Owns one parsed template's group-box list and a map from property names to page elements.
    /// All other state, including the page, the multi-mode flag, the dirty flag and the
    /// child-control rules, is read from the parent sheet.
    /// </summary>
    public class CPPageLayout
    {
        /// <summary>
        /// Stays null until InitializeLayout runs. InitializeLayout uses the null check to load
        /// only once, and loadFromXmlDoc and LoadLayout stop early while the list is null.
        /// </summary>
        private CPGroupBoxList _groupBoxList = null;
        private wpfCustomPropsSheet m_parentSheet = null;
        /// <summary>
        /// Created empty here and exposed through ChildControlList. The visibility methods below
        /// read the sheet's getCurrentChildControlsList() instead of this list.
        /// </summary>
        private CPChildControlsList m_ChildControlList = null;
        Dictionary<string, object> m_propName2ControlMap = null;
        /// <summary>
        /// Maps a child-control rule's TargetPropName to the element found on the page, and that
        /// element may be null. initPropNameAndUICtrlMap fills it, clearCtrlMap empties it, and
        /// processChildControlsVisibilty reads it.
        /// </summary>
        Dictionary<string, FrameworkElement> m_propName2UIControlMap = null;

        /// <summary>
        /// InitializeLayout and loadTemplate take their path as an argument, so this value is only
        /// what TemplateFile returns or sets.
        /// </summary>
        private string m_templateFile = "";

        /// <summary>
        /// Does not create the group list or read the template. If InitializeLayout is not called
        /// before LoadLayout, LoadLayout only clears the sheet's children and returns.
        /// </summary>
        public CPPageLayout(wpfCustomPropsSheet pSheetIn, string templatePathIn)
        {
            m_parentSheet = pSheetIn;
            m_templateFile = templatePathIn;
            m_ChildControlList = new CPChildControlsList();
            m_propName2ControlMap = new Dictionary<string, object>();
            m_propName2UIControlMap = new Dictionary<string, FrameworkElement>();
            
        }

        /// <summary>
        /// Loads only on the first call. Later calls return true without reading path, even if it
        /// names a different file. If the first load fails, the list stays allocated but empty, so
        /// later calls also return true and do not retry.
        /// </summary>
        public bool InitializeLayout(string path)
        {
            if (_groupBoxList == null)
            {
                _groupBoxList = new CPGroupBoxList();
                return loadTemplate(path);
            }
            return true;
        }

        /// <summary>
        /// Empties only the UI-control map. The sheet's property-name map and the group list are
        /// left as they are.
        /// </summary>
        public void clearCtrlMap()
        {
            m_propName2UIControlMap.Clear();
        }

        /// <summary>
        /// Any exception from XmlDocument.Load, such as a missing file or malformed XML, is shown
        /// to the user and gives false. Calling this directly while the group list is null parses
        /// nothing and returns true. Calling it twice appends a second copy of every entry.
        /// </summary>
        public bool loadTemplate(string path)
        {
            XmlDocument layoutDoc = new XmlDocument();
            try
            {
                layoutDoc.Load(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return loadFromXmlDoc(ref layoutDoc);
        }

        private CPGroupBoxList getGroupList()
        {
            return _groupBoxList;
        }

        public Dictionary<string, object> getPropName2ControlMap()
        {
            return m_propName2ControlMap;
        }
        
        #region Properties

        public CPChildControlsList ChildControlList
        {
            get { return m_ChildControlList; }
        }
        public string TemplateFile
        {
            get { return m_templateFile; }
            set { m_templateFile = value; }
        }

        #endregion

        /// <summary>
        /// Builds the group list in two passes. All MessageBox nodes are appended first and all
        /// GroupBox nodes after them, so the list order follows that rule rather than the order in
        /// the file. LoadLayout's multi-mode check of gbList[0] relies on this order. The method
        /// always returns true once the list exists.
        /// </summary>
        private bool loadFromXmlDoc(ref XmlDocument layoutDoc)
        {
                        
            CPGroupBoxList gbList = getGroupList();
            if (gbList == null)
            {
                return true;
            }

            // Absolute XPath, so only MessageBox elements that are direct children of
            // /CPTemplate/CPSheet are read.
            XmlNodeList nl = layoutDoc.SelectNodes("/CPTemplate/CPSheet/MessageBox");
            
            foreach (XmlNode node in nl)
            {
                CPGroupBox cpGroupBox = new CPGroupBox(node);
                gbList.Add(cpGroupBox);
            }

            // The sheet's map, not this class's own m_propName2ControlMap, receives the
            // registrations. If the sheet returns null, group boxes still get their PropName but
            // are not registered.
            Dictionary<string, object> propName2ControlMap = m_parentSheet.getPropName2ControlMap();

            nl = layoutDoc.SelectNodes("/CPTemplate/CPSheet/GroupBox");

            foreach (XmlNode node in nl)
            {
                CPGroupBox cpGroupBox = new CPGroupBox(node);
                gbList.Add(cpGroupBox);
                XmlAttributeCollection attributeCollection = node.Attributes;
                if (attributeCollection != null)
                {
                    string propName = "";
                    if (attributeCollection["PropName"] != null)
                    {
                        propName = attributeCollection["PropName"].Value;
                    }
                    // A missing or empty PropName attribute leaves the group box unnamed and
                    // unregistered. If two GroupBox nodes share a name, the later one replaces the
                    // earlier one in the map.
                    if (!propName.Equals(string.Empty))
                    {
                        cpGroupBox.PropName = propName;
                        if (propName2ControlMap != null)
                        {
                            propName2ControlMap[propName] = cpGroupBox;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a group box with no template entry that holds a read-only list of the selected
        /// documents. The list box is stored as the sheet's DocsListBox, which
        /// wpfCPLabelCtrl.setupTooltip reads to pair document names with values.
        /// </summary>
        private void addDocsListBox(StackPanel propPageIn)
        {
            wpfCPGroupBox groupBox = new wpfCPGroupBox(m_parentSheet, null);
            propPageIn.Children.Add(groupBox);

            string caption = m_parentSheet.SwSessionInterface.getTranslatedString("cp_Selected_Items");
            // An empty translation falls back to the built-in English caption.
            if (caption.Equals(string.Empty))
            {
                caption = "Selected Items";
            }
            groupBox.setLabel(caption);
            wpfCPReadOnlyListBox readOnlyListBox = new wpfCPReadOnlyListBox();
            readOnlyListBox.Margin = new Thickness(2, 2, 2, 2);
            groupBox.GBPanel.Children.Add(readOnlyListBox);
            m_parentSheet.DocsListBox = readOnlyListBox;
        }

        /// <summary>
        /// Clears the sheet and rebuilds the page from the group list. numGroupBoxes is the last
        /// index. For example, with 3 entries it is 2, so only the third box gets
        /// LastGroupBoxOnPage. With an empty list it is -1, nothing matches and nothing is added.
        /// </summary>
        public void LoadLayout(StackPanel propPageIn)
        {
            m_parentSheet.clearAllChildren();
            CPGroupBoxList gbList = getGroupList();
            if (gbList == null)
            {
                return;
            }

            int numGroupBoxes = gbList.Count - 1;
            // In multi mode the selected-documents box is inserted once. It goes before everything
            // if the first entry is not a message box, otherwise right after the first message
            // box. For example, [MessageBox, A, B] gives MessageBox, docs, A, B, and [A, B] gives
            // docs, A, B. The docs box is not counted for LastGroupBoxOnPage.
            if (m_parentSheet.isMultiMode())
            {
                bool docsBoxAdded = false;
                if ((gbList.Count >= 1) && (!gbList[0].isMessageBox()))
                {
                    addDocsListBox(propPageIn);
                    docsBoxAdded = true;
                }
                int count = 0;
                foreach (CPGroupBox cpGroupBox in gbList)
                {
                    wpfCPGroupBox groupBox = new wpfCPGroupBox(m_parentSheet, cpGroupBox);
                    // Multi mode sets the header's IsExpanded directly, while single mode below
                    // calls expand() or collapse().
                    groupBox.GBHeader.IsExpanded = cpGroupBox.Expanded;

                    propPageIn.Children.Add(groupBox);
                    if ((!docsBoxAdded) && cpGroupBox.isMessageBox())
                    {
                        addDocsListBox(propPageIn);
                        docsBoxAdded = true;
                    }

                    if (numGroupBoxes == count)
                    {
                        groupBox.LastGroupBoxOnPage = true;
                    }
                    count++;
                }
                // The more-properties button is disabled in multi mode and enabled in single mode.
                m_parentSheet.enableMorePropsButton(false);
                return;
            }

            int countSingle = 0;
            foreach (CPGroupBox cpGroupBox in gbList)
            {
                wpfCPGroupBox groupBox = new wpfCPGroupBox(m_parentSheet, cpGroupBox);
                propPageIn.Children.Add(groupBox);
                if (cpGroupBox.Expanded)
                {
                    groupBox.expand();
                }
                else
                {
                    groupBox.collapse();
                }
                if (numGroupBoxes == countSingle)
                {
                    groupBox.LastGroupBoxOnPage = true;
                }
                countSingle++;
            }
            m_parentSheet.enableMorePropsButton(true);
        }

        /// <summary>
        /// Only text box controls can report a link. Null and every other element type give false.
        /// </summary>
        public bool isLinkedToModelParam(FrameworkElement fElm)
        {
            if ((fElm != null) && (fElm is wpfCPTextBoxCtrl))
            {
                wpfCPTextBoxCtrl tbCtrl = fElm as wpfCPTextBoxCtrl;
                return tbCtrl.isLinked();
            }
            return false;
        }

        /// <summary>
        /// Refreshes only label, material combo and text box controls in the page's group boxes.
        /// Because it passes false for bProcessMultiMode, reloadPropsForCtrl returns at once in
        /// multi mode, so this changes nothing while the sheet is in multi mode.
        /// </summary>
        public void reloadSWProps()
        {
            foreach (FrameworkElement child in m_parentSheet.CPPage.Children)
            {
                if (child is wpfCPGroupBox)
                {
                    foreach (FrameworkElement grandChild in (child as wpfCPGroupBox).GBPanel.Children)
                    {
                        if ((grandChild != null) && ((grandChild is wpfCPLabelCtrl) || (grandChild is wpfCPMaterialCombo) ||
                            (grandChild is wpfCPTextBoxCtrl)))
                        {
                            wpfCPBaseCtrl grandChildCtrl = (wpfCPBaseCtrl)grandChild;
                            reloadPropsForCtrl(grandChildCtrl, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the template control type and casts gbItem straight to the matching WPF
        /// type. A mismatched pair throws InvalidCastException. In multi mode the values come back
        /// as a list: an empty list leaves the control untouched, a true flag shows the first
        /// value, and a false flag stores the list in PropList and shows "***". In single mode a
        /// failed read falls back to the template's PropVal.
        /// </summary>
        public void reloadPropsForCtrl(wpfCPBaseCtrl gbItem, bool bProcessMultiMode)
        {
            if (gbItem == null)
            {
                return;
            }
            CPControl ctrl = gbItem.BaseControl;

            // With false in multi mode nothing is changed, not even labels. Callers pass true only
            // when multi-mode values should be fetched.
            if (!bProcessMultiMode && m_parentSheet.isMultiMode()) // Must be multiMode
            {
                return;
            }

            if (ctrl is CPTextBox)
            {
                CPTextBox tb = (CPTextBox)ctrl;
                // A text box in SWProperty mode mirrors the property named by LinkedTo. It is
                // shown by a material combo when LinkedTo is "SW-Material", otherwise by a label
                // control. Both the resolved and the unresolved values are kept, because
                // commitToSW sends the unresolved one.
                if (tb.TBMode == CPTextBox.ControlModeTextBox_e.SWProperty)
                {
                    if (m_parentSheet.isMultiMode())
                    {
                        if (!bProcessMultiMode)
                        {
                            return;
                        }
                        List<string> multiModeVals = new List<string>();
                        List<string> multiModeVals2 = new List<string>();
                        bool bAreMultiModeValsDifferent = false;
                        // multiModeVals receives the resolved values and multiModeVals2 the
                        // unresolved ones, matched by index.
                        m_parentSheet.SwSessionInterface.getSWLinkedProperties(tb.LinkedTo, ctrl.ApplyConfig,
                            multiModeVals, multiModeVals2, ref bAreMultiModeValsDifferent);
                        if (multiModeVals.Count == 0)
                        {
                            return;
                        }
                        // The flag is true here, so the first value is shown along with its
                        // unresolved form.
                        if (bAreMultiModeValsDifferent)
                        {
                            if (tb.LinkedTo.Equals("SW-Material"))
                            {
                                wpfCPMaterialCombo mCtrl = (wpfCPMaterialCombo)gbItem;
                                mCtrl.setLabelAndValue(ctrl.Label, multiModeVals[0]);
                                mCtrl.UnresolvedPropValue = multiModeVals2[0];
                            }
                            else
                            {
                                wpfCPLabelCtrl lCtrl = (wpfCPLabelCtrl)gbItem;
                                lCtrl.setLabelAndValue(ctrl.Label, multiModeVals[0]);
                                lCtrl.UnresolvedPropValue = multiModeVals2[0];
                            }
                        }
                        else
                        {
                            // The flag is false here, so the whole lists are kept and "***" is
                            // shown. The label control turns "***" into a per-document tooltip.
                            if (tb.LinkedTo.Equals("SW-Material"))
                            {
                                wpfCPMaterialCombo mCtrl = (wpfCPMaterialCombo)gbItem;
                                mCtrl.PropList = multiModeVals;
                                mCtrl.UnresolvedPropList = multiModeVals2;
                                mCtrl.setLabelAndValue(ctrl.Label, "***");
                            }
                            else
                            {
                                wpfCPLabelCtrl lCtrl = (wpfCPLabelCtrl)gbItem;
                                lCtrl.PropList = multiModeVals;
                                lCtrl.UnresolvedPropList = multiModeVals2;
                                lCtrl.setLabelAndValue(ctrl.Label, "***");
                            }
                        }
                    }
                    else
                    {
                        string unresolvedPropValue = "";
                        // The resolved value is displayed. The unresolved value comes back through
                        // the ref argument and is stored for commitToSW.
                        string resolvedPropValue = m_parentSheet.SwSessionInterface.getSWLinkedPropertyVal(ctrl.LinkedTo, ctrl.ApplyConfig, ref unresolvedPropValue);

                        if (tb.LinkedTo.Equals("SW-Material"))
                        {
                            wpfCPMaterialCombo mCtrl = (wpfCPMaterialCombo)gbItem;
                            mCtrl.setLabelAndValue(ctrl.Label, resolvedPropValue);
                            mCtrl.UnresolvedPropValue = unresolvedPropValue;
                        }
                        else
                        {
                            wpfCPLabelCtrl lCtrl = (wpfCPLabelCtrl)gbItem;
                            lCtrl.setLabelAndValue(ctrl.Label, resolvedPropValue);
                            lCtrl.UnresolvedPropValue = unresolvedPropValue;
                        }
                    }
                }
                else
                {
                    // Plain text box bound to its own PropName, read as text in multi mode.
                    if (m_parentSheet.isMultiMode())
                    {
                        if (!bProcessMultiMode)
                        {
                            return;
                        }
                        List<string> multiModeVals = new List<string>();
                        bool bAreMultiModeValsDifferent = false;
                        m_parentSheet.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)PropValueTypes_e.Text,
                            multiModeVals, ref bAreMultiModeValsDifferent);
                        if (multiModeVals.Count == 0)
                        {
                            return;
                        }
                        if (bAreMultiModeValsDifferent)
                        {
                            wpfCPTextBoxCtrl txt = (wpfCPTextBoxCtrl)gbItem;
                            txt.setLabel(ctrl.Label);
                            txt.setValue(multiModeVals[0]);
                        }
                        else
                        {
                            wpfCPTextBoxCtrl txt = (wpfCPTextBoxCtrl)gbItem;
                            txt.setLabel(ctrl.Label);
                            txt.PropList = multiModeVals;
                            txt.setValue("***");
                        }
                    }
                    else
                    {
                        wpfCPTextBoxCtrl txt = (wpfCPTextBoxCtrl)gbItem;
                        string configUsedForResolvedValue = string.Empty;
                        // getValueType picks the value type from the WPF control and its template
                        // control, and the same type is used for reading here and for writing in
                        // commitToSW.
                        int valType = (int)m_parentSheet.getValueType(txt, ctrl);
                        string unConfiguredUnResolvedValue = string.Empty;
                        bool bGetPropSuccess = m_parentSheet.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig,
                            valType, ref configUsedForResolvedValue, ref unConfiguredUnResolvedValue);
                        // There are three outcomes. An empty configUsedForResolvedValue unlinks
                        // the box and shows an empty string if the read succeeded, or PropVal if
                        // it failed. Differing strings show the box as linked with both. Equal
                        // strings show the plain value unlinked.
                        if (configUsedForResolvedValue.Equals(string.Empty))
                        {
                            txt.unLinkControl();
                            if (bGetPropSuccess)
                            {
                                txt.setValue(string.Empty);
                            }
                            else
                            {
                                txt.setValue(ctrl.PropVal); //displays default.
                            }
                        }
                        else if (!configUsedForResolvedValue.Equals(unConfiguredUnResolvedValue))
                        {
                            txt.setLinkedDimAndResolvedValue(configUsedForResolvedValue, unConfiguredUnResolvedValue, false);
                        }
                        else
                        {
                            txt.unLinkControl();
                            txt.setValue(unConfiguredUnResolvedValue);
                        }
                    }
                }
            }
            else if (ctrl is CPComboBox)
            {
                CPComboBox cb = (CPComboBox)ctrl;
                // A date combo shown as a calendar uses the date-time control. Its label is set
                // before the multi-mode guard, so the label is set even in multi mode.
                if (cb.CBMode == ControlModeComboBox_e.DateAsCalendar)
                {
                    wpfCPDateTimeCtrl dt = (wpfCPDateTimeCtrl)gbItem;
                        dt.setLabel(ctrl.Label);
                        if (m_parentSheet.isMultiMode())
                        {
                            if (!bProcessMultiMode)
                            {
                                return;
                            }
                            List<string> multiModeVals = new List<string>();
                            bool bAreMultiModeValsDifferent = false;
                            m_parentSheet.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig,
                                (int)PropValueTypes_e.Date, multiModeVals, ref bAreMultiModeValsDifferent);
                            if (multiModeVals.Count == 0)
                            {
                                return;
                            }
                            if (bAreMultiModeValsDifferent)
                            {
                                dt.hideProxy();
                                dt.setValue(multiModeVals[0]);
                            }
                            else
                            {
                                dt.PropList = multiModeVals;
                                dt.showStars();
                            }
                        }
                        else
                        {
                            // In single mode the proxy is hidden before the value is set. A failed
                            // read shows the template's PropVal.
                            dt.hideProxy();
                            string configUsedForResolvedValue = string.Empty;
                            int valType = (int)m_parentSheet.getValueType(dt, ctrl);
                            string unConfiguredUnResolvedValue = string.Empty;
                            bool bGetPropSuccess = m_parentSheet.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, valType,
                                ref configUsedForResolvedValue, ref unConfiguredUnResolvedValue);
                            if (bGetPropSuccess)
                            {
                                dt.setValue(unConfiguredUnResolvedValue);
                            }
                            else
                            {
                                dt.setValue(ctrl.PropVal); //displays default.
                            }
                        }
                }
                else
                {
                    // Other combo modes. The label is not set in this branch.
                    wpfCPComboBox combo = (wpfCPComboBox)gbItem;
                    if (m_parentSheet.isMultiMode())
                    {
                        if (!bProcessMultiMode)
                        {
                            return;
                        }
                        List<string> multiModeVals = new List<string>();
                        bool bAreMultiModeValsDifferent = false;
                        int valType = (int)m_parentSheet.getValueType(combo, ctrl);
                        m_parentSheet.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, valType,
                            multiModeVals, ref bAreMultiModeValsDifferent);
                        if (multiModeVals.Count == 0)
                        {
                            return;
                        }
                        if (bAreMultiModeValsDifferent)
                        {
                            combo.setValueToStr(multiModeVals[0]);
                        }
                        else
                        {
                            combo.PropList = multiModeVals;
                            combo.showStars();
                        }
                    }
                    else
                    {
                        string configUsedForResolvedValue = string.Empty;
                        int valType = (int)m_parentSheet.getValueType(combo, ctrl);
                        string unConfiguredUnResolvedValue = string.Empty;
                        bool bGetPropSuccess = m_parentSheet.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, valType,
                            ref configUsedForResolvedValue, ref unConfiguredUnResolvedValue);
                        if (bGetPropSuccess)
                        {
                            combo.setValueToStr(unConfiguredUnResolvedValue);
                        }
                        else if (cb.CBMode == ControlModeComboBox_e.YesNo)
                        {
                            combo.setValueToStr(ctrl.PropVal); //displays default.
                        }
                        else
                        {
                            int i;
                            // A PropVal that is not an integer leaves the current selection
                            // unchanged. For example, "2" selects index 2, while "abc" does
                            // nothing.
                            if (Int32.TryParse(ctrl.PropVal, out i))
                            {
                                combo.SetSelectedIndex(i);    //using PropVal as display index.
                            }
                        }
                    }
                }
            }
            else if (ctrl is CPNumericCtrl)
            {
                // Numeric control, read as a number in multi mode. The proxy is shown only while
                // stars are displayed and is hidden otherwise.
                wpfCPNumericCtrl num = (wpfCPNumericCtrl)gbItem;
                num.setLabel(ctrl.Label);
                if (m_parentSheet.isMultiMode())
                {
                    if (!bProcessMultiMode)
                    {
                        return;
                    }
                    List<string> multiModeVals = new List<string>();
                    bool bAreMultiModeValsDifferent = false;
                    m_parentSheet.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)PropValueTypes_e.Number,
                        multiModeVals, ref bAreMultiModeValsDifferent);
                    if (multiModeVals.Count == 0)
                    {
                        return;
                    }
                    if (bAreMultiModeValsDifferent)
                    {
                        num.hideProxy();
                        num.setFromStringValue(multiModeVals[0]);
                    }
                    else
                    {
                        num.showProxy();
                        num.PropList = multiModeVals;
                        num.showStars();
                    }
                }
                else
                {
                    num.hideProxy();
                    string configUsedForResolvedValue = string.Empty;
                    int valType = (int)m_parentSheet.getValueType(num, ctrl);
                    string unConfiguredUnResolvedValue = string.Empty;
                    bool bGetPropSuccess = m_parentSheet.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, valType,
                        ref configUsedForResolvedValue, ref unConfiguredUnResolvedValue);
                    if (bGetPropSuccess)
                    {
                        num.setFromStringValue(unConfiguredUnResolvedValue);
                    }
                    else
                    {
                        num.setFromStringValue(ctrl.PropVal); //displays default.
                    }
                }
            }
            else if (ctrl is CPRadioBtnGroup)
            {
                // The caption is taken from the template group. In single mode a failed read
                // leaves the current selection and applies no default.
                wpfCPRadioBtnGroup radio = (wpfCPRadioBtnGroup)gbItem;
                CPRadioBtnGroup radBtnsBase = ctrl as CPRadioBtnGroup;
                if (radBtnsBase != null)
                {
                    radio.setCaption(radBtnsBase.RadioGroupCaption);
                }
                if (m_parentSheet.isMultiMode())
                {
                    if (!bProcessMultiMode)
                    {
                        return;
                    }
                    List<string> multiModeVals = new List<string>();
                    bool bAreMultiModeValsDifferent = false;
                    m_parentSheet.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)PropValueTypes_e.Text,
                        multiModeVals, ref bAreMultiModeValsDifferent);
                    if (multiModeVals.Count == 0)
                    {
                        return;
                    }
                    if (bAreMultiModeValsDifferent)
                    {
                        radio.setActiveButton(multiModeVals[0]);
                    }
                    else
                    {
                        radio.PropList = multiModeVals;
                        radio.setActiveButton("***");
                    }
                }
                else
                {
                    string configUsedForResolvedValue = string.Empty;
                    int valType = (int)m_parentSheet.getValueType(radio, ctrl);
                    string unConfiguredUnResolvedValue = string.Empty;
                    bool bGetPropSuccess = m_parentSheet.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, valType,
                        ref configUsedForResolvedValue, ref unConfiguredUnResolvedValue);
                    if (bGetPropSuccess)
                    {
                        radio.setActiveButton(unConfiguredUnResolvedValue);
                    }
                }
            }
            else if (ctrl is CPCheckBox)
            {
                // Check box, read as text in multi mode. Its state string is passed to
                // setCheckState, and "***" is passed when the flag is false.
                wpfCPCheckBoxCtrl chk = (wpfCPCheckBoxCtrl)gbItem;
                chk.setLabel(ctrl.Label);
                if (m_parentSheet.isMultiMode())
                {
                    if (!bProcessMultiMode)
                    {
                        return;
                    }
                    List<string> multiModeVals = new List<string>(); //tri-state type -- true, false, or empty list
                    bool bAreMultiModeValsDifferent = false;
                    m_parentSheet.SwSessionInterface.getSWProperties(ctrl.PropName, ctrl.ApplyConfig, (int)PropValueTypes_e.Text,
                        multiModeVals, ref bAreMultiModeValsDifferent);
                    if (multiModeVals.Count == 0)
                    {
                        return;
                    }
                    if (bAreMultiModeValsDifferent)
                    {
                        chk.setCheckState(multiModeVals[0]);
                    }
                    else
                    {
                        chk.PropList = multiModeVals;
                        chk.setCheckState("***");
                    }
                }
                else
                {
                    string configUsedForResolvedValue = string.Empty;
                    int valType = (int)m_parentSheet.getValueType(chk, ctrl);
                    string unConfiguredUnResolvedValue = string.Empty;
                    bool bGetPropSuccess = m_parentSheet.SwSessionInterface.getSWProperty(ctrl.PropName, ctrl.ApplyConfig, valType,
                        ref configUsedForResolvedValue, ref unConfiguredUnResolvedValue);
                    if (bGetPropSuccess)
                    {
                        chk.setCheckState(unConfiguredUnResolvedValue);
                    }
                    else
                    {
                        // Default when the property is missing: only the exact string "1" checks
                        // the box, and anything else, including an empty string, unchecks it.
                        if (ctrl.PropVal.Equals("1"))
                        {
                            chk.setCheck(true); //displays default value "enabled" if SW prop not found.
                        }
                        else
                        {
                            chk.setCheck(false); //displays default value "disabled" if SW prop not found..
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sends page values to SW unless nothing is dirty and bForce is false. Dirty is cleared
        /// before the save prompt and the resolve dialog. If the user declines either one, nothing
        /// is written, and the next call without bForce returns early.
        /// </summary>
        public void commitToSW(bool bForce, bool bAskForSave)
        {
            if (!bForce && !m_parentSheet.Dirty)
            {
                return;
            }
            m_parentSheet.Dirty = false;

            if (bAskForSave && (!m_parentSheet.shouldSaveChanges()))
            {
                return;
            }

            bool bAskedLWResolve = false;
            // The call aborts only if the dialog was actually shown and the user declined. If the
            // dialog was not shown, the commit goes on.
            bool bWantsToResolveLWRefs = m_parentSheet.showLWSetToResolvedDlg(ref bAskedLWResolve);
            if (bAskedLWResolve && (!bWantsToResolveLWRefs))
            {
                return;
            }

            // Four parallel lists are filled in the same block, one entry per sent control, so
            // index j refers to the same control in each list.
            StringCollection propertyNames = new StringCollection();
            StringCollection propertyVals = new StringCollection();
            System.Collections.ArrayList applyConfigs = new System.Collections.ArrayList();
            System.Collections.ArrayList valTypes = new System.Collections.ArrayList();
            foreach (FrameworkElement child in m_parentSheet.CPPage.Children)
            {
                // Only Collapsed is tested. Group boxes and controls set to Hidden, for example by
                // processChildControlsVisibilty, are still collected.
                if ((child is wpfCPGroupBox) && (child.Visibility != Visibility.Collapsed))
                {
                    foreach (FrameworkElement grandChild in (child as wpfCPGroupBox).GBPanel.Children)
                    {
                        if (m_parentSheet.isValidChildControl(grandChild))
                        {
                            wpfCPBaseCtrl grandChildCtrl = (wpfCPBaseCtrl)grandChild;
                            string propName = grandChildCtrl.BaseControl.PropName;
                            string propValue = grandChildCtrl.GetPropValue();
                            // In multi mode a control still showing the "***" placeholder is
                            // skipped, so no value is sent for that property.
                            if (m_parentSheet.isMultiMode() && (propValue.Equals("***")))
                            {
                                //do not send this value
                            }
                            else
                            {
                                if (grandChild.Visibility == Visibility.Collapsed)
                                {
                                    //skip
                                }
                                else
                                {
                                    CPControl cPropCtrl = grandChildCtrl.BaseControl;
                                    if (cPropCtrl is CPTextBox)
                                    {
                                        CPTextBox cTextBox = (CPTextBox)cPropCtrl;
                                        // Linked text boxes are never sent in multi mode. In
                                        // single mode the stored unresolved value is sent instead
                                        // of the displayed one. An SWProperty text box that is
                                        // neither a material combo nor a label control is skipped.
                                        if (cTextBox.TBMode == CPTextBox.ControlModeTextBox_e.SWProperty)
                                        {                                        
                                            if (m_parentSheet.isMultiMode())
                                            {
                                                continue; //skip linked props
                                            }
                                            else
                                            {
                                                if (grandChild is wpfCPMaterialCombo)
                                                {
                                                    propValue = (grandChild as wpfCPMaterialCombo).UnresolvedPropValue;
                                                }
                                                else if (grandChild is wpfCPLabelCtrl)
                                                {
                                                    propValue = (grandChild as wpfCPLabelCtrl).UnresolvedPropValue;
                                                }
                                                else
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                    propertyNames.Add(propName);
                                    propertyVals.Add(propValue);
                                    
                                    applyConfigs.Add(grandChildCtrl.BaseControl.ApplyConfig);
                                    PropValueTypes_e valType = m_parentSheet.getValueType(grandChild, cPropCtrl);
                                    valTypes.Add(valType);
                                }
                            }
                        }
                    }
                }
            }
            // Nothing collected means no call to the session interface.
            int numProps = propertyNames.Count;
            if (numProps <= 0)
            {
                return;
            }
            string[] CPNames = new string[numProps];
            string[] CPVals = new string[numProps];
            bool[] CPChecks = new bool[numProps];
            int[] CPValTypes = new int[numProps];
            // Copies the lists into the plain arrays the session interface takes, unboxing each
            // ApplyConfig and value type at the same index j.
            for (int j = 0; j < numProps; j++)
            {
                CPNames[j] = propertyNames[j];
                CPVals[j] = propertyVals[j];
                CPChecks[j] = (bool)applyConfigs[j];
                CPValTypes[j] = (int) valTypes[j];
            }
            if (m_parentSheet.isMultiMode())
            {
                m_parentSheet.SwSessionInterface.setSWPropertiesMultiMode(CPNames, CPVals, CPValTypes, CPChecks);
            }
            else
            {
                m_parentSheet.SwSessionInterface.setSWProperties(CPNames, CPVals, CPValTypes, CPChecks);
            }
        }

        /// <summary>
        /// Hides every mapped element (Hidden keeps its layout space), then lets the rules make
        /// some of them visible again. For each page group box that has a template control, rules
        /// targeting the box itself are applied. If the box is not Collapsed, the rules for every
        /// mapped control on the whole page are applied again, once per such box. Rules only ever
        /// set Visible, so an element stays Hidden unless some matching rule's condition holds.
        /// </summary>
        public void processChildControlsVisibilty()
        {
            foreach (KeyValuePair<string, FrameworkElement> item in m_propName2UIControlMap)
            {
                FrameworkElement fElm = item.Value;
                if (fElm != null)
                {
                    fElm.Visibility = Visibility.Hidden;
                }
            }

            foreach (FrameworkElement child in m_parentSheet.CPPage.Children)
            {
                if ((child is wpfCPGroupBox) && ((child as wpfCPGroupBox).BaseControl != null))
                {
                    string propName = (child as wpfCPGroupBox).BaseControl.PropName;
                    checkChildControlsListWithControl(child, propName);

                    if (child.Visibility != Visibility.Collapsed)
                    {
                        foreach (KeyValuePair<string, FrameworkElement> item in m_propName2UIControlMap)
                        {
                            FrameworkElement childControl = item.Value;
                            if ((childControl != null) && (childControl is wpfCPBaseCtrl))
                            {
                                string propName2 = (childControl as wpfCPBaseCtrl).BaseControl.PropName;
                                checkChildControlsListWithControl(childControl, propName2);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies every rule in the sheet's current list whose TargetPropName equals the given
        /// name. A rule's Condition has the form "Name=State": the part before '=' names a check
        /// box or radio group, and the part after it must be exactly "Checked" or "UnChecked". For
        /// example, "X=Checked" makes fElm visible when the check box named X is checked. A
        /// condition with no '=' makes condTokens[1] throw IndexOutOfRangeException.
        /// </summary>
        private void checkChildControlsListWithControl(FrameworkElement fElm, string targetCtrlPropName)
        {
            if ((targetCtrlPropName == null) || (targetCtrlPropName.Equals(string.Empty)))
            {
                return;
            }
            CPChildControlsList childControlList = m_parentSheet.getCurrentChildControlsList();
            if (childControlList == null)
            {
                return;
            }

            foreach (CPChildControl cc in childControlList)
            {
                if ((cc != null) && (cc.TargetPropName.Equals(targetCtrlPropName)))
                {
                    string condition = cc.Condition;
                    string[] condTokens = condition.Split(new char[] { '=' });
                    string cndTokenPropName = condTokens[0];
                    string cndTokenStateReqd = condTokens[1];

                    // If no check box or radio group has that name, the rule is ignored and fElm
                    // keeps its current visibility.
                    wpfCPBaseCtrl baseCPCtrl = getRadioOrCheckBoxByPropName(cndTokenPropName);
                    if (baseCPCtrl != null)
                    {
                        if (baseCPCtrl is wpfCPCheckBoxCtrl)
                        {
                            wpfCPCheckBoxCtrl cp = (wpfCPCheckBoxCtrl)baseCPCtrl;
                            bool? isChked = cp.isChecked();
                            // An indeterminate (null) check state matches neither "Checked" nor
                            // "UnChecked".
                            if (isChked.HasValue)
                            {
                                if ((isChked.Value) && (cndTokenStateReqd.Equals("Checked")))
                                {
                                    fElm.Visibility = Visibility.Visible;
                                }
                                if ((!isChked.Value) && (cndTokenStateReqd.Equals("UnChecked")))
                                {
                                    fElm.Visibility = Visibility.Visible;
                                }
                            }
                        }
                        else if (baseCPCtrl is wpfCPRadioBtnGroup)
                        {
                            wpfCPRadioBtnGroup rbg = (wpfCPRadioBtnGroup)baseCPCtrl;
                            int numRadios = rbg.getNumRadios();
                            // The loop starts at child 1, so GroupPanel child 0 is never tested as
                            // a button. Matching uses ParentItemID against that child index. The
                            // bound is both getNumRadios() and the panel's child count, so with 3
                            // radios and 3 children only indices 1 and 2 are checked.
                            for (int i = 1; i <= numRadios && i < rbg.GroupPanel.Children.Count; i++)
                            {
                                RadioButton crb = (RadioButton)(rbg.GroupPanel.Children[i]);
                                if (cc.ParentItemID == i)
                                {
                                    if ((bool)crb.IsChecked && (cndTokenStateReqd.Equals("Checked")))
                                    {
                                        fElm.Visibility = Visibility.Visible;
                                        break;
                                    }
                                    if ((!(bool)crb.IsChecked) && (cndTokenStateReqd.Equals("UnChecked")))
                                    {
                                        fElm.Visibility = Visibility.Visible;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Returns the first check box or radio group in page order whose PropName matches, or
        /// null. Other control types with the same name are ignored.
        /// </summary>
        private wpfCPBaseCtrl getRadioOrCheckBoxByPropName(string propNameIn)
        {
            foreach (FrameworkElement child in m_parentSheet.CPPage.Children)
            {
                if (child is wpfCPGroupBox)
                {
                    foreach (FrameworkElement grandChild in (child as wpfCPGroupBox).GBPanel.Children)
                    {
                        if ((grandChild != null) && ((grandChild is wpfCPCheckBoxCtrl) || (grandChild is wpfCPRadioBtnGroup)))
                        {
                            wpfCPBaseCtrl grandChildCtrl = (wpfCPBaseCtrl)grandChild;
                            if (propNameIn.Equals(grandChildCtrl.BaseControl.PropName))
                            {
                                return grandChildCtrl;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the page's group boxes that have a template control. Each box's own PropName is
        /// tested before its children's, so a box and a child with the same name resolve to the
        /// box. Boxes with a null BaseControl are skipped together with their children. Returns
        /// null when nothing matches.
        /// </summary>
        private FrameworkElement getControlByPropName(string propNameIn)
        {
            foreach (FrameworkElement child in m_parentSheet.CPPage.Children)
            {
                if ((child is wpfCPGroupBox) && ((child as wpfCPGroupBox).BaseControl != null))
                {
                    string propName = (child as wpfCPGroupBox).BaseControl.PropName;
                    if (propNameIn.Equals(propName))
                    {
                        return child;
                    }
                    else
                    {
                        foreach (FrameworkElement grandChild in (child as wpfCPGroupBox).GBPanel.Children)
                        {
                            if (m_parentSheet.isValidChildControl(grandChild))
                            {
                                wpfCPBaseCtrl grandChildCtrl = (wpfCPBaseCtrl)grandChild;
                                if (propNameIn.Equals(grandChildCtrl.BaseControl.PropName))
                                {
                                    return grandChildCtrl;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves each rule's target name to an element on the current page, so LoadLayout must
        /// already have built the page. A target that is not found is stored as null. Several rules
        /// with the same target write the same key. The map keeps the elements that were on the
        /// page when this ran.
        /// </summary>
        public void initPropNameAndUICtrlMap()
        {
            CPChildControlsList childControlList = m_parentSheet.getCurrentChildControlsList();
            if (childControlList == null)
            {
                return;
            }
            foreach (CPChildControl cc in childControlList)
            {
                if ((cc != null))
                {
                    FrameworkElement fElm = getControlByPropName(cc.TargetPropName);
                    m_propName2UIControlMap[cc.TargetPropName] = fElm;
                }
            }
        }

        /// <summary>
        /// Empty body, so calling it changes nothing.
        /// </summary>
        public void refreshDateFields()
        {
        }

        /// <summary>
        /// Empty body, so ctrlIn is ignored and nothing is reloaded.
        /// </summary>
        public void checkIfLWAndReloadProps(wpfCPBaseCtrl ctrlIn)
        {
        }
    }
}
