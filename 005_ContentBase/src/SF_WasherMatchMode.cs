using System;

namespace ContentBase
{
    /// <summary>
    /// Describes the method to use for selecting washers based on screw size
    /// </summary>
    [FlagsAttribute]
    public enum SF_WasherMatchMode
    {
        /// <summary>
        /// This is zero, so a test with &amp; never detects it. Compare with == instead.
        /// </summary>
        WasherExactMatch = 0x0,
        WasherGreaterThanTol = 0x1,
        WasherUnrestricted = 0x2
    }
}
