// Stands in for Excel automation (Microsoft.Office.Interop.Excel), whose work is handed on to
// ClosedXML: the option values the callers pass. Range.Find searches values, whole cells, by rows,
// forward.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlWindows }

    public enum XlFindLookIn { xlValues }

    public enum XlLookAt { xlWhole }

    public enum XlSearchOrder { xlByRows }

    public enum XlSearchDirection { xlNext }
}
