using System.Data;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    /// <summary>
    /// A hole item's size or thread table, edited in the hole wizard page's grid.
    /// </summary>
    public class CfgItemHoleWizDataTable : ConfigurableItemBase
    {
        HwHoleItem _hole_item;
        string _table_name;

        public CfgItemHoleWizDataTable(HwHoleItem holeItem, string sTableName, ResourceStrings eName)
            : base(holeItem.App.GetResourceString(eName), false)
        {
            _hole_item = holeItem;
            _table_name = sTableName;
        }

        public string TableName
        {
            get { return _table_name; }
        }

        /// <summary>
        /// The hole item's loaded table; new rows added here are saved with the hole item.
        /// </summary>
        public DataTable DataTable
        {
            get { return _hole_item.GetDataTable(_table_name); }
        }

        public override bool Test()
        {
            return DataTable != null;
        }
    }

    /// <summary>
    /// The item shown for a hole type node.
    /// </summary>
    public class CfgItemHoleWizType : ConfigurableItemBase
    {
        HwType _type;

        public CfgItemHoleWizType(HwType type)
            : base(type.Name)
        {
            _type = type;
        }

        public HwType HoleWizardType
        {
            get { return _type; }
        }

        public override bool Test()
        {
            return true;
        }
    }
}
