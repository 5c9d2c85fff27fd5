/*
 * Builds a checkbox control model from a template element. The base constructor reads the shared
 * attributes, and this one adds the values written for the checked and unchecked states. Each
 * child element becomes a CPChildControl whose visibility depends on this checkbox's state.
 */
using System;
using System.Xml;

namespace customPropsManaged
{
    public class CPCheckBox : CPControl
    {
        private String m_PropValueUnchecked = string.Empty;
        private String m_PropValueChecked = string.Empty;

        public CPCheckBox(CPGroupBox parentGB, XmlNode nodeIn) :
            base(parentGB, nodeIn)
        {
            // Both state values stay empty when their attributes are absent, and attribute names
            // must match exactly, including case.
            foreach (XmlAttribute attr_node in nodeIn.Attributes)
            {
                string strAttr_Name = attr_node.LocalName;
                
                switch (strAttr_Name)
                {
                    case "PropValueChecked":
                        this.PropValueChecked = attr_node.Value;
                        break;
                    case "PropValueUnchecked":
                        this.PropValueUnchecked = attr_node.Value;
                        break;
                    default:
                        break;
                }
            }

            if (nodeIn.HasChildNodes)
            {
                foreach(XmlNode childNode in nodeIn.ChildNodes)
                {
                    // The object is not kept here: its constructor adds itself to the active page
                    // layout's child list, with -1 as its item ID.
                    new CPChildControl(parentGB, this, childNode, -1);
                }
            }
        }
        public String PropValueUnchecked
        {
            get { return m_PropValueUnchecked; }
            set { m_PropValueUnchecked = value; }
        }
        public String PropValueChecked
        {
            get { return m_PropValueChecked; }
            set { m_PropValueChecked = value; }
        }
    }
}
