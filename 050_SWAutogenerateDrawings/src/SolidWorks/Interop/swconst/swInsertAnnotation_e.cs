/*
 * Gives each annotation kind a single bit so several kinds can be OR-ed into one int mask; for
 * example, dimensions plus notes gives 8 | 0x40 = 0x48, or 72.
 */
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swconst
{
    [Guid("6609A7F9-2A3F-4FA0-82BC-41C707EF811B")]
    public enum swInsertAnnotation_e
    {
        swInsertCThreads = 1,
        swInsertDatums = 2,
        swInsertDatumTargets = 4,
        swInsertDimensions = 8,
        swInsertInstanceCounts = 0x10,
        swInsertGTols = 0x20,
        swInsertNotes = 0x40,
        swInsertSFSymbols = 0x80,
        swInsertWelds = 0x100,
        swInsertAxes = 0x200,
        swInsertCurves = 0x400,
        swInsertPlanes = 0x800,
        swInsertSurfaces = 0x1000,
        swInsertPoints = 0x2000,
        swInsertOrigins = 0x4000,
        swInsertDimensionsMarkedForDrawing = 0x8000,
        swInsertHoleWizardProfileDimensions = 0x10000,
        swInsertHoleWizardLocationDimensions = 0x20000,
        swInsertRefPoints = 0x40000,
        swInsertDimensionsNotMarkedForDrawing = 0x80000,
        /// <summary>
        /// The bit sequence continues here in decimal: 1048576 is 0x100000, and each following
        /// value doubles up to 33554432, so no two members share a bit.
        /// </summary>
        swInsertholeCallout = 1048576,
        swInsertWeldBeads = 2097152,
        swInsertSketches = 4194304,
        swInsertWeldBeads_ET = 8388608,
        swInsertTolerancedDims = 16777216,
        swInsertCenterOfMass = 33554432
    }
}
