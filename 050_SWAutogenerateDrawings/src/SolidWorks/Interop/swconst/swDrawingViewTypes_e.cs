/*
 * Names the integer codes for kinds of drawing views, numbered explicitly from 1 for the sheet up
 * to 10, so casting an int outside that range yields an unnamed value rather than an error.
 */
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.swconst
{
    [Guid("B02EA77B-27E7-4BC6-87BD-25895BC35783")]
    public enum swDrawingViewTypes_e
    {
        swDrawingSheet = 1,
        swDrawingSectionView = 2,
        swDrawingDetailView = 3,
        swDrawingProjectedView = 4,
        swDrawingAuxiliaryView = 5,
        swDrawingStandardView = 6,
        swDrawingNamedView = 7,
        swDrawingRelativeView = 8,
        swDrawingDetachedView = 9,
        swDrawingAlternatePositionView = 10
    }
}
