namespace sldtoolboxdata
{
    /// <summary>
    /// Releases an automation object only when it is a COM object: objects of an in-process
    /// automation library (the Excel stand-in) are ordinary objects and need no release.
    /// PartNumbers (ContentBase) and ExcelImportExport (ToolboxConfiguration) call
    /// Marshal.ReleaseComObject through this class.
    /// </summary>
    public static class ExcelMarshal
    {
        public static int ReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
        }
    }
}
