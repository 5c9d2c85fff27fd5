namespace CoreInterface
{
    /// <summary>
    /// A status message for the user: the resource key of its text (or the text itself), how severe
    /// it is and how it is shown. Packets carry it in their CoreStatus.
    /// </summary>
    public class CoreStatus_c
    {
        /// <summary>For reading a status back from a packet's XML copy.</summary>
        public CoreStatus_c()
        {
        }

        public CoreStatus_c(string msgKey, object argument, CoreSeverity_e severity)
            : this(msgKey, argument, severity, CoreDisplayType_e.ToolTip)
        {
        }

        public CoreStatus_c(string msgKey, object argument, CoreSeverity_e severity, CoreDisplayType_e displayType)
        {
            ResourceKey = msgKey;
            Argument = argument;
            Severity = severity;
            StatusDisplayType = displayType;
            // Warnings and errors show the warning icon; anything else shows none.
            MessageBoxIcon = severity == CoreSeverity_e.Ok ? CoreMessageIcon_e.NoIcon : CoreMessageIcon_e.WarningIcon;
        }

        public string ResourceKey { get; set; }
        /// <summary>
        /// The text shown; the page fills it from ResourceKey before showing the status.
        /// </summary>
        public string Message { get; set; }
        public object Argument { get; set; }
        public CoreSeverity_e Severity { get; set; }
        public CoreDisplayType_e StatusDisplayType { get; set; }
        public CoreMessageIcon_e MessageBoxIcon { get; set; }
        public bool UseSWTitle { get; set; }
    }

    /// <summary>
    /// An entry (storage or stream) of a document's structured storage.
    /// </summary>
    public class StorageEntry_c
    {
    }

    /// <summary>
    /// Marks a units attribute (length, angle, density) on a packet property.
    /// </summary>
    public interface Unitsinterface
    {
    }
}
