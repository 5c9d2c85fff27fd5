using System;
using System.Windows.Controls;
using CoreInterface;

namespace Controls
{
    /// <summary>
    /// The tooltip a page shows for a status: its message, with the warning look for warnings
    /// and errors. SecondsSinceOpen lets the page keep a tooltip the opening click would close.
    /// </summary>
    public class ToolTipBubble_c : ToolTip
    {
        DateTime m_opened = DateTime.Now;

        public ToolTipBubble_c(IWpfRes res, CoreStatus_c status)
        {
            Content = status.Message;
            if (status.Severity != CoreSeverity_e.Ok && res.Dictionary != null && res.Dictionary.Contains("WarningToolTip"))
                Style = res.Dictionary["WarningToolTip"] as System.Windows.Style;
            Opened += delegate { m_opened = DateTime.Now; };
        }

        public double SecondsSinceOpen
        {
            get { return (DateTime.Now - m_opened).TotalSeconds; }
        }
    }
}
