/*
 * Kinds of segment a value can be made of, ending with None.
 */
namespace ContentBase
{
    public enum ValueSegmentType
    {
        MultiLineStringSegment,
        StringSegment,
        FieldValue,
        RuleValue,
        Conditional,
        NotSolvedYet,
        None
    }
}
