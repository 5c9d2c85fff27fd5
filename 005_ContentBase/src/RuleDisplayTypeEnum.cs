/*
 * Ways a rule can be displayed, including conditional states and an Error member.
 */
namespace ContentBase
{
    public enum RuleDisplayTypeEnum
    {
        StringCombo,
        NumericCombo,
        Hidden,
        Edit,
        Disabled,
        Conditional,
        ConditionalNotSolvedYet,
        Error
    }
}
