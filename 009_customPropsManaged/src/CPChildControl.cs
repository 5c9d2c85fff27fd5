/*
 * Records, for one child element of a checkbox, which property control it targets and the
 * condition under which it is shown. The constructor registers the object in the child list of the
 * sheet's active page layout. It derives the condition from the parent's property name and the
 * Visibility attribute. If no layout is active, nothing is registered and every field keeps its
 * default.
 */
using System;
using System.Xml;

namespace customPropsManaged
{
    public class CPChildControl
    {
        private CPGroupBox m_parentGB;

        private String m_TargetCtrlPropName = "";
        private int m_parentItemID = -1;

        private String m_condition = "";
        public CPChildControl(CPGroupBox parentGB,
                                CPControl parentCtrl, 
                                XmlNode nodeIn,
                                int itemIdIn)
        {
            m_parentGB = parentGB;
            m_parentItemID = itemIdIn;

            // Relies on customPropsSheetCreator.create having run, and on the sheet's page context
            // already naming the layout that is being built.
            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
            CPChildControlsList childrenList = sheet.getCurrentChildControlsList();
            if (childrenList != null)
            {
                childrenList.Add(this);
                XmlAttributeCollection nodeAttrCollection = nodeIn.Attributes;
                if (nodeAttrCollection != null)
                {

                    if (nodeAttrCollection["PropName"] != null)
                    {
                        m_TargetCtrlPropName = nodeAttrCollection["PropName"].Value;
                    }
                    // Example: a parent PropName of Rev with Visibility IsChecked=true gives
                    // Rev=Checked, and any other Visibility value gives Rev=UnChecked.
                    if (nodeAttrCollection["Visibility"].Value.Equals("IsChecked=true"))
                    {
                        this.Condition = parentCtrl.PropName + "=Checked";
                    }
                    else
                        this.Condition = parentCtrl.PropName + "=UnChecked";
                }
            }
        }

        public String TargetPropName
        {
            get { return m_TargetCtrlPropName; }
            set { m_TargetCtrlPropName = value; }
        }
        public int ParentItemID
        {
            get { return m_parentItemID; }
            set { m_parentItemID = value; }
        }
        public String Condition
        {
            get { return m_condition; }
            set { m_condition = value; }
        }
    }
}
