/*
 * A modal message window built in code rather than markup. The constructor lays out an optional
 * warning glyph beside the wrapped message, the check box below it and a right-aligned row with OK
 * and Cancel. The properties then read and set the texts and visibilities of those controls.
 * Callers show it with ShowDialog and read ShowAgainChecked after it closes.
 */
using System.Windows;
using System.Windows.Controls;

namespace WPFRes
{
    /// <summary>
    /// The pages' message box: a message, an optional "don't show again" check box and OK (and
    /// Cancel) buttons. OK closes it with true, Cancel with false.
    /// </summary>
    public class MessageBox_c : Window
    {
        TextBlock m_message = new TextBlock();
        CheckBox m_showAgain = new CheckBox();
        Button m_ok = new Button();
        Button m_cancel = new Button();

        /// <summary>
        /// Only WarningIcon adds the warning glyph; any other icon value leaves the message alone
        /// in its row.
        /// </summary>
        public MessageBox_c(MessageBoxIcon_e icon)
        {
            // The window sizes itself to its content, and MaxWidth 400 on the message makes long
            // text wrap instead of widening the window.
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;

            m_message.TextWrapping = TextWrapping.Wrap;
            m_message.MaxWidth = 400;
            m_message.Margin = new Thickness(10);
            m_showAgain.Margin = new Thickness(10, 0, 10, 10);
            m_ok.Content = "OK";
            // IsDefault lets Enter press OK, and IsCancel lets Escape press Cancel.
            m_ok.IsDefault = true;
            m_ok.MinWidth = 75;
            m_ok.Margin = new Thickness(5);
            // Setting DialogResult closes a window opened with ShowDialog, which then returns true
            // here or false from Cancel.
            m_ok.Click += delegate { DialogResult = true; };
            m_cancel.Content = "Cancel";
            m_cancel.IsCancel = true;
            m_cancel.MinWidth = 75;
            m_cancel.Margin = new Thickness(5);
            m_cancel.Click += delegate { DialogResult = false; };
            // Cancel starts collapsed, so a plain box shows only OK until ShowCancel is set to
            // true.
            ShowCancel = false;

            StackPanel text = new StackPanel { Orientation = Orientation.Horizontal };
            if (icon == MessageBoxIcon_e.WarningIcon)
                text.Children.Add(new TextBlock { Text = "\u26A0", FontSize = 24, Margin = new Thickness(10, 10, 0, 10) });
            text.Children.Add(m_message);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(m_ok);
            buttons.Children.Add(m_cancel);
            StackPanel content = new StackPanel();
            content.Children.Add(text);
            content.Children.Add(m_showAgain);
            content.Children.Add(buttons);
            Content = content;
        }

        public string Message
        {
            get { return m_message.Text; }
            set { m_message.Text = value; }
        }

        /// <summary>The text of the "don't show again" check box.</summary>
        public string ShowAgain
        {
            get { return m_showAgain.Content as string; }
            set { m_showAgain.Content = value; }
        }

        public bool ShowAgainChecked
        {
            // IsChecked is nullable; only an explicit true counts, so an indeterminate box reads
            // as unchecked.
            get { return m_showAgain.IsChecked == true; }
        }

        public bool ShowAgainVisibility
        {
            get { return m_showAgain.Visibility == Visibility.Visible; }
            // Collapsed rather than Hidden, so the hidden box takes no space in the layout.
            set { m_showAgain.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public string OkButtonText
        {
            get { return m_ok.Content as string; }
            set { m_ok.Content = value; }
        }

        public string CancelButtonText
        {
            get { return m_cancel.Content as string; }
            set { m_cancel.Content = value; }
        }

        public bool ShowCancel
        {
            get { return m_cancel.Visibility == Visibility.Visible; }
            set { m_cancel.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
