/*
 * Sets up a borderless, topmost, non-resizable window that sizes itself to its content, is
 * positioned manually and stays off the taskbar. Left-button presses go to
 * BaseWindow_MouseLeftButtonDown in the base window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Controls;
using Microsoft.Win32;
using CoreInterface;
using UiBase;
namespace DveSupport
{
    public class OnScreenWindow : BaseWindow_c
    {
        public OnScreenWindow()
		{

		}

        public OnScreenWindow(UserInterface_c ui,IWpfRes iRes) : base(ui,iRes)
        {
            this.WindowStartupLocation = WindowStartupLocation.Manual;
            this.ShowInTaskbar = false;
            this.Topmost = true;
            this.WindowStyle = WindowStyle.None;
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.ResizeMode = ResizeMode.NoResize;

            this.MouseLeftButtonDown += BaseWindow_MouseLeftButtonDown;
        }
    }
}
