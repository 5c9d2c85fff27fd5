namespace sldtoolboxdata
{
    internal class RuleDisplayType
    {
        private RuleDisplayTypeEnum _rule_display_type;
        private RuleConditional     _rule_conditional;
        private RuleDisplayTypeEnum _solved_conditional_type;

        public RuleDisplayType(RuleDisplayTypeEnum eType)
        {
            _rule_display_type = eType;
            _solved_conditional_type = RuleDisplayTypeEnum.ConditionalNotSolvedYet;
        }
        /// <summary>
        /// Only a conditional display type keeps the parsed conditional, so IsConditional is true
        /// exactly when the input resolves to Conditional.
        /// </summary>
        public RuleDisplayType(string sInput)
        {
            _solved_conditional_type = RuleDisplayTypeEnum.ConditionalNotSolvedYet;
            _rule_display_type = RuleUtils.GetRuleDisplayType(sInput);
            if (_rule_display_type == RuleDisplayTypeEnum.Conditional)
            {
                _rule_conditional = new RuleConditional(sInput);
            }
        }

        /// <summary>
        /// Solves the display type based upon the current rule table.
        /// Must be called before DisplayType can be referenced
        /// </summary>
        /// <param name="theSolver">Current solver running conditional statement</param>
        /// <returns>Returns false if the conditional cannot be resolved</returns>
        public bool Solve(ToolboxSolver theSolver)
        {
            if (_rule_display_type == RuleDisplayTypeEnum.Conditional)
            {
                // The conditional's result text is parsed again as a display type, and an Error
                // result is what makes Solve return false.
                _solved_conditional_type = RuleUtils.GetRuleDisplayType(_rule_conditional.Solve(theSolver));
                if (_solved_conditional_type == RuleDisplayTypeEnum.Error)
                    // conditional is not resovable returns false
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks to see if the display type is a conditional statement
        /// </summary>
        public bool IsConditional
        {
            get 
            {
                return (_rule_conditional != null);
            }
        }

        /// <summary>
        /// The computed display type. Solve must be called before this method is referenced.
        /// </summary>
        public RuleDisplayTypeEnum DisplayType
        {
            // Before Solve runs, a conditional type returns ConditionalNotSolvedYet; this getter
            // gives the same result as SolvedDisplayType.
            get
            {
                if (_rule_display_type == RuleDisplayTypeEnum.Error)
                    return _rule_display_type;

                if (_rule_display_type == RuleDisplayTypeEnum.Conditional)
                    return _solved_conditional_type;

                return _rule_display_type;
            }
        }
        /// <summary>
        /// The computed display type.
        /// </summary>
        public RuleDisplayTypeEnum SolvedDisplayType
        {
            get
            {
                if (_rule_display_type != RuleDisplayTypeEnum.Conditional)
                    return _rule_display_type;

                return _solved_conditional_type;
            }
        }

    }
}
