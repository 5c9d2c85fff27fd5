/*
 * Kinds of source a rule dependency can have, plus an Error member.
 */
namespace ContentBase
{
    public enum RuleDependencyType
    {
        StaticString,
        RuleValue,
        RuleFieldValue,
        Error
    }

}
