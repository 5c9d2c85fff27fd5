using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Data;
using System.Xml.XPath;

namespace sldtoolboxdata
{
    /// <summary>
    /// Configuration item class for a toolbox file data table
    /// </summary>
    /// <remarks>
    /// In Revision 18.736:
    /// Renamed DataTableListBinding interface class to CfgItemDataTable
    /// Changed datatable constructor to no longer take a visual grid as a parameter
    /// ToolboxItemProperties creates a framework using the createcontrol method
    /// </remarks>
    public class CfgItemDataTable : ConfigurableItemBase
    {
        [NonSerialized]
        private DataTableItemChangeHandler _data_table_changed;

        /// <summary>
        /// While false, row and column edits raise no OnDataTableChanged.
        /// </summary>
        private bool _notify_changes = true;

        private DataTable _data_table;
        private List<String> _hidden_fields;
        private ToolboxFile _data_owner;
        private DataView _data_view;
        private DataTableType_e _data_table_type;
        private ConfigureDataSetRelation _dataViewRelation;
        private bool _global;
        private string _data_table_name;
        private string _order_by;

        public event DataTableItemChangeHandler OnDataTableChanged
        {
            add {
                _data_table_changed += value;
            }
            remove {
                _data_table_changed -= value;
            }
        }

        /// <summary>
        /// sDataTableName must name a table in the owner's data set; DataTableCollection returns
        /// null for an unknown name.
        /// </summary>
        public CfgItemDataTable(string sName, ToolboxFile dataOwner, string sDataTableName, DataTableType_e eDataTableType, string orderBy)
            : base(sName, false)
        {
            _data_table = dataOwner.ItemDataSet.Tables[sDataTableName];
            _data_table_name = sDataTableName;
            _data_owner = dataOwner; // used by the advanced lengths control to test if there are updates
            string sSortOrder = string.Empty; ;

            _hidden_fields = new List<string>();
            // "Key" is always hidden, whether or not the table has such a column.
            _hidden_fields.Add("Key"); // hide the "Key" field, Key is used internally

            // Each order-by field gets a hidden double column "sort_<field>" computed with
            // CONVERT, so numeric text sorts by value: "10" comes after "9" rather than before it.
            if (!string.IsNullOrEmpty(orderBy))
            {
                // Fields are split on commas without trimming, so "a,b" and "a, b" produce
                // different names.
                if (orderBy.Contains(","))
                {
                    string sOrderBy = orderBy;
                    // process a compound order by statement
                    foreach (string s in sOrderBy.Split(','))
                    {
                        string sSortField = "sort_" + s;
                        if (!_data_table.Columns.Contains(sSortField))
                        {
                            // create the sort field
                            _data_table.Columns.Add(sSortField, typeof(double));
                            DataColumn dc = _data_table.Columns[sSortField];
                            // Setting the expression evaluates it for every row and throws if the
                            // field is missing or not numeric; the column is then removed and that
                            // field is left out of the sort.
                            try
                            {
                                // this test might fail because the orderby field is text and not real
                                dc.Expression = "CONVERT(" + s + ", 'System.Double')";
                                _hidden_fields.Add(sSortField);
                                if (sSortOrder.Equals(string.Empty))
                                {
                                    sSortOrder = sSortField;
                                }
                                else
                                {
                                    sSortOrder += ", " + sSortField;
                                }
                            }
                            catch (Exception)
                            {
                                _data_table.Columns.Remove(sSortField);
                            }
                        }
                        else
                        {
                            // A sort column made earlier on the same table is reused: it is hidden
                            // here but not added to this item's sort order.
                            if (!_hidden_fields.Contains(sSortField))
                            {
                                _hidden_fields.Add(sSortField);
                            }
                        }
                    }
                    
                }
                else
                {
                    // process a simple sort
                    string sSortField = "sort_" + orderBy;
                    string sOrderBy = orderBy;
                    if (!_data_table.Columns.Contains(sSortField))
                    {
                        // create the sort field
                        _data_table.Columns.Add(sSortField, typeof(double));
                        DataColumn dc = _data_table.Columns[sSortField];
                        try
                        {
                            // this test might fail because the orderby field is text and not real
                            dc.Expression = "CONVERT(" + sOrderBy + ", 'System.Double')";
                            _hidden_fields.Add(sSortField);
                            sSortOrder = sSortField;
                        }
                        catch (Exception)
                        {
                            _data_table.Columns.Remove(sSortField);
                        }
                    }
                    else
                    {
                        if (!_hidden_fields.Contains(sSortField))
                        {
                            _hidden_fields.Add(sSortField);
                        }
                    }
                }
            }

            // Length tables get no sort here; their sort comes from the OrderBy setter, which puts
            // size first.
            _data_view = new DataView(_data_table); 
            // Set this property after constructing DataView; 
            // otherwise it would be reset.  
            if (eDataTableType != DataTableType_e.eLengthTable && !string.IsNullOrEmpty(sSortOrder))
                _data_view.Sort = sSortOrder;
            _dataViewRelation = null;
            _data_table_type = eDataTableType;
            // Any table whose name starts with "global_", in any case, is treated as global.
            _global = (sDataTableName.StartsWith("global_", StringComparison.CurrentCultureIgnoreCase));

            if (eDataTableType == DataTableType_e.eThreadTable || eDataTableType == DataTableType_e.eScrewClearanceTable)
            {
                // Seems like the "Enabled" column is also not supposed to be edited and instead should be computed programmatically
                _hidden_fields.Add("Enabled");
            }

            // Bug 65085: need to regenerate our tapped holes for edge flanges.
            _data_table.RowChanged += new DataRowChangeEventHandler(DataTable_RowChanged);
            // Deletions share the row handler; their action is not Commit, so a delete always
            // notifies.
            _data_table.RowDeleted += new DataRowChangeEventHandler(DataTable_RowChanged);
            // A single cell edit raises ColumnChanged and then RowChanged, so listeners can be
            // notified twice for one edit.
            _data_table.ColumnChanged += new DataColumnChangeEventHandler(DataTable_ColumnChanged);
        }


        /// <summary>
        /// Returns the ToolboxFile object this ConfigItemDataTable belongs to
        /// </summary>
        public ToolboxFile DataOwner
        {
            get { return _data_owner; }
        }

        /// <summary>
        /// true if this is a global data table
        /// </summary>
        public override bool IsGlobal
        {
            get { return _global; }
        }

        void DataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Commit actions come from AcceptChanges and are skipped, so saving the table does not
            // count as an edit.
            if (e.Action == DataRowAction.Commit)
                return;

            if (!_notify_changes)
                return;

            NotifyChanges();
        }

        void DataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (!_notify_changes)
                return;

            NotifyChanges();
        }

        public DataTable DataTable
        {
            get { return _data_table; }
        }

        public DataView DataView
        {
            get { return _data_view; }
        }

        /// <summary>
        /// Gets the list of hidden fields in the data table/data view
        /// </summary>
        public List<string> HiddenFields
        {
            get { return _hidden_fields; }
        }


        public string OrderBy
        {
            get { return _order_by; }
            set
            {
                if (_data_view != null)
                {
                    // Length tables sort by "size" first; if the table has no size column, the
                    // Sort setter throws and the plain order is used.
                    if (_data_table_type == DataTableType_e.eLengthTable)
                    {
                        // Sort the table by screw or rivet Size first; then arrange them by order they were hardcoded
                        try
                        {
                            // Example: the value "sort_len" becomes "size, sort_len".
                            _data_view.Sort = "size, " + value;
                        }
                        catch (Exception)
                        {
                            _data_view.Sort = value;
                        }
                    }
                    else
                        _data_view.Sort = value;
                }
                // The value is kept even when no view exists yet.
                _order_by = value;
            }
        }

        private void NotifyChanges()
        {
            if (_data_table_changed != null)
                _data_table_changed();
        }

        public void SuspendNotifications()
        {
            _notify_changes = false;
        }

        /// <summary>
        /// Suspensions are not counted: one call re-enables after any number of
        /// SuspendNotifications and always raises one change notification.
        /// </summary>
        public void RestoreNotifications()
        {
            _notify_changes = true;
            NotifyChanges();
        }

        /// <summary>
        /// Test the current data table data config item for errors
        /// </summary>
        /// <remarks>
        /// 03/14/16 AR 18.736
        /// </remarks>
        public override bool Test()
        {
            // first check to see if the table name contains only legal characters
            bool hasIllegalCharacters = false;
            bool hasUpperCaseCharacters = false;
            bool hasLowerCaseCharacters = false;
            // ErrorMessage keeps only the last failed check: an underscore outranks missing lower
            // case, which outranks missing upper case. A null name throws.
            foreach (char c in this.Name)
            {
                if (char.IsUpper(c))
                {
                    hasUpperCaseCharacters = true;
                }
                if (char.IsLower(c))
                {
                    hasLowerCaseCharacters = true;
                }

                // display names can't have underscored characters
                if (c == '_')
                {
                    hasIllegalCharacters = true;
                }
            }

            if (!hasUpperCaseCharacters)
            {
                ErrorMessage = "No upper case characters found in name";
            }

            if (!hasLowerCaseCharacters)
            {
                ErrorMessage = "No lower case characters found in name";
            }

            if (hasIllegalCharacters)
            {
                ErrorMessage = "Illegal character found in display name";
            }

                return ((!hasIllegalCharacters) && hasUpperCaseCharacters);

        }

        /// <summary>
        /// Update the row filter of the current datatable data view
        /// using the values from the supplied master table 
        /// </summary>
        public void RefreshRelationData()
        {
            // Without a relation, the current RowFilter is left unchanged.
            if (_dataViewRelation == null)
                return;

            if (_data_owner != null)
            {
                // Find the master table data, if it exists
                ToolboxFile ownerTBFile = _data_owner;

                // A missing master table also leaves the filter unchanged.
                DataTable masterTable = ownerTBFile.Solver.GetDataTable(_dataViewRelation.MasterDataTableName);
                if (masterTable == null) return;

                // get a list of data view filter categories
                string filter = "";
                // An empty filter clears RowFilter and shows every row, so a master table with no
                // enabled rows hides nothing.
                List<string> filters = new List<string>();
                
                // Load the list of filter categories
                List<string> inValidFilters = new List<string>();
                foreach (DataRow row in masterTable.Rows)
                {
                    try
                    {
                        // A row whose field is missing or whose Enabled value cannot be converted
                        // (DBNull, text) is skipped without error.
                        string codedName = row[_dataViewRelation.DataEnabledFieldName].ToString();
                        bool rowEnabled = Convert.ToBoolean(row["Enabled"]);
                        if (!rowEnabled)
                        {

                            if (!inValidFilters.Contains(codedName)) inValidFilters.Add(codedName);
                        }
                        else
                        {
                            // Each value is collected once, however many master rows carry it.
                            if (!filters.Contains(codedName)) filters.Add(codedName);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // Build the data view filter expression using the valid filters
                if (filters.Count > 0)
                {
                    foreach (string filterName in filters)
                    {
                        if (!String.IsNullOrEmpty(filter))
                            filter += " or ";
                        // Example: field "Size" with enabled values M3 and M4 gives "Size = 'M3'
                        // or Size = 'M4'".
                        filter += _dataViewRelation.DataEnabledFieldName + " = '" + filterName + "'";
                    }
                }
                // never allow the entire table to be filtered out
                RowFilter = filter;
            }
        }

        /// <summary>
        /// Get / Set the current row filter of the owned datatable
        /// </summary>
        public string RowFilter
        {
            get { return _data_view.RowFilter; }
            // The DataView applies the filter at once; an invalid expression throws here.
            set { _data_view.RowFilter = value; }
        }

        public ConfigureDataSetRelation DataViewRelation
        {
            get { return _dataViewRelation; }
            set { _dataViewRelation = value; }
        }

        public DataTableType_e DataTableType
        {
            get { return _data_table_type; }
        }

        public delegate void DataTableItemChangeHandler();
    }
}
