using sldtoolboxdata;

namespace ContentBase
{
    /// <summary>
    /// The general properties of a tree node (its name and whether it is enabled).
    /// </summary>
    public class ConfigureGeneralProperties : ConfigurableItemBase
    {
        DisplayObjectBase _item;

        public ConfigureGeneralProperties(DisplayObjectBase item, string sItemName)
            : base(sItemName, false)
        {
            _item = item;
        }

        public DisplayObjectBase Item
        {
            get { return _item; }
        }

        public override bool Test()
        {
            return !string.IsNullOrEmpty(_item.Name);
        }
    }

    /// <summary>
    /// The colour of a tree node, kept in its colour custom property.
    /// </summary>
    public class ConfigureColor : ConfigurableItemBase
    {
        ToolboxCustomPropertyListItem _property;
        DisplayObjectBase _item;

        public ConfigureColor(ToolboxCustomPropertyListItem property, DisplayObjectBase item)
            : base(property.Name, false)
        {
            _property = property;
            _item = item;
        }

        /// <summary>
        /// The colour value stored for the node, or the property's default.
        /// </summary>
        public string Color
        {
            get { return _property.ItemValue; }
            set { _property.ItemValue = value; }
        }

        public override bool Test()
        {
            return true;
        }
    }
}
