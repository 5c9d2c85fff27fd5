/*
 * Holds a rule's display type. A conditional type keeps a parsed conditional that Solve evaluates
 * against the fastener to get the type actually used. Until Solve succeeds, a conditional rule
 * reports ConditionalNotSolvedYet, and a non-conditional rule always reports its fixed type.
 */
namespace ContentBase
{
    /// <summary>
    /// Display type for UI rule
    /// </summary>
    class RuleDisplayType
    {
        private RuleDisplayTypeEnum _rule_display_type;
        private RuleConditional _rule_conditional;
        private RuleDisplayTypeEnum _solved_conditional_type;

        public RuleDisplayType(RuleDisplayTypeEnum eType)
        {
            _rule_display_type = eType;
            _solved_conditional_type = RuleDisplayTypeEnum.ConditionalNotSolvedYet;
        }

        public RuleDisplayType(string sInput)
        {
            _solved_conditional_type = RuleDisplayTypeEnum.ConditionalNotSolvedYet;
            // The conditional is parsed only when the input itself parses as a conditional type;
            // otherwise it stays null.
            _rule_display_type = RuleUtils.GetRuleDisplayType(sInput);
            if (_rule_display_type == RuleDisplayTypeEnum.Conditional)
            {
                _rule_conditional = new RuleConditional(sInput);
            }
        }

        public bool Solve(Fastener theFastener)
        {
            if (_rule_display_type == RuleDisplayTypeEnum.Conditional)
            {
                // The conditional's result text is parsed like a plain display type; an Error
                // result makes Solve fail.
                _solved_conditional_type = RuleUtils.GetRuleDisplayType(_rule_conditional.Solve(theFastener));
                if (_solved_conditional_type == RuleDisplayTypeEnum.Error)
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsConditional
        {
            get
            {
                if (_rule_conditional == null)
                {
                    return false;
                }
                return true;
            }
        }

        public RuleDisplayTypeEnum GetDisplayType(Fastener theFastener)
        {
            if (_rule_display_type == RuleDisplayTypeEnum.Error)
            {
                return _rule_display_type;
            }
            if (_rule_display_type == RuleDisplayTypeEnum.Conditional)
            {
                // Returns the solved type, which is ConditionalNotSolvedYet before any Solve call.
                return _solved_conditional_type;
            }
            return _rule_display_type;
        }

        public RuleDisplayTypeEnum SolvedDisplayType
        {
            get
            {
                // Returns the same result as GetDisplayType for every stored type.
                if (_rule_display_type != RuleDisplayTypeEnum.Conditional)
                {
                    return _rule_display_type;
                }
                return _solved_conditional_type;
            }
        }
    }
}
