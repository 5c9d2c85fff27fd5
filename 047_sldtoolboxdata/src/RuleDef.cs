using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
 




namespace sldtoolboxdata
{
    public class RuleDef : RuleDefBase
	{


        //================================ Private Vars ======================================
		private string _rule_name;
		private bool _is_controller;
        private bool _is_custom_property_rule;
        private bool _is_custom_property_suffix;
        private bool _is_custom_property_new_cfg_per_value;
		
		private string _model_dimension;
		private string _data_table;
		private string _on_features;
		private string _off_features;
		private string _order_by;

        private ParameterID _parameterid;

        private bool _isLengthParameter;

        private bool _no_unit_convert;

        private DisplayValueDefinition _display_value_definition;

		private RuleDependencies _dependencies;

        private RuleDisplayType _rule_display_type;

        private RuleConfigureType _rule_configure_type;

        private DataTableType_e _data_table_type;


        private DataRow[] _datarows;
		private int _datarow_index;
		private int _datarow_last_index;

		private List<DisplayValueItem> _display_values;
		private string _current_value;
		private string _filter;
        private bool _disabled;
        //we store a reference to this global so rules can get at the
        // model objects for things like equations and feature lengths
        private ToolboxSolver _solver;
        //============================== THIS IS THE CTOR =======================================
		public RuleDef(DataRow dr, RulesList theList,ToolboxSolver theSolver)
		{
			// Builds one rule from a row of the rules table. The columns read here must all exist,
			// and a DBNull in controller or NoUnitConversion throws.
			RuleId = Convert.ToInt32(dr["Grid_Item_Number"]);
			_rule_name = dr["Grid_Item_Name"].ToString();
			ColumnName = RuleUtils.CreateValidColumnName(_rule_name, theList);
		    string sTemp;
			//this has to be done by itself so we can find order the columns
			string sDisplayType = dr["Grid_Item_Type"].ToString();
			// Rule 1001 is always forced to the disabled display type, whatever the table says.
			if (RuleId == 1001)
			{
				sDisplayType = "disabled"; //always make this column disable
			}
			_rule_display_type = new RuleDisplayType(sDisplayType);
			
			_is_controller =  Convert.ToBoolean(dr["controller"]);




			_model_dimension = dr["dimension"].ToString();
			_on_features = dr["onfeatures"].ToString();
			_off_features = dr["offfeatures"].ToString();
			_order_by = dr["orderby"].ToString().ToLowerInvariant();
            // this section of code is intended to make sure that CDbl works correctly
            // it is needed to get values ordered by the value in feet and inches
            if (_order_by.Contains("cdbl(") || _order_by.Contains("cint("))
            {
                // The cdbl( and cint( wrappers are stripped so only field names are left.
                // DataRowSorter already does numeric comparison itself; for example "cdbl(len)"
                // becomes "len".
                _order_by = _order_by.Replace("cdbl(", "");
                _order_by = _order_by.Replace("cint(", "");
                _order_by = _order_by.Replace(")", "");
            }

            try
            {

                string parameterid;
		        parameterid = dr["ParameterID"].ToString();
				if (string.IsNullOrEmpty(parameterid))
				{
					if (_is_controller)
					{

						// A controller with no ParameterID defaults to code 501.
						parameterid = "501";  //parameter for the main file name
					}
				}

                // If this throws, _parameterid stays null, and the non-controller branch below
                // then throws on IsParameter.
                _parameterid = new ParameterID(parameterid);
            }
            catch (Exception)
            {

            }
            _no_unit_convert = Convert.ToBoolean(dr["NoUnitConversion"]);


		    _isLengthParameter = false;
			sTemp = dr["valuelist"].ToString();
			if (sTemp != "") 
			{
				_display_value_definition = new DisplayValueDefinition(sTemp);
			}

			sTemp = dr["relationfield"].ToString();
			if (sTemp != "")
			{
			   _dependencies = new RuleDependencies(sTemp);
			}

            _data_table = dr["altdatasource"].ToString();
            // A controller always uses the master table type. Length detection only applies to
            // non-controllers.
            if (Controller)
            {
                _data_table_type = DataTableType_e.eMasterTable;
            }
            else
            {
                //we should set length parameter regardless of alt data source
                if (_parameterid.IsParameter(ParameterType.eBoltLength) ||
                    _parameterid.IsParameter(ParameterType.ePinLength))
                {
                    _isLengthParameter = true;
                }
                if (string.Compare(_rule_name, "length", true) == 0)
                {
                    _isLengthParameter = true;
                }
            }
			_rule_configure_type = RuleConfigureType.None;
			// A configure type is only worked out for rules that have a data source.
			if (_data_table != string.Empty) 
            {
                _rule_configure_type = RuleUtils.GetConfigureType(_rule_name, _rule_display_type.DisplayType);
			}

			_display_values = new List<DisplayValueItem>();
            _disabled = false;
            _is_custom_property_rule = false;
            _is_custom_property_suffix = false;
            _is_custom_property_new_cfg_per_value = false;
            _solver = theSolver;
		}
        /// <summary>
        /// Rule 999 and length parameters must always have a value.
        /// </summary>
        public override bool CanHaveEmptyValue()
        {
            if (RuleId == 999)
            {
                return false;
            }
            if (_isLengthParameter)
            {
                return false;
            }
            return true;
        }
        public override bool IsValid(ref string errorMessage)
		{
			if (_rule_display_type.DisplayType == RuleDisplayTypeEnum.Error)
			{
				errorMessage = "Invalid display type for rule id " + RuleId;
				return false;
			}
			if (_display_value_definition != null && !_display_value_definition.IsValid)
			{
				errorMessage = "Invalid value list for rule id " + RuleId;
				return false;
			}
			if (_dependencies != null && !_dependencies.IsValid())
			{
				errorMessage = "Invalid dependencies for rule id " + RuleId;
				return false;
			}
			return true;
		}

		public override string ToString()
		{
			string s = "RuleID " + RuleId;
			if (!string.IsNullOrEmpty(Name))
			{
				s += " " + Name;
			}
			return s;
		}

	




	    private void iAddDisplayValue(string sValue, int dataRow)
		{
            _display_values.Add(new DisplayValueItem(sValue, dataRow));
		}
        public override ErrorEnums Solve(ref string sErrorMessage,SolveValueMethod eSolveMethod, string sSolveMethodValue , bool bErrorOnEmptyValues)
        {
            try
            {
                bool bAtLeastOneTypedField = false;
                //save the old value so we can restore it if it still exists
                //if we did not go to the database then we don't need to update
                // the display values
                string sOldValue = _current_value;
                // Values are rebuilt on every solve. The previous value is kept in sOldValue so
                // that iSetCurrentValue can restore it if it still exists.
                _display_values.Clear();
                _current_value = "";
                _datarow_index = 0;
                //we need to see if this is a an edit box where the user has typed all the values
                //if so, then we don't want to change the value of the field when we solve again.
                //we will treat an edit box as a box with literal text only we don't reload the dropdown values
                bool bIsEditBox = true;
                
                if (!_rule_display_type.Solve(_solver))
                {
                    sErrorMessage = "Failed to solve display type for rule id " + RuleId;
                    return ErrorEnums.eFailedToSolveRule;;
                }

                if (this.DataTableName != "")
                {

                    DataTable dataTable;
                    string fieldValue;
                    string displayValue;
					dataTable = _solver.GetDataTable(this.DataTableName);
                    if (dataTable == null)
                    {
                        sErrorMessage = "Failed to find data table '" + DataTableName + "'";
                        return ErrorEnums.eImproperRulesDataFormat;
                    }
					if (!BuildRecordFilter())
					{
						return ErrorEnums.eFailedToSolveRule;
					}
					// The filter comes from the dependency rules, and an empty filter selects all
					// rows.
					_datarows = dataTable.Select(_filter);
					//if we need to order the values
                    if (!string.IsNullOrEmpty(_order_by))
                    {

						using (new ForceEnglishCulture())
						{
							// Sorting under English culture keeps the '.' decimal parsing in
							// DataRowSorter consistent.
							Array.Sort(_datarows, new DataRowSorter(_order_by));
						}
                    }
					// GetUpperBound gives the last index, not the count. So -1 means no rows, and
					// the loop below uses <=.
					_datarow_last_index = _datarows.GetUpperBound(0);
                    if (_datarow_last_index == -1)
                    {
                        if (bErrorOnEmptyValues)
                        {
                            sErrorMessage = "No values found for rule " + RuleId ;
                            //this error state is now valid when we are going to save
                            // because we only want to show rules that will contribute to the 
                            // save string.  So now this just clears the list and sets
                            // the value to an empty string.
                            return ErrorEnums.eNoValuesForRule;
                        }
                        else
                        {
                            _current_value = string.Empty;
                            return ErrorEnums.eOk;
                        }
                    }
					_datarow_index = 0;

					//checks if there are any duplicate rows in the dataset, 
					//if there are then the user will only be offered one of each instance of it
					while (_datarow_index <= _datarow_last_index)
					{
						displayValue = "";
						// A rule with a data table but no value list has no definition, so its
						// rows give an empty value.
						if (_display_value_definition != null)
						foreach (DisplayValueSegment dvd in _display_value_definition)
						{
							fieldValue = dvd.GetItemValue(_solver,RuleId,ref bAtLeastOneTypedField);
							if (bAtLeastOneTypedField)
							{
								//then we just add it
								iAddDisplayValue(displayValue, _datarow_index);
								displayValue = "";
							}
                            
                            
							bIsEditBox = false;
							displayValue = displayValue + fieldValue;

						}
						// Display values are de-duplicated, and the first row index producing a
						// value is kept. A later identical row is not listed.
						if (!_display_values.Exists(dvi => dvi.DisplayValue == displayValue))
						{
							iAddDisplayValue(displayValue,_datarow_index);
						}
						//if this is an edit box, then we don't need the rest of the data
						//we need to set the return value equal to the value we have
						if (_rule_display_type.SolvedDisplayType == RuleDisplayTypeEnum.Edit ||
							_rule_display_type.SolvedDisplayType == RuleDisplayTypeEnum.Hidden)
						{
							// Edit and hidden rules only need the first row's value.
							break;
						}

						//move to the next row of the data
						_datarow_index = _datarow_index + 1;
					}

                }
                else
                {
                    //the datatable index less than 0 for display values with no data table
                    string sTempDisplayValue = "";
                    if (_display_value_definition != null)
                    {
                        foreach (DisplayValueSegment dvd in _display_value_definition)
                        {
                            string value = dvd.GetItemValue(_solver, 1, ref bAtLeastOneTypedField);
                            if (bAtLeastOneTypedField && !string.IsNullOrEmpty(sTempDisplayValue))
                            {
                                //then we just add it
                                iAddDisplayValue(sTempDisplayValue, -1);
                                sTempDisplayValue = "";
                            }
                            if (dvd.IsCalculatedValue)
                            {
                                bIsEditBox = false;
                            }
                            sTempDisplayValue = sTempDisplayValue + value;
                        }
                    }
                    //if the rule does not have a display value defenition then just add what
                    // is in the display value.  that should have been set before calling solve().
                    iAddDisplayValue(sTempDisplayValue, -1);
                }
               
				// This reads _display_values[0], which throws when the list is empty. That cannot
				// happen after the data-table path adds at least one row.
				iSetCurrentValue(eSolveMethod,sOldValue,bIsEditBox,sSolveMethodValue);
            }
            catch (Exception ex)
            {
                sErrorMessage = "Exception caught in Solve(), rule id " + RuleId + ": " + ex.Message;
                return ErrorEnums.eExceptionCaught;
            }
            return ErrorEnums.eOk;
		}

		/// <summary>
		/// bUseOldValue is the edit-box flag from Solve: true when every segment was literal text.
		/// sDefaultValue is used only for eUseDefaultValue.
		/// </summary>
		private void iSetCurrentValue(SolveValueMethod eSolveMethod,string sOldValue, bool bUseOldValue, string sDefaultValue )
		{
			//set the current index;
			_datarow_index = 0;
            string currentValue = string.Empty;
			if (eSolveMethod == SolveValueMethod.eUseDefaultValue)
            {
                currentValue = sDefaultValue;
            }
            else if (eSolveMethod == SolveValueMethod.eUseOldValue)
            {
                currentValue = sOldValue;
            }
            else if (eSolveMethod == SolveValueMethod.eUseNone)
            {
                // eUseNone always takes the first value and ignores any previous selection.
                _current_value = _display_values[_datarow_index].DisplayValue;
                return;
            }
            bool bIsOk = false;
			//try to set it to the value that was set when we are editing
			//and the value still exists
            if (!string.IsNullOrEmpty(currentValue))
            {
                for (int index = 0; index < _display_values.Count; index++)
                {
                    DisplayValueItem dvi = _display_values[index];
                    if (dvi.DisplayValue == currentValue)
                    {
                        // This index is a position in _display_values, not a data row index.
                        _datarow_index = index;
                        bIsOk = true;
                        break;
                    }
                }
            }
            //if we did not find the value, then we need to use the value that
            //was set when we opened the window if it is there
			if (!bIsOk && DisplayType == RuleDisplayTypeEnum.Edit)
			{
				if (eSolveMethod == SolveValueMethod.eUseOldValue)
				{
					if (bUseOldValue) //the edit box is filled or an error happened
					{
						// For an edit box whose old value is not in the list, the first entry is
						// overwritten so the typed text survives a re-solve.
						_current_value = _display_values[_datarow_index].DisplayValue = sOldValue;
					}
					else //use what is in the box
					{
						_current_value = _display_values[_datarow_index].DisplayValue;
					}
				}
				else if (sDefaultValue != null && eSolveMethod != SolveValueMethod.eUseNone)
				{
                    _current_value = _display_values[_datarow_index].DisplayValue = sDefaultValue;
				}
                else //just use what is there off the bat
                {
                    _current_value = _display_values[_datarow_index].DisplayValue;

                }
			}
			else
			{
				// The fallback is the first value when the wanted value was not found.
				_current_value = _display_values[_datarow_index].DisplayValue;
			}
		}
	
		
        private bool BuildRecordFilter()
		{
			_filter = "";
			if (_dependencies == null)
			{
				return true;
			}

			_filter = _dependencies.GetFilter(_solver);
		    return true;
		}



        public override string SaveValue
		{
			get
			{
				
				return string.Format("{0}={1}", RuleId, CurrentValue);
			}
		}
		public override string CurrentValue
		{
			get
			{
				return _current_value;
			}
			set
			{
				_current_value = value;


				if (HasMultipleValues)
				{
					for (int i = 0; i < _display_values.Count; i++)
					{
						if (value == _display_values[i].DisplayValue)
						{
							// The setter stores a list position, as iSetCurrentValue does.
							_datarow_index = i;
							break;
						}
					}
				}
				else if (_display_values.Count == 1 && this.DisplayType == RuleDisplayTypeEnum.Edit)
				{
					_display_values[0].DisplayValue = _current_value;
				}


			}
		}

        public override bool HasMultipleValues
        {
            get
            {
                return _display_values.Count > 1;
            }
        }
		/// <summary>
		/// Steps back from the current index to the first entry whose text differs from the current
		/// value. It returns false at index 0.
		/// </summary>
		public override bool MoveToPreviousValue()
		{
			if (_datarow_index <= 0)
			{
				return false;
			}
			bool bFound = false;
			while (!bFound)
			{
				// The first check is made at the current index, before stepping back.
				if (_display_values[_datarow_index].DisplayValue != _current_value)
				{
					_current_value = _display_values[_datarow_index].DisplayValue;
					bFound = true;
					break;
				}

				if (_datarow_index <= 0)
				{
					break;
				}
				_datarow_index = _datarow_index - 1;
			}
			if (bFound)
			{
				return true;
			}
			return false;

			
		}
		public override bool MoveToNextValue()
		{
			// Mirror of MoveToPreviousValue, stepping forward to the last entry.
			int max_value = _display_values.Count - 1;
			if (_datarow_index >= max_value)
			{
				return false;
			}
			bool bFound = false;
			while (!bFound)
			{
				if (_display_values[_datarow_index].DisplayValue != _current_value)
				{
					_current_value = _display_values[_datarow_index].DisplayValue;
					bFound = true;
					break;
				}
				if (_datarow_index >= max_value)
				{
					break;
				}
				_datarow_index = _datarow_index + 1;
			}
			if (bFound)
			{
				return true;
			}
			return false;
		}

		public bool AtFirstValue
		{
			get
			{
				return _datarow_index == 0;
			}
		}
		public bool AtLastValue
		{
			get
			{
				return (_datarow_index == _display_values.Count - 1);
			}
		}
		/// <summary>
		/// Reads a column of the current data row so dependent rules and features can use it.
		/// </summary>
		public string FieldValue(string sFieldName)
		{
			DataTable dataTable;
			//this is the field value from the current datarow so we can do dependancies
			dataTable = _solver.GetDataTable(DataTableName);
            bool isPossibleDouble = false;
			if (dataTable != null)
			{
				// An unknown column name gives a null dc here, and the next line throws.
				DataColumn dc = dataTable.Columns[sFieldName];
                if (dc.DataType.ToString() == "System.Double")
                {
                    isPossibleDouble = true;
                }
			}
			int whichRowIndex = _datarow_index;
            if (_display_values.Count > 0 && _display_values.Count > _datarow_index)
            {
                DisplayValueItem dvi = _display_values[_datarow_index];
                // This maps a de-duplicated list position back to the data row that produced the
                // value. Row 0 is never remapped, because it is excluded by the > 0 test.
                if (HasMultipleValues && 
                    dvi.DataRowIndex> 0 && 
                    dvi.DataRowIndex != _datarow_index &&
                    _current_value.Equals(dvi.DisplayValue))
                {
                    whichRowIndex = dvi.DataRowIndex;
                }
            }
            string displayValue = _datarows[whichRowIndex][sFieldName].ToString();
            if (isPossibleDouble)
            {
               // Double columns are written with '.' as the decimal point, whatever the culture;
               // for example "1,5" becomes "1.5".
               displayValue = displayValue.Replace(",", ".");
            }
            return displayValue;
		}

        internal bool HasDependency(int ruleId)
        {
            if (_dependencies != null)
            {
                foreach (RuleDependency rd in _dependencies)
                {
                    if (rd.HasDependency(ruleId))
                    {
                        return true;
                    }
                }
            }

            if (_display_value_definition != null)
            {
                foreach (DisplayValueSegment dvs in _display_value_definition)
                {
                    if (dvs.ItemType == ValueSegmentType.RuleValue && dvs.RuleID == ruleId)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        // True if this rule is the primary controller. Not true for hidden controllers.
        public override bool Controller
		{
			get
			{
				return _is_controller;
			}
		}

        public bool LengthParameter
        {
            get 
            {
                return _isLengthParameter;
            }
        }

		public override bool ShowInPropertyManager
		{
			get
			{
				return ShowInConfigTable;
			}
		}
		public override bool ShowInConfigTable
		{
			get
			{
				// Only disabled, numeric combo, edit and toggle rules appear. The property manager
				// uses the same set.
				if (_rule_display_type.DisplayType == RuleDisplayTypeEnum.Disabled ||
						   _rule_display_type.DisplayType == RuleDisplayTypeEnum.NumericCombo ||
						   _rule_display_type.DisplayType == RuleDisplayTypeEnum.Edit ||
						   _rule_display_type.DisplayType == RuleDisplayTypeEnum.Toggle)
				{
					return true;
				}
				return false;
			}
		}
	    public override RuleDisplayTypeEnum DisplayType
	    {
		    get
		    {
			    return _rule_display_type.DisplayType;
		    }
		    set
		    {
                _rule_display_type = null;
				_rule_display_type = new RuleDisplayType(value);
		    }
	    }

        public RuleConfigureType ConfigureType
        {
            get
            {
                return _rule_configure_type;
            }

        }

        public DataTableType_e DataTableType
        {
            get { return _data_table_type; }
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

        public string DataTableName
        {
            get
            {
                return _data_table;
            }
        }

        public string OrderBy
        {
            get { return _order_by; }
        }

        public bool ConvertUnit
        {
            get { return !_no_unit_convert; }
        }

        public bool IsCustomPropertyRule
        {
            get { return _is_custom_property_rule; }
        }

        public bool IsCustomPropertySuffix
        {
            get { return _is_custom_property_suffix; }
        }

        public bool IsCustomPropertyNewCfgPerValue
        {
            get { return _is_custom_property_new_cfg_per_value; }
        }


        public DisplayValueDefinition DisplayValueDefinitions
        {
            get
            {
                return _display_value_definition;
            }
        }

        public RuleDependencies Dependencies
        {
            get
            {
                return _dependencies;
            }
        }
        public string FeatureName
        {
            get
            {
                return _model_dimension;
            }
        }

		public string[] OnFeatures
		{
			get
			{
				return ParseFeatures(_on_features);
			}
		}

		public string[] OffFeatures
		{
			get
			{
				return ParseFeatures(_off_features);
			}

		}


		/// <summary>
		/// Builds a comma-separated feature list from field and rule references. Literal segments
		/// are not added, and an empty result gives null.
		/// </summary>
		private string[] ParseFeatures(string sValue)
		{
			if (sValue.Length == 0)
			{
				return null;
			}
			DisplayValueDefinition dvd = new DisplayValueDefinition(sValue);
			sValue = string.Empty;
			foreach (DisplayValueSegment dvs in dvd)
			{
				if (dvs.ItemType == ValueSegmentType.FieldValue)
				{
					if (string.IsNullOrEmpty(DataTableName))
					{
						//then we need to get the value from the part rule defintion
						RuleDef rd = Solver.GetRuleDef(1) as RuleDef;
						if (rd != null)
						{
							sValue += rd.FieldValue(dvs.ItemValue);
						}
					}
					else
					{
						sValue += FieldValue(dvs.ItemValue);
					}
				}
				else if (dvs.ItemType == ValueSegmentType.RuleValue)
				{
					sValue += _solver.GetRuleDefValue(dvs.RuleID);
				}
			}

			if (sValue.Length == 0)
			{
				return null;
			}
			return sValue.Split(',');
		}

        public override ModelFeatureType FeatureType
        {
            get
            {
				if (string.IsNullOrEmpty(_model_dimension))
				{
					return ModelFeatureType.eNone;
				}
				else if (_model_dimension.Equals("SUPPRESSION", StringComparison.CurrentCultureIgnoreCase))
				{
					return ModelFeatureType.eSuppression;
				}
				return ModelFeatureType.eDimension;
            }
        }

        public ParameterID ParameterID
        {
            get { return _parameterid; }
        }

        public ToolboxSolver Solver
        {
            get
            {
                return _solver;
            }
        }
        public override string Name
        {
            get
            {
                return _rule_name;
            }
            set
            {
                _rule_name = value;
            }
        }
		public List<DisplayValueItem> DisplayValues
		{
			get
			{
				return _display_values;
			}
		}
        public override List<string> Values
		{
			get
			{
				List<string> sReturn = new List<string>();
                if (_display_values.Count > 0)
                {
                    foreach (DisplayValueItem dvi in _display_values)
                    {
						sReturn.Add(dvi.DisplayValue);
                    }
                }
                return sReturn;
			}
		}


	}


	public class DisplayValueItem
	{
		//================================== Private ============================================
		private string _display_value;
		private int _datarow_index;
        private double _numeric_display_value;

		//================================== Constructor =========================================
		public DisplayValueItem(string sValue, int nIndex)
		{
			_display_value = sValue;
			_datarow_index = nIndex;
		}

        public DisplayValueItem(string sValue, int nIndex,double nNumericValue)
		{
			_display_value = sValue;
			_datarow_index = nIndex;
			_numeric_display_value = nNumericValue;
		}
		//================================== Overrides ============================================
		public override string ToString()
		{
			return _display_value;
		}
		//================================== Public Properties =====================================
		public double NumericValue
		{
			get
			{
				return _numeric_display_value;
			}
		}
		public string DisplayValue
		{
			get
			{
				return _display_value;
			}
			set
			{
				_display_value = value;
			}
		}
		public int DataRowIndex
		{
			get
			{
				return _datarow_index;
			}
		}
	}

	/// <summary>
	/// Orders rows by one or more comma separated fields, comparing them numerically when both
	/// values parse as numbers.
	/// </summary>
	public class DataRowSorter : IComparer<DataRow>
	{
		//=========================== Private Members =============================
		private List<string> iSortFields;
		//=========================== CTOR ===================================
		public DataRowSorter(string sSortFields)
		{
			if (sSortFields.Contains(","))
			{
				string[] sFields = sSortFields.Split(',');
				foreach (string s in sFields)
				{
					if (iSortFields == null)
					{
						iSortFields = new List<string>();
					}
					iSortFields.Add(s);
				}
				return;
			}
			if (!string.IsNullOrEmpty(sSortFields))
			{
				iSortFields = new List<string>();

				iSortFields.Add(sSortFields);
			}
		}
		//==================================== Public Methods =================================
		#region IComparer<DataRow> Members

		public int Compare(DataRow x, DataRow y)
		{
			//This sorting algorithm is n squared.
			//we could do some sort of option that caches the values so we don't build them multiple times
			//but since the data sets are relatively small we can handle this for now
            int nReturn = 0;
            try
            {
                if (iSortFields != null)
                {
                    foreach (string s in iSortFields)
                    {
                        // An unknown field throws, and the catch then returns the result so far,
                        // usually 0.
                        string x2 = x[s].ToString();
                        string y2 = y[s].ToString();
						double xNum = 0;
						double yNum = 0;
						//extract 1.125 from 1-1/8, '1.125
						//extract 1.141 from #0 1.141 
						//extract .25 from .25" <tags> 
						if (iExtractNumberFromString(x2, ref xNum) && iExtractNumberFromString(y2, ref yNum))
						{
							if (xNum < yNum)
							{

								nReturn = -1;
								break;
							}
							else if (xNum == yNum)
							{
								nReturn = 0;
								// Equal numbers move on to the next sort field.
								continue;
							}
							else
							{
								nReturn = 1;
								break;
							}
						}

						// Text comparison is the fallback when either value is not numeric. Later
						// fields only run when the text values are equal.
						nReturn = x2.CompareTo(y2);
						if (nReturn != 0)
						{
							break;
						}
						continue;
                    }
                }
            }
            catch (Exception)
            {
            }
			return nReturn;
		}
		#endregion
		private bool iExtractNumberFromFractionString(string sInput, ref double nValue)
		{
			nValue = 0;
			try
			{
				// A '-' after the '/' starts a suffix, which is cut off; for example "1-1/8-x"
				// becomes "1-1/8".
				if (sInput.Contains("-") && sInput.LastIndexOf('-') > sInput.IndexOf('/'))
				{
					sInput = sInput.Substring(0, sInput.LastIndexOf('-'));
				}
				//probably $50.45-100, so strip off "file name" and just give us the bolt length unless
				//someone has it in the form 1-1/4, or 1 1/4 all ugly mix of two different things,
				if (sInput.Contains("-"))
				{
					// The whole-number part comes before the first '-'; for example "1-1/8" gives
					// 1 + 1/8 = 1.125.
					if(!double.TryParse(sInput.Substring(0, sInput.IndexOf('-')), out nValue))
					{
						return false;
					}
					sInput = sInput.Substring(sInput.IndexOf('-') + 1);
				}
				int nSlash = sInput.IndexOf('/');
				// The slash must have text on both sides. A zero denominator gives infinity, not
				// an error.
				if (nSlash > 0 && nSlash < sInput.Length -1)
				{
					string sNum = sInput.Substring(0,sInput.IndexOf('/'));
					string sDenom = sInput.Substring(sInput.IndexOf('/') + 1);
					double dNum = 0;
					double dDenom = 0;
					if (double.TryParse(sNum, out dNum) && double.TryParse(sDenom,out dDenom))
					{
						double dFraction = dNum / dDenom;
						nValue += dFraction;
						return true;
					}
				}

			}
			catch (Exception)
			{
			}
			return false;
		}
		/// <summary>
		/// Maps a gauge number after '#' to a diameter in inches; for example "#10" gives 0.19. Any
		/// other gauge is not numeric.
		/// </summary>
		private bool iExtractNumberFromPoundString(string sInput, ref double nValue)
		{
			string sValue = string.Empty;
			bool bStart = false;

			foreach(char c in sInput)
			{
				if (char.IsDigit(c))
				{
					bStart = true;
					sValue = sValue + c;
				}
				else if (bStart)
				{
					break;
				}
			}

			if (bStart)
			{
				int nGauge = 0;
				if (int.TryParse(sValue, out nGauge))
				{
					switch (sValue)
					{
						// This switch matches the digit string itself, so "0000" and "0" are
						// different gauges.
						case "0000":
							nValue = 0.0210;
							return true;
						case "000":
							nValue = 0.0340;
							return true;
						case "00":
							nValue = 0.0470;
							return true;
						case "0":
							nValue = 0.0600;
							return true;
						case "1":
							nValue = 0.0730;
							return true;
						case "2":
							nValue = 0.0860;
							return true;
						case "3":
							nValue = 0.0990;
							return true;
						case "4":
							nValue = 0.1120;
							return true;
						case "5":
							nValue = 0.1250;
							return true;
						case "6":
							nValue = 0.1380;
							return true;
						case "8":
							nValue = 0.1640;
							return true;
						case "10":
							nValue = 0.1900;
							return true;
						case "12":
							nValue = 0.2160;
							return true;

					}

				}
			}
			 
			 
			return false;
		}
		private bool iExtractNumberFromString(string sInput, ref double nValue)
		{
			string sValue = string.Empty;
			bool bStart = false;
			// Gauge strings are checked first, so "#0 1.141" sorts by the gauge and not by 1.141.
			if (sInput.Contains("#"))
			{
				return iExtractNumberFromPoundString(sInput, ref nValue);
			}
			//deal with fractional strings '1-1/8'
			if (sInput.Contains("/") && !sInput.Contains("("))
			{
				return iExtractNumberFromFractionString(sInput, ref nValue);
			}
			
			foreach (char c in sInput)
			{
				// Takes the first run of digits and dots; for example ".25\" x" gives 0.25.
				// Parsing uses the current culture, hence the English culture set by the caller.
				if (char.IsDigit(c) || c == '.')
				{
					bStart = true;
					sValue = sValue + c;
				}
				else if (bStart)
				{
					break;
				}
			}
			return bStart && double.TryParse(sValue, out nValue);
		}
	}
}
