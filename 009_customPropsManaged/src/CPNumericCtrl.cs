/*
 * Numeric control model that adds nothing to the base XML parsing.
 */
using System.Xml;

namespace customPropsManaged
{
    public class CPNumericCtrl : CPControl
    {
        public CPNumericCtrl(CPGroupBox parentGB, XmlNode nodeIn) : base(parentGB, nodeIn)
        {
        }
    }
}
