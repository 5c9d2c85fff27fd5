/*
 * Builds the model of one group box from an XML node. A MessageBox node becomes a message-only
 * group that holds its inner text and no controls. Any other node supplies Label and DefaultState
 * attributes, and each Control child becomes a control model chosen by its Type. Each created
 * control is added to ControlList and registered in the sheet's property-name map, which ties each
 * property name to its control.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace customPropsManaged
{
    public class CPGroupBox
    {
        /// <summary>
        /// For non-MessageBox nodes, customPropsSheetCreator.getSheet() must return a sheet,
        /// because getPropName2ControlMap is called on it without a null check.
        /// </summary>
        public CPGroupBox(XmlNode nodeIn)
        {
            bMessageBox = false;
            m_Label = string.Empty;
            msgText = string.Empty;
            wpfCustomPropsSheet theSheet = customPropsSheetCreator.getSheet();
            m_ControlList = new CPControlsList();
            if(nodeIn.LocalName.Equals("MessageBox"))
            {
                bMessageBox = true;
                msgText = nodeIn.InnerText;
                return;
            }
            
            //Process the GroupBox attributes...
            foreach (System.Xml.XmlAttribute attr in nodeIn.Attributes)
            {
                string sAttrName = attr.LocalName;
                if (sAttrName.Equals("Label"))
                {
                    GBLabel = attr.Value;
                }
                else if (sAttrName.Equals("DefaultState"))
                {
                    // Only the exact value "Expanded" expands the box; any other value collapses
                    // it. A missing attribute keeps the field default of true.
                    if (attr.Value.Equals("Expanded"))
                        Expanded = true;
                    else Expanded = false;
                }
            }

            Dictionary<string, object> propName2ControlMap = theSheet.getPropName2ControlMap();
             //process the children...
            if (nodeIn.HasChildNodes)
            {
                foreach (System.Xml.XmlNode node in nodeIn.ChildNodes)
                {
                    if (node.Name == "Control")
                    {
                        CPControl ctrlIn = null;
                        // Every Control child needs a Type attribute; without one, the indexer
                        // returns null and .Value throws.
                        string controlType = node.Attributes["Type"].Value;
                        switch (controlType)
                        {
                            case "TextBox":
                                 XmlAttribute tbMode = node.Attributes["Mode"];
                                 // A text box in Yes/No or Date mode is built as a CPComboBox,
                                 // whose constructor maps those modes.
                                 if(tbMode != null && (tbMode.Value.Equals("Yes/No") || tbMode.Value.Equals("Date")))
                                    ctrlIn = new CPComboBox(this, node);
                                 else
                                    ctrlIn = new CPTextBox(this, node);
                                    break;
                            case "ComboBox":
                                 ctrlIn = new CPComboBox(this, node);
                                    break;
                            case "NumericCtrl":
                                 ctrlIn = new CPNumericCtrl(this, node);
                                    break;
                            case "CheckBox":
                                    ctrlIn = new CPCheckBox(this, node);
                                    break;
                            case "RadioButton":
                                    ctrlIn = new CPRadioBtnGroup(this, node);
                                    break;
                            default:
                                    break;
                        }

                        // Unknown Type values leave ctrlIn null, so the control is skipped.
                        if (ctrlIn != null)
                        {
                            m_ControlList.Add(ctrlIn);
                            // Keyed by PropName, so a later control with the same name replaces
                            // the earlier one in the map, while both stay in ControlList.
                            if (propName2ControlMap != null)
                                propName2ControlMap[ctrlIn.PropName] = ctrlIn;
                        }
                    }
                }
            }
        }
        public CPControlsList ControlList
        {
            get { return m_ControlList; }
        }
        public string GBLabel
        {
            get { return m_Label; }
            set { m_Label = value; }
        }
        public string PropName
        {
            get { return m_PropName; }
            set { m_PropName = value; }
        }
        public bool Expanded
        {
            get { return m_Expanded; }
            set { m_Expanded = value; }
        }
        public string messageBoxText
        {
            get { return msgText; }
            set { msgText = value; }
        }
        public bool isMessageBox()
        {
            return bMessageBox;
        }

        private string msgText;
        private bool bMessageBox;
        private CPControlsList m_ControlList;
        private string m_Label = string.Empty;
        private bool m_Expanded = true;
        private string m_PropName = string.Empty;
    }
}
