/*
 * Declares three integer enums: a combinable set of permission bits, a list of field types with
 * fixed codes, and a list of hole types.
 */
using System;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Each member is a separate bit, so permissions combine by OR: eAllowEditContent |
    /// eAllowAddParts gives 1 + 4 = 5.
    /// </summary>
    [Flags]
    public enum AccessType : int
    {
        eAllowEditContent               = 1,
        eAllowConfigureToolbox          = 2,
        eAllowAddParts                  = 4,
        eAllowConfigureSmartFasteners   = 8,
        eAllowConfigureSettings         = 16,
        eAllowConfigureProperties       = 32,
        eAllowEditFavorites             = 64,
        eAllowConfigNameEdit            = 128,
    }

    public enum FieldType : int
    {
        Text        = 129,
        Integer     = 3,
        Boolean     = 11,
        Double      = 5,
        Autonumber  = 6,
    }

    public enum HoleType : int
    {
        eCounterbore        = 1,
        eCountersink        = 2,
        eStraightHole       = 4,
        eTappedHole         = 8,
        eTaperTappedHole    = 16,
    }
}
