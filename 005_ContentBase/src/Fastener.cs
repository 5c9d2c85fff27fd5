using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace ContentBase
{
    /// <summary>
    /// A fastener of the browser database with its rules. InitializeRules solves every rule to
    /// its first value; Solve re-solves after the user picked a value or a part number;
    /// AllConfigurations lists every combination of rule values.
    /// </summary>
    public class Fastener : DisplayObjectBase
    {
        FastenerDataset _dataset;
        RulesList _rules;
        PartNumbers _part_numbers;
        DataTable _all_configurations;
        string _controller_size_field;
        string _error_message = string.Empty;

        public Fastener(FastenerDataset dataset)
        {
            _dataset = dataset;
            _name = dataset.Name;
            Database = dataset.Database;
        }

        public bool InitializeRules()
        {
            DataTable config = _dataset.ConfigTable;
            if (config == null)
                return false;
            _rules = new RulesList(config, this);
            _all_configurations = null;
            if (!_rules.IsValid(ref _error_message))
                return false;
            if (_part_numbers == null)
            {
                _part_numbers = new PartNumbers(this);
                _part_numbers.ResourceString = ResourceString;
            }
            return iSolve(0, null);
        }

        /// <summary>
        /// After a rule's value changed, the rules after it are solved again, keeping their values
        /// where these are still offered.
        /// </summary>
        public bool Solve(RuleDef changedRule)
        {
            return iSolve(_rules.Rules.IndexOf(changedRule) + 1, delegate(RuleDef rd) { return rd.CurrentValue; });
        }

        /// <summary>
        /// Solves every rule to the value the part number's configuration has.
        /// </summary>
        public bool Solve(PartNumberItem partNumber)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string sItem in (partNumber.GridValues ?? string.Empty).Split('\x1e'))
            {
                int nEquals = sItem.IndexOf('=');
                if (nEquals > 0)
                    values[sItem.Substring(0, nEquals)] = sItem.Substring(nEquals + 1);
            }
            return iSolve(0, delegate(RuleDef rd)
            {
                string sValue;
                string sKey = rd.SaveValue;
                values.TryGetValue(sKey.Substring(0, sKey.IndexOf('=')), out sValue);
                return sValue;
            });
        }

        /// <summary>
        /// Solves the rules from nStart on; inputValue gives the value to select in a rule, and a
        /// rule whose value is no longer offered takes its first value.
        /// </summary>
        bool iSolve(int nStart, Func<RuleDef, string> inputValue)
        {
            for (int i = nStart; i < _rules.Count; i++)
            {
                RuleDef rd = _rules.Item(i);
                string sInput = (inputValue == null ? null : inputValue(rd)) ?? string.Empty;
                if (!rd.Solve(ref _error_message, false, sInput))
                    return false;
                if (sInput.Length > 0 && string.IsNullOrEmpty(rd.CurrentValue) && !rd.Solve(ref _error_message, false))
                    return false;
            }
            RuleDef configName = _rules.FindById(999);
            if (_part_numbers != null && configName != null)
                _part_numbers.SetCurrentPartNumber(configName.CurrentValue);
            return true;
        }

        public string GetRuleDefValue(int nRuleId)
        {
            RuleDef rd = _rules == null ? null : _rules.FindById(nRuleId);
            return rd == null ? string.Empty : rd.CurrentValue;
        }

        public string GetRuleDefFieldValue(int nRuleId, string sFieldName)
        {
            RuleDef rd = _rules == null ? null : _rules.FindById(nRuleId);
            return rd == null ? string.Empty : rd.FieldValue(sFieldName);
        }

        /// <summary>
        /// A data table of the fastener's standard; bLoad reads it from the database when it is
        /// not loaded yet.
        /// </summary>
        public DataTable GetDataTable(string sTableName, bool bLoad)
        {
            if (!bLoad && !_dataset.IsLoaded(sTableName))
                return null;
            return _dataset.GetDataTable(sTableName);
        }

        /// <summary>
        /// Every configuration: one column per rule shown to the user (the configuration name
        /// rule under its resource caption), then part number, description and comment from the
        /// part numbers table, and the hidden key and grid values. The rules keep their values.
        /// The table is made once, so an import into it stays.
        /// </summary>
        public DataTable AllConfigurations
        {
            get
            {
                if (_all_configurations != null)
                    return _all_configurations;
                DataTable table = new DataTable(PartNumberID);
                Dictionary<RuleDef, DataColumn> columns = new Dictionary<RuleDef, DataColumn>();
                Dictionary<RuleDef, string> current = new Dictionary<RuleDef, string>();
                foreach (RuleDef rd in _rules)
                {
                    current[rd] = rd.CurrentValue;
                    if (rd.RuleId != 998 && (rd.HasUI || rd.RuleId == 999))
                    {
                        columns[rd] = table.Columns.Add(rd.ColumnName);
                        if (rd.RuleId == 999)
                            columns[rd].Caption = ResourceString(ResourceStrings.textColumnConfigName);
                    }
                }
                table.Columns.Add(ResourceString(ResourceStrings.textColumnPartNumber));
                table.Columns.Add(ResourceString(ResourceStrings.textColumnDescription));
                table.Columns.Add(ResourceString(ResourceStrings.textColumnComment));
                table.Columns.Add("hidden_key");
                table.Columns.Add("hidden_gridvalues");

                // Like an odometer: going forward each rule takes its first value; at the last
                // rule a row is added and the walk turns back to the nearest rule that still has
                // a next value, then goes forward again from there.
                int nIndex = 0;
                bool bForward = true;
                while (nIndex >= 0 && _rules.Count > 0)
                {
                    RuleDef rd = _rules.Item(nIndex);
                    if (bForward)
                    {
                        if (!rd.Solve(ref _error_message, false))
                            break;
                    }
                    else if (rd.HasMultipleValues() && rd.MoveToNextValue())
                    {
                        bForward = true;
                    }
                    else
                    {
                        nIndex--;
                        continue;
                    }
                    if (nIndex == _rules.Count - 1)
                    {
                        iAddConfiguration(table, columns);
                        bForward = false;
                    }
                    else
                    {
                        nIndex++;
                    }
                }
                iSolve(0, delegate(RuleDef rd) { return current[rd]; });
                _all_configurations = table;
                return table;
            }
        }

        void iAddConfiguration(DataTable table, Dictionary<RuleDef, DataColumn> columns)
        {
            DataRow row = table.NewRow();
            string sGridValues = string.Empty;
            string sConfigName = string.Empty;
            foreach (RuleDef rd in _rules)
            {
                DataColumn column;
                if (columns.TryGetValue(rd, out column))
                    row[column] = rd.CurrentValue;
                if (rd.RuleId == 999)
                    sConfigName = rd.CurrentValue;
                sGridValues += rd.SaveValue + '\x1e';
            }
            string sPartNumber = "", sDescription = "", sComment = "";
            int nKey = 0;
            if (_part_numbers != null && _part_numbers.GetPartNumber(sConfigName, ref sPartNumber, ref sDescription, ref sComment, ref nKey))
            {
                row[table.Columns.Count - 5] = sPartNumber;
                row[table.Columns.Count - 4] = sDescription;
                row[table.Columns.Count - 3] = sComment;
            }
            row["hidden_key"] = nKey;
            row["hidden_gridvalues"] = sGridValues;
            table.Rows.Add(row);
        }

        public override void InitConfigurableItems()
        {
        }

        public override bool Save()
        {
            bool bResult = _part_numbers == null || _part_numbers.Save();
            return SaveEnabled(_dataset.FastenerTable, "PartNumberID", PartNumberID) && bResult;
        }

        public override bool IsFastener
        {
            get { return true; }
        }

        public string PartNumberID
        {
            get { return _dataset.PartNumberID; }
        }

        /// <summary>
        /// The standard's table prefix, which replaces the first character of table names.
        /// </summary>
        public string StdPrefix
        {
            get { return _dataset.Prefix; }
        }

        /// <summary>
        /// The fastener's main data table, read by the controller rule.
        /// </summary>
        public string DataTable
        {
            get { return _dataset.DataTableName; }
        }

        /// <summary>
        /// The field of the main data table that holds the size, when a controller lists sizes.
        /// </summary>
        public string ControllerSizeField
        {
            get { return _controller_size_field; }
            set { _controller_size_field = value; }
        }

        public RulesList Rules
        {
            get { return _rules; }
        }

        public ObservableCollection<PartNumberItem> PartNumbers
        {
            get { return _part_numbers == null ? null : _part_numbers.PartNumberItems; }
        }

        public string ErrorMessage
        {
            get { return _error_message; }
        }
    }
}
