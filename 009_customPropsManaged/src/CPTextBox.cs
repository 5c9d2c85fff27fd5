/*
 * Text box model that reads DateFormat and Mode from its XML node on top of the base parsing. Mode
 * selects an entry of ControlModeTextBox_e. In SWProperty mode, LinkedTo is also set from the base
 * PropVal.
 */
using System.Xml;

namespace customPropsManaged
{
    class CPTextBox : CPControl
    {
        private ControlModeTextBox_e m_Mode;
        private string m_DateFormat = string.Empty;

        public CPTextBox(CPGroupBox parentGB, XmlNode nodeIn) : base(parentGB, nodeIn)
        {
            foreach (System.Xml.XmlAttribute attr in nodeIn.Attributes)
            {
                string sAttrName = attr.LocalName;
                switch (sAttrName)
                {
                    case "DateFormat":
                        DateFormat = attr.Value;
                        continue;
                    case "Mode":
                        // Unrecognised modes become Text. Without a Mode attribute, m_Mode keeps
                        // its default of None.
                        switch (attr.Value)
                        {
                            case "Text":
                                TBMode = ControlModeTextBox_e.Text;
                                break;
                            case "SWProperty":
                                TBMode = ControlModeTextBox_e.SWProperty;
                                // Copies the base class's PropVal into LinkedTo.
                                LinkedTo = PropVal;
                                break;
                            case "Yes/No":
                                TBMode = ControlModeTextBox_e.YesNo;
                                break;
                            default:
                                TBMode = ControlModeTextBox_e.Text;
                                break;
                        }
                        continue;
                    default:
                        continue;
                }
            }
        }
        public enum ControlModeTextBox_e
        {
            None,
            Text,
            SWProperty,
            YesNo
        }
        public string DateFormat
        {
            get { return m_DateFormat; }
            set { m_DateFormat = value; }
        }
        public ControlModeTextBox_e TBMode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
    }

}
