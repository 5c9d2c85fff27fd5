/*
 * Declares a two-value choice between showing no icon and showing a warning icon.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Interop;
using System.Drawing.Imaging;

namespace WPFRes
{
    public enum MessageBoxIcon_e
    {
        NoIcon = 0,
        WarningIcon = 1
    }
}
