/*
 * Field data types with explicit, non-sequential codes; default(FieldType) is zero, which matches
 * no member.
 */
using System;

namespace ContentBase
{
    public enum FieldType
    {
        Text = 129,
        Integer = 3,
        Boolean = 11,
        Double = 5,
        Autonumber = 6
    };
}
