/*
 * Names length units with implicit values counting up from 0, so swMM is 0, swINCHES is 3 and
 * swUIN is 10.
 */
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swconst
{
    [Guid("99284D1F-C3ED-4DAF-8C18-05B2BFF3EDED")]
    public enum swLengthUnit_e
    {
        swMM,
        swCM,
        swMETER,
        swINCHES,
        swFEET,
        swFEETINCHES,
        swANGSTROM,
        swNANOMETER,
        swMICRON,
        swMIL,
        swUIN
    }
}
