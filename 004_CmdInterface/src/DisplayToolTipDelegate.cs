using System.Windows;

using CoreInterface;

namespace CmdInterface
{
	/// <summary>
	/// Delegate for the UI to display an element as a tooltip
	/// </summary>
	public delegate void DisplayToolTipDelegate (
		CoreStatus_c	status, 
		FrameworkElement element);
}
