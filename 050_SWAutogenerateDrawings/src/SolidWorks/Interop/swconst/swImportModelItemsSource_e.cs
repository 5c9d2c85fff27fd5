/*
 * Names the sources for importing model items; because the entire-model source is 0, an unset
 * field of this enum defaults to it.
 */
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swconst
{
    [Guid("250DDB99-84A9-4D95-B9BE-55CBDF60B625")]
    public enum swImportModelItemsSource_e
    {
        swImportModelItemsFromEntireModel = 0,
        swImportModelItemsFromSelectedFeature = 1,
        swImportModelItemsFromSelectedComponent = 2,
        swImportModelItemsFromAssemblyOnly = 3
    }
}
