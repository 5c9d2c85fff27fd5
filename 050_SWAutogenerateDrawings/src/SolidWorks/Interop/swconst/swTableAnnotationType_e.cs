/*
 * Names table annotation kinds with implicit values counting from 0, so reordering members would
 * change their numbers; swTableAnnotation_BillOfMaterials is 2 and swTableAnnotation_FamilyTable
 * is 10.
 */
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swconst
{
    [Guid("2EC9072A-7798-43C4-8CCC-C2BC2D4056DC")]
    public enum swTableAnnotationType_e
    {
        swTableAnnotation_General,
        swTableAnnotation_HoleChart,
        swTableAnnotation_BillOfMaterials,
        swTableAnnotation_RevisionBlock,
        swTableAnnotation_WeldmentCutList,
        swTableAnnotation_TitleBlock,
        swTableAnnotation_WeldTable,
        swTableAnnotation_BendTable,
        swTableAnnotation_PunchTable,
        swTableAnnotation_GeneralTolerance,
        swTableAnnotation_FamilyTable
    }
}
