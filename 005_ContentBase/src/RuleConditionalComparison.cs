/*
 * Comparison operators for rule conditions, with Error as the last member.
 */
namespace ContentBase
{
    public enum RuleConditionalComparison
    {
        Equal,
        NotEqual,
        LessThan,
        GreaterThan,
        LessThanOrEqual,
        GreaterThanOrEqual,
        Error
    }
}
