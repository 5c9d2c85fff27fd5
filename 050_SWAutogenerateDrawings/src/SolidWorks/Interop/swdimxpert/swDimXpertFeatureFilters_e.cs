/*
 * Gives each feature kind its own bit so filters combine into one int with bitwise OR; for
 * example, Plane | Cylinder is 1 | 8 = 9, and a mask is tested with (mask & value) != 0.
 */
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swdimxpert
{
    [Guid("1BCB40EE-98C7-4AC5-8036-FC143DB681EC")]
    public enum swDimXpertFeatureFilters_e
    {
        swDimXpertFeatureFilters_Plane = 1,
        swDimXpertFeatureFilters_Surface = 2,
        swDimXpertFeatureFilters_Cone = 4,
        swDimXpertFeatureFilters_Cylinder = 8,
        swDimXpertFeatureFilters_Boss = 0x10,
        swDimXpertFeatureFilters_Fillet = 0x20,
        swDimXpertFeatureFilters_Chamfer = 0x40,
        swDimXpertFeatureFilters_SimpleHole = 0x80,
        swDimXpertFeatureFilters_Counterbore = 0x100,
        swDimXpertFeatureFilters_Countersink = 0x200,
        swDimXpertFeatureFilters_Slot = 0x400,
        swDimXpertFeatureFilters_Notch = 0x800,
        swDimXpertFeatureFilters_Pocket = 0x1000,
        swDimXpertFeatureFilters_SurfOfRev = 0x2000,
        swDimXpertFeatureFilters_Torus = 0x4000,
        /// <summary>
        /// The highest bit is 0x8000, so all sixteen filters together form the mask 0xFFFF.
        /// </summary>
        swDimXpertFeatureFilters_CompoundHole = 0x8000
    }
}
