/*
 * Groups the hole items of one hole type within a standard. The constructor names the node after
 * the hole type, queries each category table for rows of that type, and adds an HwHoleItem per
 * row, building its size table name from the standard prefix. The node counts as enabled when at
 * least one of those rows is enabled.
 */
using System.Collections.Generic;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    public class HwType : HwBase
    {
        HoleType iHoleType;

        public HwType(DbDatabase db, HoleType eType, List<string> sTableNames, HwStandard parent)
            : base(db, parent)
        {
            iHoleType = eType;
            // Any hole type other than these five leaves Name unset.
            switch (eType)
            {
                case HoleType.eCounterbore:
                    Name = "Counterbore Holes";
                    break;
                case HoleType.eCountersink:
                    Name = "Countersink Holes";
                    break;
                case HoleType.eStraightHole:
                    Name = "Straight Holes";
                    break;
                case HoleType.eTappedHole:
                    Name = "Tapped Holes";
                    break;
                case HoleType.eTaperTappedHole:
                    Name = "Taper Thread Holes";
                    break;
            }

            // The constructor's parameter type ensures Parent is an HwStandard.
            string sPrefix = ((HwStandard)Parent).StandardPrefix;
            bool bTypeHasEnabledChildren = false;

            foreach (string sTable in sTableNames)
            {
                string query = "Select * from [" + sTable + "] where [ValidHoleTypes]=" + (int)eType;
                using (RsType rsHoleTypes = new RsType(Database, query, true))
                {
                    while (!rsHoleTypes.IsEOF())
                    {
                        // Replaces the first character of the row's DataTable value with the
                        // standard prefix. For example, prefix "ISO_" and value "xdata_cb" give
                        // "ISO_data_cb".
                        string sSizeTable = sPrefix + rsHoleTypes.DataTable.Substring(1, rsHoleTypes.DataTable.Length - 1);

                        Children.Add(new HwHoleItem(db,
                                                    sTable,
                                                    eType,
                                                    sSizeTable,
                                                    rsHoleTypes.Title,
                                                    rsHoleTypes.SWConst_Enum_Value,
                                                    rsHoleTypes.PartNumberID,
                                                    rsHoleTypes.GetFieldValue("DataTableSortField"),
                                                    rsHoleTypes.Enabled,
                                                     this));

                        if (rsHoleTypes.Enabled)
                        {
                            bTypeHasEnabledChildren = true;
                        }

                        rsHoleTypes.MoveNext();
                    }
                }
            }
            // Worked out once from the rows at load time; later changes to the children's flags do
            // not update it.
            iEnabled = bTypeHasEnabledChildren;
        }

        public string SmartFastener
        {
            get { return "testing 1 2 3"; }
        }

        public ToolboxDirectorySelection SmartFasteners
        {
            get { return null; }
        } 

        public override string ToString()
        {
            return Name;
        }

        public override void InitConfigurableItems()
        {
            // Registers this node's type-level editor item.
            AddConfigurableItem(new CfgItemHoleWizType(this));
        }

        public HoleType HoleType
        {
            get { return iHoleType; }
        }
    }
}
