/*
 * Holds the settings every property control reads from a template XML element: the control kind,
 * label, target property name, default value and whether it applies to the configuration. The
 * constructor walks the element's attributes once, mapping each known attribute name to a property
 * and ignoring unknown ones. Subclasses such as CPCheckBox call it first and then read their own
 * attributes from the same node. A null node leaves every field at its initial value.
 */
using System;
using System.Xml;

namespace customPropsManaged
{/// <summary>
    /// !!!THIS IS THE BASE CLASS FOR ALL CONTROL!!!
    /// </summary>
    public class CPControl
    {
        /// <summary>
        /// Holds a ControlType_e value cast to int, and stays at the int default of zero when the
        /// node has no Type attribute or an unrecognised one.
        /// </summary>
        private int m_Type;
        private string m_Label = string.Empty;
        private string m_PropName = string.Empty;
        private string m_PropVal = string.Empty;
        private string m_LinkedTo = string.Empty;
        private Boolean m_ApplyConfig = false;
        private CPGroupBox m_parentGB;

        public CPControl(CPGroupBox parentGB, XmlNode nodeIn)
        {
            m_parentGB = parentGB;
            if (nodeIn != null)
            {
                foreach (XmlAttribute attr_node in nodeIn.Attributes)
                {
                    string strAttr_Name = attr_node.LocalName;
                    string ctrlMode = "";
                    switch (strAttr_Name)
                    {
                        // A TextBox whose Mode is Yes/No or Date is stored as a ComboBox instead.
                        // Mode is looked up directly on the node, so attribute order does not
                        // matter: for example, Type=TextBox with Mode=Date yields ComboBox.
                        case "Type":
                            switch (attr_node.Value)
                            {
                                case "TextBox":
                                    if ((nodeIn.Attributes["Mode"] != null) && nodeIn.Attributes["Mode"].Value.Equals("Yes/No"))
                                    {
                                        Type = (int)ControlType_e.ComboBox;
                                        // This break leaves the inner switch, which skips the
                                        // plain TextBox assignment below.
                                        break;
                                    }
                                    if ((nodeIn.Attributes["Mode"] != null) && nodeIn.Attributes["Mode"].Value.Equals("Date"))
                                    {
                                        Type = (int)ControlType_e.ComboBox;
                                        break;
                                    }
                                    Type = (int)ControlType_e.TextBox;
 
                                    break;
                                case "ComboBox":
                                    Type = (int)ControlType_e.ComboBox;
                                    break;
                                case "NumericCtrl":
                                    Type = (int)ControlType_e.NumericCtrl;
                                    break;
                                case "CheckBox":
                                    Type = (int)ControlType_e.CheckBox;
                                    break;
                                case "RadioButton":
                                    Type = (int)ControlType_e.RadioButton;
                                    break;
                                // Unknown type names leave Type unchanged.
                                default:
                                    break;
                            }
                            break;
                        case "Label":
                            Label = attr_node.Value;
                            break;
                        case "Mode":
                            ctrlMode = attr_node.Value;
                            break;
                        case "PropName":
                            PropName = attr_node.Value;
                            break;
                        // PropVal is seeded from DefaultValue and stays empty when that attribute
                        // is absent.
                        case "DefaultValue":
                            PropVal = attr_node.Value;
                            break;
                        case "ApplyTo":
                            // The match is case-sensitive: only the exact value Config sets
                            // ApplyConfig, and any other value, such as config, clears it.
                            if (attr_node.Value.Equals("Config"))
                                ApplyConfig = true;
                            else
                                ApplyConfig = false;
                            break;
                        default:
                            break;

                    }
                    if ((Type == (int)ControlType_e.TextBox) && ctrlMode.Equals("Yes/No"))
                    {
                        Type = (int)ControlType_e.ComboBox;
                    }

                }
            }
        }
        /// <summary>
        /// Compare Type against ControlType_e values cast to int, as the constructor does.
        /// </summary>
        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }
        public string PropName
        {
            get { return m_PropName; }
            set { m_PropName = value; }
        }
        public string PropVal
        {
            get { return m_PropVal; }
            set { m_PropVal = value; }
        }
        public Boolean ApplyConfig
        {
            get { return m_ApplyConfig; }
            set { m_ApplyConfig = value; }
        }
        /// <summary>
        /// LinkedTo is not read from the node, so it stays empty until it is assigned through this
        /// property.
        /// </summary>
        public string LinkedTo
        {
            get { return m_LinkedTo; }
            set { m_LinkedTo = value; }
        }
    }
}
