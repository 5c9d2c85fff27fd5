/*
 * Three enumerations whose members take implicit values counting from zero, so
 * CoreDisplayType_e.MessageBox_Ok equals 4.
 */
namespace CoreInterface
{
    public enum CoreSeverity_e
    {
        Ok,
        Warning,
        Error,
    }
    
    public enum CoreDisplayType_e
    {
        ToolTip,
        ModelViewToolTip,
        MessageBox_Ok_Cancel,
        MessageBox_Yes_No,
        
        MessageBox_Ok,
    }

    public enum CoreMessageIcon_e
    {
        NoIcon,
        WarningIcon,
    }
}
