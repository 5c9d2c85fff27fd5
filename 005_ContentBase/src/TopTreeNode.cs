namespace ContentBase
{
    /// <summary>
    /// Root of the browser tree; its one child lists the standards.
    /// </summary>
    public class TopTreeNode : DisplayObjectBase
    {
        public TopTreeNode(DbDatabase db, CustomPropertyManager mgr, ResourceStringDelegate resourceString, TranslateStringDelegate translateString)
        {
            Database = db;
            CustomPropertyManager = mgr;
            ResourceString = resourceString;
            TranslateString = translateString;
            _name = resourceString(ResourceStrings.textTopTreeNode);
            ListStandards standards = new ListStandards();
            AddChild(standards);
            standards.LoadStandards();
        }

        public override void InitConfigurableItems()
        {
        }

        /// <summary>
        /// Saves the tree, then the custom properties.
        /// </summary>
        public override bool Save()
        {
            bool bResult = SaveChildren();
            if (CustomPropertyManager != null && CustomPropertyManager.IsDirty)
                CustomPropertyManager.Save();
            return bResult;
        }
    }
}
