using System;
using System.Collections.Generic;

namespace sldtoolboxdata
{
    /// <summary>
    /// A configurable option of a part: a rule from the part's config table (RuleDef) or a rule
    /// made from a custom property definition (RuleDefCustomProperty). RulesList keeps them
    /// ordered by RuleId and solves them in that order.
    /// </summary>
    public abstract class RuleDefBase
    {
        private int _rule_id;
        private string _column_name;
        private int _column_number = -1;

        public int RuleId
        {
            get { return _rule_id; }
            set { _rule_id = value; }
        }

        /// <summary>
        /// Unique, valid column name of the rule in the configuration table.
        /// </summary>
        public string ColumnName
        {
            get { return _column_name; }
            set { _column_name = value; }
        }

        /// <summary>
        /// Position in the configuration table; -1 while the rule has no visible column.
        /// </summary>
        public int ColumnNumber
        {
            get { return _column_number; }
            set { _column_number = value; }
        }

        public abstract string Name { get; set; }
        public abstract string CurrentValue { get; set; }
        /// <summary>
        /// The "key=value" piece this rule adds to the grid values string.
        /// </summary>
        public abstract string SaveValue { get; }
        public abstract bool HasMultipleValues { get; }
        public abstract List<string> Values { get; }
        public abstract bool Controller { get; }
        public abstract bool ShowInPropertyManager { get; }
        public abstract bool ShowInConfigTable { get; }
        public abstract RuleDisplayTypeEnum DisplayType { get; set; }
        public abstract ModelFeatureType FeatureType { get; }

        public abstract bool CanHaveEmptyValue();
        public abstract bool IsValid(ref string errorMessage);
        public abstract ErrorEnums Solve(ref string sErrorMessage, SolveValueMethod eSolveMethod, string sSolveMethodValue, bool bErrorOnEmptyValues);
        public abstract bool MoveToPreviousValue();
        public abstract bool MoveToNextValue();
    }
}
