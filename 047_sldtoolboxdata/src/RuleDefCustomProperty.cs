/*
 * Turns a custom property definition of the part into a rule. Solve rebuilds the list of allowed
 * values and picks the current value; MoveToPreviousValue and MoveToNextValue then step through
 * that list by index. A companion rule, built by the second constructor, shares its choice rule's
 * definition and column name and stays hidden. Its Solve reads the choice rule's current value, so
 * it gets the right suffix only when the choice rule was solved first. Values are matched by their
 * text, and deleted definition values never match.
 */
using System;
using System.Collections.Generic;

namespace sldtoolboxdata
{
    /// <summary>
    /// A rule made from a custom property definition of the part. Its value is one of the
    /// definition's values (choice list) or the typed text (input). The second constructor makes
    /// the hidden companion rule of a choice list that adds a configuration per value: its value
    /// is the configuration suffix of the chosen value, and it is appended to the configuration
    /// name. The grid values key of these rules is the property name.
    /// </summary>
    public class RuleDefCustomProperty : RuleDefBase
    {
        /// <summary>
        /// Custom property rules are numbered from here, so they are solved after the config
        /// table's rules and before the comment (998) and configuration name (999) rules.
        /// </summary>
        public const int FirstRuleId = 900;

        /// <summary>
        /// Shared with a companion rule, so a Name set on either rule renames the definition for
        /// both.
        /// </summary>
        private CustomPropertyDefinition _definition;
        /// <summary>
        /// Null for an ordinary rule; set only on a companion rule.
        /// </summary>
        private RuleDefCustomProperty _choice_rule;
        private RuleDisplayTypeEnum _display_type;
        private List<string> _values = new List<string>();
        /// <summary>
        /// Index into _values, used by the Move methods.
        /// </summary>
        private int _value_index;
        private string _current_value = string.Empty;

        public RuleDefCustomProperty(CustomPropertyDefinition cpDef, int nIndex, RulesList theList)
        {
            _definition = cpDef;
            // For example, nIndex 3 gives RuleId 903.
            RuleId = FirstRuleId + nIndex;
            ColumnName = RuleUtils.CreateValidColumnName(cpDef.Name, theList);
            // A choice list shows as a combo box; any other type shows as an edit field.
            _display_type = cpDef.Type == CustomPropertyType.eChoiceList ? RuleDisplayTypeEnum.StringCombo : RuleDisplayTypeEnum.Edit;
        }

        public RuleDefCustomProperty(RuleDefCustomProperty choiceRule, int nIndex)
        {
            _definition = choiceRule.CustomPropertyDefinition;
            _choice_rule = choiceRule;
            RuleId = FirstRuleId + nIndex;
            ColumnName = choiceRule.ColumnName;
            _display_type = RuleDisplayTypeEnum.Hidden;
        }

        public CustomPropertyDefinition CustomPropertyDefinition
        {
            get { return _definition; }
        }

        public override string Name
        {
            get { return _definition.Name; }
            set { _definition.Name = value; }
        }

        public override string CurrentValue
        {
            get { return _current_value; }
            set
            {
                // Null is stored as empty. A value not in _values keeps the old index, so the next
                // Move steps from the previous position.
                _current_value = value ?? string.Empty;
                int nIndex = _values.IndexOf(_current_value);
                if (nIndex >= 0)
                {
                    _value_index = nIndex;
                }
            }
        }

        public override string SaveValue
        {
            get
            {
                // The companion rule's value follows from the choice, so it is not stored.
                if (_choice_rule != null)
                {
                    return string.Empty;
                }
                return Name + "=" + CurrentValue;
            }
        }

        /// <summary>
        /// Only a choice list that makes a configuration per value takes part in enumerating
        /// configurations.
        /// </summary>
        public override bool HasMultipleValues
        {
            // A definition with NewCfgPerValue but only one usable value gives false, because it
            // adds no extra configuration.
            get { return _choice_rule == null && _definition.NewCfgPerValue && _values.Count > 1; }
        }

        public override List<string> Values
        {
            // Returns a copy, so callers cannot change the rule's list.
            get { return new List<string>(_values); }
        }

        public override bool Controller
        {
            get { return false; }
        }

        public override bool ShowInPropertyManager
        {
            get { return _choice_rule == null && _definition.ShowInPropMgr; }
        }

        public override bool ShowInConfigTable
        {
            get { return _choice_rule == null; }
        }

        public override RuleDisplayTypeEnum DisplayType
        {
            get { return _display_type; }
            set { _display_type = value; }
        }

        public override ModelFeatureType FeatureType
        {
            get { return ModelFeatureType.eCustomProperty; }
        }

        public bool HasValue
        {
            get { return !string.IsNullOrEmpty(_current_value); }
        }

        public bool IsMaterial
        {
            get { return _definition.IsMaterial; }
        }

        public string MaterialName
        {
            get
            {
                // A value that is not found, or an empty one, gives an empty material name.
                CustomPropertyValue cpv = iFindValue(_current_value);
                return cpv != null ? cpv.MaterialName : string.Empty;
            }
        }

        public string MaterialDB
        {
            get
            {
                CustomPropertyValue cpv = iFindValue(_current_value);
                return cpv != null ? cpv.MaterialDB : string.Empty;
            }
        }

        public override bool CanHaveEmptyValue()
        {
            return true;
        }

        public override bool IsValid(ref string errorMessage)
        {
            if (_definition == null)
            {
                errorMessage = "No custom property definition for rule id " + RuleId;
                return false;
            }
            return true;
        }

        public override ErrorEnums Solve(ref string sErrorMessage, SolveValueMethod eSolveMethod, string sSolveMethodValue, bool bErrorOnEmptyValues)
        {
            // The old value is kept before the list is cleared, so eUseOldValue can reuse it.
            string sOldValue = _current_value;
            _values.Clear();
            _value_index = 0;
            if (_choice_rule != null)
            {
                CustomPropertyValue chosen = _choice_rule.iFindValue(_choice_rule.CurrentValue);
                // If the chosen value is not among the definition's non-deleted values, its own
                // text serves as the suffix.
                _current_value = chosen != null ? chosen.CfgSuffix : _choice_rule.CurrentValue;
                _values.Add(_current_value);
                return ErrorEnums.eOk;
            }

            if (_definition.Type == CustomPropertyType.eChoiceList)
            {
                foreach (CustomPropertyValue cpv in _definition.Values)
                {
                    // Deleted, disabled, empty and repeated values are skipped; the first
                    // occurrence keeps its place.
                    if (!cpv.Deleted && cpv.Enabled && !string.IsNullOrEmpty(cpv.Value) && !_values.Contains(cpv.Value))
                    {
                        _values.Add(cpv.Value);
                    }
                }
                if (_values.Count == 0)
                {
                    // An empty list is an error only when the caller asks for one; otherwise the
                    // rule solves to an empty value.
                    if (bErrorOnEmptyValues)
                    {
                        sErrorMessage = "No values found for rule " + RuleId;
                        return ErrorEnums.eNoValuesForRule;
                    }
                    _current_value = string.Empty;
                    return ErrorEnums.eOk;
                }
                // The definition's default is the fallback whenever the old value or the given
                // value is not in the list.
                string sWanted = _definition.DefaultValue;
                if (eSolveMethod == SolveValueMethod.eUseNone)
                {
                    sWanted = _values[0];
                }
                else if (eSolveMethod == SolveValueMethod.eUseOldValue && _values.Contains(sOldValue))
                {
                    sWanted = sOldValue;
                }
                else if (eSolveMethod == SolveValueMethod.eUseDefaultValue && sSolveMethodValue != null && _values.Contains(sSolveMethodValue))
                {
                    sWanted = sSolveMethodValue;
                }
                // When the wanted value is not listed, IndexOf gives -1 and Max turns it into 0.
                // For example, a default of "X" with values "A" and "B" picks "A".
                _value_index = Math.Max(0, _values.IndexOf(sWanted));
                _current_value = _values[_value_index];
                return ErrorEnums.eOk;
            }

            // Typed text: the given value, else the one typed before, else the definition's default.
            if (eSolveMethod == SolveValueMethod.eUseDefaultValue && sSolveMethodValue != null)
            {
                // The given value is used even if it is empty.
                _current_value = sSolveMethodValue;
            }
            else if (eSolveMethod == SolveValueMethod.eUseOldValue && !string.IsNullOrEmpty(sOldValue))
            {
                _current_value = sOldValue;
            }
            else
            {
                _current_value = _definition.DefaultValue;
            }
            // A typed rule always has exactly one value, so both Move methods return false for it.
            _values.Add(_current_value);
            return ErrorEnums.eOk;
        }

        public override bool MoveToPreviousValue()
        {
            // At the first value the rule stays where it is and reports false.
            if (_value_index <= 0)
            {
                return false;
            }
            _value_index--;
            _current_value = _values[_value_index];
            return true;
        }

        public override bool MoveToNextValue()
        {
            // At the last value the rule stays where it is and reports false, which ends stepping
            // through the values.
            if (_value_index >= _values.Count - 1)
            {
                return false;
            }
            _value_index++;
            _current_value = _values[_value_index];
            return true;
        }

        public override string ToString()
        {
            return "RuleID " + RuleId + " " + Name;
        }

        private CustomPropertyValue iFindValue(string sValue)
        {
            foreach (CustomPropertyValue cpv in _definition.Values)
            {
                // Disabled values still match here, unlike in Solve; only deleted values are
                // skipped.
                if (!cpv.Deleted && cpv.Value == sValue)
                {
                    return cpv;
                }
            }
            return null;
        }
    }
}
