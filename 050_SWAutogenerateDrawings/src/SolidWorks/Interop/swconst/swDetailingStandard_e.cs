using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swconst
{
    /// <summary>
    /// TypeIdentifier ties this local copy to the type with the same name in the CAD type library,
    /// so names and values must not change.
    /// </summary>
    [TypeIdentifier("4687F359-55D0-4CD3-B6CF-2EB42C11F989", "SolidWorks.Interop.swconst.swDetailingStandard_e")]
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
