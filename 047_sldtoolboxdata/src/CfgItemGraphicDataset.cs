using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace sldtoolboxdata
{
    /// <summary>
    /// Class for configuration items for a graphic data set
    /// </summary>
    public class CfgItemGraphicDataset : ConfigurableItemBase
	{
        private List<GraphicDatasetItem> _items;
        private CfgItemDataTable _data_table;
        private RuleDef _rule_def;

        private ToolboxFile _fastener;
        private string _display_field;
        private string _filter;
        private bool _global;

        /// <summary>
        /// Constructor for a graphic data set configuration item
        /// </summary>
        /// <param name="fast">The fastener this configuration item belongs to</param>
        /// <param name="rd">The rule def this configuration item is for</param>
        /// <param name="bReadOnly">true if the config item is read only</param>
        /// <param name="dt">The data table this config item belongs to</param>
        public CfgItemGraphicDataset(ToolboxFile fast, RuleDef rd, bool bReadOnly, CfgItemDataTable dt)
		    : base(rd.Name, bReadOnly)
		{
            // Items are not built here; _items stays null until Items is first read.
            _data_table = dt;
            _rule_def = rd;
            _items = null;
            // Same "global_" prefix rule as CfgItemDataTable, applied to the rule's table name.
            _global = rd.DataTableName.StartsWith("global_", StringComparison.CurrentCultureIgnoreCase);
            _fastener = fast;
        }

        public override bool Test()
        {
            bool bError = true;
            return bError;
        }

        public override bool IsGlobal
        {
            get { return _global; }
        }

        /// <summary>
        /// Relies on _display_field, which is set only while Items is built. Local rows are updated
        /// first; for a global table the standard then applies the global table to this fastener.
        /// </summary>
        internal void ItemChanged(string sItemText, bool bEnabled)
        {
            // Process the passed in datatable
            foreach (DataRow dr in _data_table.DataTable.Rows)
            {
                // Every row whose display text matches is updated, so rows sharing a label are
                // enabled or disabled together.
                if (dr[_display_field].ToString() == sItemText)
                {
                    dr["Enabled"] = bEnabled;
                }
            }

            // If it's a global table, then we need to update the "enabled" flag in both of the
            // possible datatables
            if (_global)
            {
                // Bug 104648: this code works great, but the Global_THDENGAGEMENT table doesn't have an 
                // Enabled flag and therefore we shouldn't be enabling it. 

                // Process the result of the global->local overcopies (using the GlobalDataTable rule), after it modified any
                // values that need be.
                //
                // Dual Update the
                // global and local tables if possible
                _fastener.Standard.ApplyGlobalDataTable(_rule_def.DataTableName, _fastener);
            }
        }

        public List<GraphicDatasetItem> Items
        {
            get
            {
                // The list is built once; this class never rebuilds it.
                if (_items == null)
                {
                    // Create the DataTableFilter string for enumerating the data_table
                    // First build our filter
                    _filter = "";

                    RuleDependencies dpc = _rule_def.Dependencies;
                    if (dpc != null)
                    {
                        // Dependencies are joined with " OR "; segments inside one dependency are
                        // appended with no separator between them.
                        foreach (RuleDependency dp in dpc)
                        {
                            if (_filter != "")
                                _filter += " OR ";
                            foreach (RuleDependencySegment dpsEntry in dp.DependencySegments)
                            {
                                // This code ASSumes that StaticString and RuleValue will be in the same iteration
                                // however, if that is ever not the case, then you need to change this to store the 
                                // values somewhere and then it doesn't matter what the iteration order is!
                                switch (dpsEntry.Type)
                                {
                                    case RuleDependencyType.StaticString:
                                        // StaticString uses the bare field name, while rule and
                                        // field values put it in brackets.
                                        _filter += String.Format("{0}='{1}'", dp.FieldName, dpsEntry.Value);
                                        break;

                                    case RuleDependencyType.RuleValue:
                                        List<String> ruleValues = _rule_def.Solver.GetPossibleRuleValues(dpsEntry.RuleID);
                                        if (ruleValues != null)
                                        {
                                            bool FirstRuleValue = true;
                                            foreach (String rv in ruleValues)
                                            {
                                                if (FirstRuleValue)
                                                {
                                                    // Example: field Size with possible values M3 and M4
                                                    // gives "[Size]='M3' OR [Size]='M4'".
                                                    _filter += String.Format("[{0}]='{1}'", dp.FieldName, rv);
                                                    FirstRuleValue = false;
                                                }
                                                else
                                                {
                                                    _filter += String.Format(" OR [{0}]='{1}'", dp.FieldName, rv);
                                                }
                                            }
                                        }
                                        break;

                                    case RuleDependencyType.RuleFieldValue:
                                        List<String> possibleValues = _rule_def.Solver.GetPossibleFieldValues(dpsEntry.RuleID, dpsEntry.RuleFieldName);
                                        if (possibleValues != null)
                                        {
                                            bool FirstRuleValue = true;
                                            foreach (String pv in possibleValues)
                                            {
                                                if (FirstRuleValue)
                                                {
                                                    _filter += String.Format("[{0}]='{1}'", dp.FieldName, pv);
                                                    FirstRuleValue = false;
                                                }
                                                else
                                                {
                                                    _filter += String.Format(" OR [{0}]='{1}'", dp.FieldName, pv);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    // Now iterate the data table
                    try
                    {
                        // If anything below throws, _items is reset to null so that the next read
                        // builds it again, and the exception is passed on.
                        bool itemFound = false;
                        _items = new List<GraphicDatasetItem>();

                        // Get hard-coded items
                        foreach (DisplayValueSegment dvsdef in _rule_def.DisplayValueDefinitions)
                        {
                            switch (dvsdef.ItemType)
                            {
                                // Hard-coded multi-line entries are always enabled.
                                case ValueSegmentType.MultiLineStringSegment:
                                    _items.Add(new GraphicDatasetItem(dvsdef.ItemValue, true, this));
                                    break;
                                case ValueSegmentType.FieldValue:
                                    // If there are several FieldValue segments, the last one
                                    // becomes the display field.
                                    _display_field = dvsdef.ItemValue;
                                    break;
                            }

                        }

                        // Any hard-coded entries make up the whole list, and the data table is not
                        // read. Otherwise an empty filter selects every row.
                        if (_items.Count > 0)
                            return _items;

                        // Then use the quick-filter setting
                        DataRow[] rows = _data_table.DataTable.Select(_filter);
                        String itemText = "";
                        foreach (DataRow dr in rows)
                        {
                            itemText = dr[_display_field].ToString();

                            itemFound = false;
                            // Entries are unique by display text; the first row with a given text
                            // decides that entry's enabled state.
                            foreach (GraphicDatasetItem gdi in _items)
                            {
                                if (gdi.DisplayText == itemText)
                                {
                                    itemFound = true;
                                    break;
                                }
                            }
                            if (!itemFound)
                            {
                                // Only a value that converts to the text "True" counts as enabled;
                                // DBNull converts to an empty string and counts as disabled.
                                _items.Add(new GraphicDatasetItem(itemText,
                                        Convert.ToString(dr["Enabled"]) == "True",
                                        this));
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // Drop the partial list so it is rebuilt, and let the caller see the error
                        _items = null;
                        throw;
                    }

                }
                return _items;
            }
        }

		/// <summary>
		/// Returns the count of the selected items in the graphic dataset
		/// </summary>
		/// <returns></returns>
		public int EnabledCount
		{
			get {
                // Returns zero until Items has been read at least once.
                if (_items == null) return 0;
                int i = 0;
                foreach (var it in _items)
                {
                    if (it.Enabled) i++;
                }
                return i;
            }
		}

		internal ToolboxFile Fastener
		{
			get { return _fastener; }
		}
	}
}
