/*
 * Holds one UI rule for a fastener and turns it into the list of values the user can pick from. A
 * rule is built either from a row of the rules table or from a custom property item. Each kind
 * sets the display type, the value-list parser, the dependencies and the name of the data table
 * that supplies rows. Solve must run before current values or datarow fields are read. It solves
 * the display type, selects the enabled rows matching the dependencies, renders each row through
 * the value-list segments into selectable values, and picks the current one. SelectedValue,
 * MoveToNextValue and FieldValue then work from the row index and value list that Solve left
 * behind.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Data;
using System;

namespace ContentBase
{
    /// <summary>
    /// UI rules allow us to customize the user interface for each fastener, exposing an easy-to-understand 
    /// UI, hiding complexity from the user.  We do this by hiding or disabling options based on metaparamter 
    /// values, or changing lists to show only relevant parts based on other parameter values, and by providing 
    /// friendly names for parameter values, or constructing friendly values from Configuration rule, rule value,
    /// metaparameters, etc.
    /// </summary>
    public class RuleDef : INotifyPropertyChanged
    {
        /// <summary>
        /// Custom property rules use 700 plus their list index; table rules take the
        /// grid_item_number column.
        /// </summary>
        private int _rule_id;
        private string _rule_name;
        private string _column_name;
        private bool _is_controller;
        private bool _is_custom_property_rule = false;
        private bool _is_custom_property_suffix = false;
        private string _model_dimension;
        private string _data_table;
        private string _on_features;
        private string _off_features;
        private string _parameterid;
        private bool _isLengthParameter;

        /// <summary>
        /// Stays null when the value list is empty; Solve and HasDependency then skip segment
        /// evaluation.
        /// </summary>
        private DisplayValueDefinition _display_value_definition;
        /// <summary>
        /// Stays null when there are no dependencies; BuildRecordFilter then filters on the enabled
        /// flag only.
        /// </summary>
        private RuleDependencies _dependencies;
        private RuleDisplayType _rule_display_type;
        /// <summary>
        /// Undefined means not computed yet; ConfigureType works it out on first read and caches
        /// it.
        /// </summary>
        private RuleConfigureType _rule_configure_type;

        /// <summary>
        /// Rows from the last Solve that used a data table; FieldValue reads them by
        /// _datarow_index.
        /// </summary>
        private DataRow[] _datarows;
        private int _datarow_index;
        /// <summary>
        /// Upper bound of _datarows, which is -1 when the filter matched nothing.
        /// </summary>
        private int _datarow_last_index;
        private string _current_value;
        private string _filter;
        private ObservableCollection<RuleDefValue> _display_values;
        private bool _disabled;
        private Fastener _the_fastener;

        public RuleDef(ToolboxCustomPropertyListItem item, int idx, bool isSuffix, Fastener theFastener, RulesList theList)
        {
            // The suffix rule's partner is one id lower: with idx 3 this rule is 703 and the
            // partner is 702.
            _rule_id = 700 + idx;
            _is_custom_property_rule = true;
            _is_custom_property_suffix = isSuffix;
            _rule_configure_type = RuleConfigureType.None;

            if (isSuffix)
            {
                int idxCustomPropRule = _rule_id - 1;

                // With a partner id of 702, the suffix reads table "custprop_data_702".
                _data_table = "custprop_data_" + idxCustomPropRule.ToString();
                // Parses to one FieldValue segment, "CfgSuffix"; the braces are dropped.
                _display_value_definition = new DisplayValueDefinition("{[CfgSuffix]}");

                // Restricts the suffix table's rows to those whose Value field equals what the
                // "<Grid…>" segment evaluates to.
                _dependencies = new RuleDependencies("[Value=<Grid" + idxCustomPropRule.ToString() + ">]");
                _rule_display_type = new RuleDisplayType(RuleDisplayTypeEnum.Hidden);
            }
            else
            {
                _data_table = "";
                if (item.PropertyDefinition.Type == CustomPropertyType.eInput)
                {
                    _rule_display_type = new RuleDisplayType(RuleDisplayTypeEnum.Edit);
                    // With no stored values, the display definition stays null, so Solve renders
                    // an empty string.
                    if (item.PropertyDefinition.ValuesCount > 0)
                    {
                        CustomPropertyValue value = item.PropertyDefinition.GetValue(0);
                        _display_value_definition = new DisplayValueDefinition(value.Value);
                    }
                }
                else if (item.PropertyDefinition.Type == CustomPropertyType.eChoiceList)
                {
                    _rule_display_type = new RuleDisplayType(RuleDisplayTypeEnum.StringCombo);
                    _data_table = "custprop_data_" + _rule_id.ToString();
                    // Parses to a single FieldValue segment, "Value", so each row of the choice
                    // table is shown by its Value field.
                    _display_value_definition = new DisplayValueDefinition("{[Value]}");
                }
            }

            _rule_name = item.Name;
            // The column name is made valid against the whole rules list, not just this rule.
            _column_name = RuleUtils.CreateValidColumnName(item.Name, theList);
            _the_fastener = theFastener;
            _display_values = new ObservableCollection<RuleDefValue>();
            _is_controller = false;
            _disabled = false;
            _isLengthParameter = false;
        }

        /// <summary>
        /// Construct RuleDef from datarow in rules table.
        /// </summary>
        /// <param name="dr">Datarow from the rules table</param>
        public RuleDef(DataRow dr, Fastener theFastener, RulesList theList)
        {
            // Every rules-table column is read by name, so a missing column throws here.
            _rule_id = Convert.ToInt32(dr["grid_item_number"]);
            _rule_name = dr["grid_item_name"].ToString();
            _column_name = RuleUtils.CreateValidColumnName(_rule_name, theList);
            _rule_display_type = new RuleDisplayType(dr["grid_item_type"].ToString());
            _is_controller = Convert.ToBoolean(dr["controller"]);
            _model_dimension = dr["dimension"].ToString();
            _on_features = dr["onfeatures"].ToString();
            _off_features = dr["offfeatures"].ToString();

            _parameterid = dr["parameterid"].ToString();
            _isLengthParameter = false; // do default then check.

            string sDisplayValueDefinition = dr["valuelist"].ToString();

            //for display types = 1 or 4 with valuelist referencing a field named 'size'
            if (_is_controller)
            {
                // A controller whose value list references field "size" tells the fastener to use
                // that field as its size field.
                if (RuleUtils.doesFieldReferenceExist(sDisplayValueDefinition, "size"))
                {
                    theFastener.ControllerSizeField = "size";
                }
            }
            else
            {
                //for display type = 1, which are not controller but do have parameter id 24.
                //and also type 4 where we look for reference to field 'length' in valuelist.
                if (RuleUtils.doesParameterIDExist(_parameterid, "24") || (RuleUtils.doesFieldReferenceExist(sDisplayValueDefinition, "length")))
                {
                    _isLengthParameter = true;
                }
            }

            if (sDisplayValueDefinition != "")
            {
                _display_value_definition = new DisplayValueDefinition(sDisplayValueDefinition);
            }
            string sDependencies = dr["relationfield"].ToString();
            if (sDependencies != "")
            {
                _dependencies = new RuleDependencies(sDependencies);
            }
            // An empty altdatasource leaves controllers on the fastener's own table. Other rules
            // keep an empty name, so Solve renders them without rows.
            _data_table = dr["altdatasource"].ToString();
            if (string.IsNullOrEmpty(_data_table))
            {
                if (_is_controller)
                {
                    _data_table = theFastener.DataTable;
                }
            }
            else
            {
                // Drops the first character and prepends the standard prefix. For example, "_bolt"
                // with prefix "std" gives "stdbolt".
                _data_table = theFastener.StdPrefix + _data_table.Substring(1); //remove "_" and add "standard name+_
            }

            //only create a config_type if this row has a datasource/datatable, else it is none and we do not create it.  determined on second visit of init.cs.
            _rule_configure_type = RuleConfigureType.Undefined;  

            _display_values = new ObservableCollection<RuleDefValue>();
            _disabled = false;
            _is_custom_property_rule = false;
            _is_custom_property_suffix = false;
            _the_fastener = theFastener;
        }

        public bool IsValid(ref string errorMessage)
        {
            // Checks run in order: display type, value list, then dependencies. Only the first
            // failure is reported.
            if (_rule_display_type.GetDisplayType(_the_fastener) == RuleDisplayTypeEnum.Error)
            {
                errorMessage = "Invalid display type for rule id " + _rule_id.ToString();
                return false;
            }
            if (_display_value_definition != null)
            {
                // Reflects parse-time bracket mismatches recorded by DisplayValueDefinition.
                if (!_display_value_definition.IsValid)
                {
                    errorMessage = "Invalid value list for rule id " + _rule_id.ToString();
                    return false;
                }
            }
            if (_dependencies != null)
            {
                if (!_dependencies.IsValid())
                {
                    errorMessage = "Invalid dependencies for rule id " + _rule_id.ToString();
                    return false;
                }
            }
            return true;
        }

        public override string ToString()
        {
            string sReturn = "RuleID " + _rule_id;
            if (!string.IsNullOrEmpty(Name))
            {
                sReturn += " " + Name;
            }
            return sReturn;
        }

        /// <summary>
        /// Same as the three-argument form with no input value, so the current value falls back to
        /// the first display value.
        /// </summary>
        public bool Solve(ref string sErrorMessage, bool bErrorOnEmptyValues)
        {
            return Solve(ref sErrorMessage, bErrorOnEmptyValues, string.Empty);
        }

        /// <summary>
        /// Evaluates dependencies, display display_value_definition and selected value.  Hides or disables rules
        /// that are no longer valid.
        /// </summary>
        /// <param name="sErrorMessage">Out, Error Message</param>
        /// <param name="bErrorOnEmptyValues">Error On Empty Values</param>
        /// <returns>True on success, false on failure</returns>
        /// <remarks>Value gets overwritten by config and get_.  This way we can set a
        /// value and then load it in there.</remarks>
        public bool Solve(ref string sErrorMessage, bool bErrorOnEmptyValues, string sInputValue)
        {
            try
            {
                // Set by each segment evaluation; true means the text gathered so far is emitted
                // as its own value before this segment's text starts the next one.
                bool bIsSegment = false;
                // A seed for duplicate suppression, so the first row's display is added unless it
                // equals this seed.
                string sLastDisplay = "jibberish";
                _display_values.Clear();
                _current_value = "";
                _datarow_index = 0;

                // Must run first: the loop below reads SolvedDisplayType, which for a conditional
                // type is only known after this call.
                if (!_rule_display_type.Solve(_the_fastener))
                {
                    sErrorMessage = "Failed to solve display type for rule id " + _rule_id;
                    return false;
                }

                if (DataTableName != "")
                {
                    DataTable dt = _the_fastener.GetDataTable(DataTableName, true);

                    if (!BuildRecordFilter())
                    {
                        return false;
                    }

                    // Uses the filter built by BuildRecordFilter, which always includes
                    // [enabled]=true.
                    _datarows = dt.Select(_filter);
                    _datarow_last_index = _datarows.GetUpperBound(0);
                    // No matching rows leaves the value list empty. This is an error only when the
                    // caller asks for one, and the message names the rule, or its id if it has no
                    // name.
                    if (_datarow_last_index == -1)
                    {
                        if (bErrorOnEmptyValues)
                        {
                            if (string.IsNullOrEmpty(Name))
                                sErrorMessage = string.Format(_the_fastener.ResourceString(ResourceStrings.errNoValuesFoundForRule), _rule_id);
                            else
                                sErrorMessage = string.Format(_the_fastener.ResourceString(ResourceStrings.errNoValuesFoundForRule), Name);
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }

                    // True only until the first value is added, so that value is created already
                    // selected.
                    bool bFirstSegment = true;
                    _datarow_index = 0;
                    while (_datarow_index <= _datarow_last_index)
                    {
                        string sDisplay = "";
                        if (_display_value_definition != null)
                        foreach (DisplayValueSegment segment in _display_value_definition)
                        {

                            string sItemValue = segment.GetItemValue(_the_fastener, _rule_id, ref bIsSegment);

                            if (bIsSegment)
                            {
                                // Text gathered before a splitting segment becomes its own value,
                                // tagged with the current row.
                                _display_values.Add(new RuleDefValue(sDisplay, bFirstSegment, _datarow_index));

                                bFirstSegment = false;
                                sDisplay = "";

                            }

                            sDisplay += sItemValue;

                        }

                        // Consecutive rows that render the same text collapse. Rows rendering
                        // "M5", "M5", "M6" give "M5" from row 0 and "M6" from row 2.
                        if (string.Compare(sLastDisplay, sDisplay) != 0)
                        {
                            _display_values.Add(new RuleDefValue(sDisplay, bFirstSegment, _datarow_index));
                        }

                        // Cleared after the first row even when that row added nothing, so only
                        // the first row can produce the preselected value.
                        bFirstSegment = false;
                        sLastDisplay = sDisplay;

                        // Edit and Hidden rules render only the first row.
                        if (_rule_display_type.SolvedDisplayType == RuleDisplayTypeEnum.Edit ||
                            _rule_display_type.SolvedDisplayType == RuleDisplayTypeEnum.Hidden)
                        {
                            break;  // no reason for looping if there is !HasMulitiple.
                        }

                        _datarow_index++;
                    }
                }
                else
                {
                    // Without a data table, the value list is rendered once, and every value is
                    // tagged with row 0.
                    string sDisplay = "";
                    bool bFirstSegment = true;
                    if (_display_value_definition != null)
                    {
                        foreach (DisplayValueSegment segment in _display_value_definition)
                        {

                            string sItemValue = segment.GetItemValue(_the_fastener, 1, ref bIsSegment);

                            // Unlike the table branch, an empty leading piece is not added before
                            // a split.
                            if (bIsSegment && !string.IsNullOrEmpty(sDisplay))
                            {
                                _display_values.Add(new RuleDefValue(sDisplay, bFirstSegment, 0));

                                bFirstSegment = false;
                                sDisplay = "";
                            }
                            sDisplay += sItemValue;
                        }
                    }

                    // Always adds the final text, so this branch yields at least one value,
                    // possibly an empty string.
                    _display_values.Add(new RuleDefValue(sDisplay, bFirstSegment, 0));
                    bFirstSegment = false;
                }

                //during st_ load, the value is passed in to _current_value from the loaded .ini.
                //this undoes that.  So if it is set, use it.
                _datarow_index = 0;

                if (sInputValue != string.Empty)
                {
                    // Edit rules accept the input text as is, without matching it against the
                    // list.
                    if(_rule_display_type.SolvedDisplayType == RuleDisplayTypeEnum.Edit)
                    {
                        _current_value = sInputValue;
                        _datarow_index = 0;
                    }
                    else
                    {
                        foreach (RuleDefValue d in _display_values)
                        {
                            // Matches ignore case under the current culture. If nothing matches,
                            // every value is deselected and the current value stays the empty
                            // string set at the start.
                            if (sInputValue.Equals(d.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            {
                                d.IsSelected = true;
                                _current_value = d.ToString();
                                _datarow_index = d.Datarow;
                            }
                            else
                            {
                                d.IsSelected = false;
                            }
                        }
                    }
                }
                else
                {
                    // With no input, the first value, which was created selected, becomes the
                    // current value.
                    _current_value = _display_values[_datarow_index].ToString();
                }
            }
            catch (Exception ex)
            {
                // Any exception from table lookup, filtering or segment evaluation becomes a
                // failure with the exception message.
                sErrorMessage = "Exception caught in Solve(), rule id " + _rule_id + ": " + ex.Message;
                return false;
            }

            // Reached only on success; the early returns above raise no change notifications.
            OnPropertyChanged("DisplayValues");
            OnPropertyChanged("CurrentValue");
            OnPropertyChanged("SelectedValue");
            return true;
        }

        private bool BuildRecordFilter()
        {
            // Every path returns true, so the caller's failure branch is not taken from here.
            _filter = "[enabled]=true";
            if (_dependencies == null)
            {
                return true;
            }
            string sDependencyFilter = _dependencies.GetFilter(_the_fastener);
            if (sDependencyFilter != "")
            {
                // For example, a dependency filter "[Size]='M5'" gives "[enabled]=true AND
                // [Size]='M5'".
                _filter += " AND " + sDependencyFilter;
            }
            return true;
        }

        public string SaveValue
        {
            get
            {
                // Rule 12 with current value "M5" saves as "12=M5". Custom property rules save by
                // name instead, and suffixes add "_suffix" after the name.
                if (IsCustomPropertySuffix)
                    return string.Format("{0}_suffix={1}", Name, CurrentValue);
                else if (IsCustomPropertyRule)
                    return string.Format("{0}={1}", Name, CurrentValue);
                else
                    return string.Format("{0}={1}", RuleId, CurrentValue);
            }
        }

        public string CurrentValue
        {
            get
            {
                return _current_value;
            }
            set
            {
                _current_value = value;
            }
        }

        /// <summary>
        /// Selected value is the value currently selected for this rule.
        /// </summary>
        public RuleDefValue SelectedValue
        {
            get
            {
                // Returns the first selected value in list order, or null if none is selected.
                RuleDefValue selected = null;
                foreach (RuleDefValue displayValue in _display_values)
                {
                    if (displayValue.IsSelected)
                    {
                        selected = displayValue;
                        break;
                    }
                }
                return selected;
            }
            set
            {
                // A null assignment is ignored and leaves the selection unchanged.
                if (value != null)
                {
                    int idx = 0;
                    foreach (RuleDefValue d in _display_values)
                    {
                        // Compares references, so only a value object from this list can be
                        // selected. Any other object deselects everything and leaves the current
                        // value and row unchanged.
                        if (d == value)
                        {
                            d.IsSelected = true;
                            _datarow_index = value.Datarow;
                            _current_value = d.ToString();
                        }
                        else
                        {
                            if (d.IsSelected)
                            {
                                d.IsSelected = false;
                            }
                            idx++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A list of exactly one value counts as single-valued.
        /// </summary>
        public bool HasMultipleValues()
        {
            return _display_values.Count > 1;
        }

        ///<summary>Increment the datarow index, to the next datarow record.</summary>
        ///<returns>true if we have another value to display, or false if there are no more available.</returns>
        public bool MoveToNextValue()
        {
            // locate the current display value, the one built from the current datarow.
            int idx = 0;
            // The current value is the one matching both the current row and the current text. If
            // none matches, idx reaches Count and the method returns false.
            while (idx < _display_values.Count &&
                   (_display_values[idx].Datarow != _datarow_index || _display_values[idx].ToString() != _current_value))
            {
                idx++;
            }

            // increment display index and get out if this is the last one.
            if (++idx >= _display_values.Count)
            {
                return false;
            }

            // continue in case there are more than one display_value in this datarow.            
            while (true)
            {
                if (idx >= _display_values.Count)
                {
                    return false;
                }
                // Skips following values with the same text as the current one, so moving always
                // changes the displayed text.
                if (_display_values[idx].ToString() != _current_value)
                {
                    break;
                }
                idx++;
            }

            // For values M5 from row 0, M6 from row 2 and M8 from row 3, with current M6 on row 2,
            // this moves to M8 and row 3. No change notification is raised.
            _current_value = _display_values[idx].ToString();
            _datarow_index = _display_values[idx].Datarow;
            return true;
        }

        /// <summary>
        /// Gets the value from the datarow at the given index, for the given field.
        /// </summary>
        /// <param name="sFieldName">Name of field in datarow</param>
        /// <returns>Field value from the current datarow</returns>
        public string FieldValue(string sFieldName)
        {
            // Depends on _datarows having been filled by a Solve that used a data table. A DBNull
            // field reads as an empty string.
            return this._datarows[this._datarow_index][sFieldName].ToString();
        }

        internal bool HasDependency(int ruleId)
        {
            // First checks whether any dependency refers to the rule, either by its value or by
            // one of its fields.
            if (_dependencies != null)
            {
                foreach (RuleDependency d in _dependencies)
                {
                    if (d.HasDependency(ruleId))
                    {
                        return true;
                    }
                }
            }
            if (_display_value_definition != null)
            {
                foreach (DisplayValueSegment s in _display_value_definition)
                {
                    // Then checks the value list's rule-value segments; field-value segments do
                    // not count.
                    if (s.ItemType == ValueSegmentType.RuleValue && s.RuleID == ruleId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region Properties

        public bool Controller
        {
            get { return _is_controller; }
        }

        public bool LengthParameter
        {
            get { return _isLengthParameter; }
        }

        /// <summary>
        /// True if rule causes user interface to be generated
        /// </summary>
        public bool HasUI
        {
            get
            {
                // A conditional rule counts as having UI whatever type it solves to.
                if (_rule_display_type.IsConditional)
                {
                    return true;
                }
                if (_rule_display_type.GetDisplayType(_the_fastener) == RuleDisplayTypeEnum.Disabled
                    || _rule_display_type.GetDisplayType(_the_fastener) == RuleDisplayTypeEnum.NumericCombo
                    || _rule_display_type.GetDisplayType(_the_fastener) == RuleDisplayTypeEnum.Edit
                    || _rule_display_type.GetDisplayType(_the_fastener) == RuleDisplayTypeEnum.StringCombo)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the solved display type
        /// </summary>
        public RuleDisplayTypeEnum DisplayType
        {
            get
            {
                return _rule_display_type.GetDisplayType(_the_fastener);
            }
        }

        /// <summary>
        /// Gets the configure type.
        /// </summary>
        public RuleConfigureType ConfigureType
        {
            get
            {
                // Computed once; later reads return the cached result, even if the display type
                // solves differently afterwards.
                if (_rule_configure_type == RuleConfigureType.Undefined)
                {
                    if (_data_table != string.Empty)
                    {
                        // Rules with a data table get a configure type from their name and display
                        // type; rules without one get None.
                        _rule_configure_type = GetConfigureType(_rule_name, _rule_display_type.GetDisplayType(_the_fastener), _the_fastener);
                    }
                    else
                    {
                        _rule_configure_type = RuleConfigureType.None;
                    }
                }
                return _rule_configure_type;
            }
        }

        public bool Disabled
        {
            get
            {
                return _disabled;
            }
            set
            {
                _disabled = value;
            }
        }

        /// <summary>
        /// Gets the table from which values are retrieved
        /// </summary>
        public string DataTableName
        {
            get { return _data_table; }
        }

        /// <summary>
        /// Gets the rule name
        /// </summary>
        public string Name
        {
            get { return _rule_name; }
        }

        /// <summary>
        /// Gets the valid column name
        /// </summary>
        public string ColumnName
        {
            get { return _column_name; }
        }

        /// <summary>
        /// Gets the rule id
        /// </summary>
        public int RuleId
        {
            get { return _rule_id; }
        }

        public bool IsCustomPropertyRule
        {
            get { return _is_custom_property_rule; }
        }

        public bool IsCustomPropertySuffix
        {
            get { return _is_custom_property_suffix; }
        }

        /// <summary>
        /// Gets the display value definition.  Used for validity checking.
        /// </summary>
        public DisplayValueDefinition DisplayValueDefinitions
        {
            get { return _display_value_definition; }
        }

        /// <summary>
        /// Gets the rule dependencies.  Used for validity checking
        /// </summary>
        public RuleDependencies Dependencies
        {
            get { return _dependencies; }
        }

        public string FeatureName
        {
            get { return _model_dimension; }
        }

        public string[] OnFeatures
        {
            get { return this.ParseFeatures(_on_features); }
        }

        public string[] OffFeatures
        {
            get { return this.ParseFeatures(_off_features); }
        }

        private string[] ParseFeatures(string sValue)
        {
            // An empty feature list returns null rather than an empty array.
            if (sValue.Length == 0)
            {
                return null;
            }
            if (sValue[0] == '[')
            {
                // "[feat]" is read as a field name, and the value comes from the current row, so
                // Solve must have run. A field holding "A,B" yields {"A","B"}.
                sValue = sValue.Substring(1, sValue.Length - 2);
                sValue = FieldValue(sValue);
            }
            if (sValue.Length == 0)
            {
                return null;
            }
            // Splits on commas without trimming, so spaces around names are kept.
            return sValue.Split(new char[] { ',' });
        }

        /// <summary>
        /// Gets the feature type
        /// </summary>
        public ModelFeatureType FeatureType
        {
            get
            {
                if (string.IsNullOrEmpty(_model_dimension))
                {
                    return ModelFeatureType.eNone;
                }
                // Only "SUPPRESSION", compared without regard to case, gives suppression; any
                // other non-empty dimension name counts as a dimension.
                if (_model_dimension.Equals("SUPPRESSION", StringComparison.CurrentCultureIgnoreCase))
                {
                    return ModelFeatureType.eSuppression;
                }
                else
                {
                    return ModelFeatureType.eDimension;
                }
            }
        }
        #endregion

        #region Private rule definition evaluation methods

        /// <summary>
        /// Gets the configure type.  Used to determine the type of configure control.  Each type will have
        /// different behaviors in the ST configure control.
        /// </summary>
        /// <param name="sRuleName">Rule name, so we can use hard coded values.  EEK!</param>
        /// <param name="eRuleDisplayType">Rule display type</param>
        /// <param name="theFastener">The fastener</param>
        /// <returns></returns>
        private RuleConfigureType GetConfigureType(string sRuleName, RuleDisplayTypeEnum eRuleDisplayType, Fastener theFastener)
        {
            // Only combo display types get an icon list or data grid; every other display type
            // gets None.
            if (eRuleDisplayType == RuleDisplayTypeEnum.NumericCombo || eRuleDisplayType == RuleDisplayTypeEnum.StringCombo)
            {
                // Names are compared in upper case, so a match does not depend on case.
                switch (sRuleName.ToUpper())
                {
                    case "BODY FINISH":
                    case "CAGE":
                    case "CROSS RECESS TYPE":
                    case "DISPLAY":
                    case "DRIVE TYPE":
                    case "END":
                    case "END TYPE":
                    case "FINISH":
                        // These names normally give an icon list, but two specific standard names
                        // switch them to a data grid.
                        if (theFastener.Standard.Name == "PEM® Inch" || theFastener.Standard.Name == "PEM® Metric")
                        {
                            return RuleConfigureType.DataGrid;
                        }
                        return RuleConfigureType.IconList;
                    case "FORM":
                    case "HEAD OPTIONS":
                    case "HEAD TYPE":
                    case "HOLE TYPE":
                    case "HUB STYLE":
                    case "KEY END TYPE":
                    case "KEYWAY":
                    case "KNURL DISPLAY":
                    case "LONG TAB BEND":
                    case "MODEL NUMBER":
                    case "PULLEY STYLE":
                    case "SCREW END TYPE":
                    case "SLOT NUMBER":
                    case "SPROCKET TYPE":
                    case "STYLE":
                    case "THREAD DISPLAY":
                    case "TIP TYPE":
                    case "TOOTH TIP FORM":
                    case "TYPE DISPLAY":
                        return RuleConfigureType.IconList;
                    case "TYPE":
                        // For "TYPE", the category, the standard name and, for one standard, the
                        // exact fastener name decide between a data grid and an icon list.
                        if (theFastener.Category.Name == "Pins" || theFastener.Standard.Name.Contains("PEM®"))
                        {
                            return RuleConfigureType.DataGrid;
                        }
                        if (theFastener.Standard.Name == "KS")
                        {
                            if (theFastener.Name == "Angular Contact Ball Bearing 70 KS B 2024"
                                || theFastener.Name == "Angular Contact Ball Bearing 72 KS B 2024"
                                || theFastener.Name == "Angular Contact Ball Bearing 73 KS B 2024"
                                || theFastener.Name == "Angular Contact Ball Bearing 74 KS B 2024"
                                || theFastener.Name == "Cylindrical Roller Bearing - NU2 Series KS B 2026"
                                || theFastener.Name == "Cylindrical Roller Bearing - NU23 Series KS B 2026"
                                || theFastener.Name == "Cylindrical Roller Bearing - NU3 Series KS B 2026"
                                || theFastener.Name == "Cylindrical Roller Bearing - NU4 Series KS B 2026")
                            {
                                return RuleConfigureType.DataGrid;
                            }
                        }
                        return RuleConfigureType.IconList;
                    default:
                        // Names not listed default to a data grid.
                        return RuleConfigureType.DataGrid;
                }
            }
            return RuleConfigureType.None;
        }
        #endregion Private rule definition solving methods

        public Fastener TheFastener { get { return _the_fastener; } }
        public ObservableCollection<RuleDefValue> DisplayValues { get { return _display_values; } }

        #region INotifyPropertyChanged Implementation
        protected virtual void OnPropertyChanged(string info)
        {
            // Copies nothing; it checks for subscribers and raises the event for the given
            // property name.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
