/*
 * Flags naming kinds of custom property change; each member is a separate bit, so one value can
 * record several changes, and a value of zero has no member name.
 */
using System;

namespace ContentBase
{
    [FlagsAttribute]
    public enum CustomPropertyChangeType
    {
        AddProperty = 0x1,
        RemoveProperty = 0x2,
        AddPropertyValue = 0x4,
        RemovePropertyValue = 0x8,
        AssignProperty = 0x10,
        ChangePropertyType = 0x20,
        EnablePropertyValue = 0x40,
        ChangePropertyTitle = 0x80,
        ChangeAddCfgProperty = 0x100,
        ChangePropertyValue = 0x200,
        ChangeNewCfgPerValue = 0x400
    };
}
