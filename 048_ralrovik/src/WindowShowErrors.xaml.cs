/*
 * A dialog that binds to either one update file or a whole update manager and closes with a true
 * result when OK is pressed.
 */
using System.Windows;
using System.Windows.Controls;

namespace ralrovik
{
    /// <summary>
    /// Interaction logic for WindowShowErrors.xaml
    /// </summary>
    public partial class WindowShowErrors : Window
    {
        public WindowShowErrors(ToolboxUpdateFile tuf)
        {
            InitializeComponent();
            DataContext = tuf;
            // Only this constructor sets an owner, which keeps the dialog above the application's
            // main window.
            this.Owner = Application.Current.MainWindow;
        }
        public WindowShowErrors(ToolboxUpdateManager tum)
        {
            InitializeComponent();
            DataContext = tum;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
