/*
 * Builds a radio button group model from an XML control node with up to three choices. Each choice
 * comes from a Data/Item child, which supplies a label and a property value. Any nested nodes
 * under an item become CPChildControl objects tagged with that radio's number, 1 to 3. The group
 * caption keeps the base label read from the control node.
 */
using System.Xml;

namespace customPropsManaged
{
    public class CPRadioBtnGroup : CPControl
    {
        public CPRadioBtnGroup(CPGroupBox parentGB, XmlNode nodeIn) : base(parentGB, nodeIn)
        {
            // The caption must be captured here, before Label is overwritten with the first item's
            // label.
            m_Caption = Label;
            if (nodeIn.HasChildNodes)
            {
                XmlNodeList itemList = nodeIn.SelectNodes("./Data/Item");
                // The count can be 0 or greater than 3. Only the first three items are read, but
                // NumRadios keeps the full count.
                NumRadios = itemList.Count;
                if (NumRadios >= 1)
                {
                    // Each read item must carry both Label and PropValue attributes; a missing one
                    // makes the indexer return null and .Value throws.
                    Label = itemList[0].Attributes["Label"].Value;
                    PropVal = itemList[0].Attributes["PropValue"].Value;
                    this.processChildControlNodes(parentGB, itemList[0],1);
                }
                if (NumRadios >= 2)
                {
                    Label2 = itemList[1].Attributes["Label"].Value;
                    PropVal2 = itemList[1].Attributes["PropValue"].Value;
                    this.processChildControlNodes(parentGB, itemList[1],2);
                }
                if (NumRadios >= 3)
                {
                    Label3 = itemList[2].Attributes["Label"].Value;
                    PropVal3 = itemList[2].Attributes["PropValue"].Value;
                    this.processChildControlNodes(parentGB, itemList[2],3);
                }
            }
        }

        /// <summary>
        /// Turns each child node of an item into a CPChildControl with the radio number id (1, 2 or
        /// 3). The created objects are not kept by this method.
        /// </summary>
        private void processChildControlNodes(CPGroupBox parentGB, XmlNode nodeIn, int id)
        {
            if (nodeIn.HasChildNodes)
            {
                foreach (System.Xml.XmlNode node in nodeIn.ChildNodes)
                {
                    new CPChildControl(parentGB, this, node, id);
                }
            }

        }

        public string Label2
        {
            get { return m_Label2; }
            set { m_Label2 = value; }
        }
        public string Label3
        {
            get { return m_Label3; }
            set { m_Label3 = value; }
        }
        public string PropVal2
        {
            get { return m_PropVal2; }
            set { m_PropVal2 = value; }
        }
        public string PropVal3
        {
            get { return m_PropVal3; }
            set { m_PropVal3 = value; }
        }
        public int NumRadios
        {
            get { return m_NumRadios; }
            set { m_NumRadios = value; }
        }
        public string RadioGroupCaption
        {
            get { return m_Caption; }
            set { m_Caption = value; }
        }
        private int m_NumRadios = 1;
        private string m_Label2 = string.Empty;
        private string m_Label3 = string.Empty;
        private string m_PropVal2 = string.Empty;
        private string m_PropVal3 = string.Empty;
        private string m_Caption = string.Empty;   
    }
}
