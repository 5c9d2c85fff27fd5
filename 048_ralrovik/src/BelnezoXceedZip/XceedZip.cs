namespace BelnezoXceedZip
{
    /// <summary>
    /// Holds the shared licence key string for the zip component.
    /// </summary>
    public class XceedZip
    {
        // the Xceed zip license key that all library codebases should use.
        public const string licenseKey = "XCEED-ZIP-LICENSE-KEY";
    }
}
