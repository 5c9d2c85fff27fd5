namespace Globals
{
    /// <summary>
    /// Const values are copied into callers at compile time; rebuild dependents after changing
    /// them.
    /// </summary>
    public static class Constants
    {
        // Assembly attributes
        public const string VERSION = "1.0.0";
        public const string TITLE = "SolidWorks Auto Drawings AddIn";
        public const string PRODUCT = "SolidWorks Auto Drawings AddIn";
        public const string DESCRIPTION = "SolidWorks Auto Drawings AddIn";
        public const string COPYRIGHT = "Copyright © Contoso Design Ltd 2020";
        public const string COMPANY = "Contoso Design Ltd";
     }
}
