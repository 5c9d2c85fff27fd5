using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swconst
{
    /// <summary>
    /// This copy matches the type with the same name in the CAD type library,
    /// so names and values must not change.
    /// </summary>
    [Guid("68D774DF-49E2-415D-A6BB-1F65CCC920A7")]
    public enum swDetailingStandard_e
    {
        swDetailingStandardANSI = 1,
        /// <summary>
        /// Values count up from ANSI = 1, so ISO is 2 and UserDefined is 8.
        /// </summary>
        swDetailingStandardISO,
        swDetailingStandardDIN,
        swDetailingStandardJIS,
        swDetailingStandardBS,
        swDetailingStandardGOST,
        swDetailingStandardGB,
        swDetailingStandardUserDefined
    }
}
