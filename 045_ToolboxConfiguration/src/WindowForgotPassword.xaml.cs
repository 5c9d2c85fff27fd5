/*
 * Password recovery dialog bound to the given AccessControl. OK hands the typed secret answer to
 * ShowPassword and then closes with a true result, whatever that call does.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ToolboxConfiguration
{
    public partial class WindowForgotPassword : Window
    {
        AccessControl _access_control;

        public WindowForgotPassword(AccessControl ac)
        {
            tbConfigureApp app = Application.Current as tbConfigureApp;
            this.Owner = app.MainWindow;
            InitializeComponent();

            this.DataContext = ac;
            _access_control = ac;
        }

        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
			if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            	DragMove();
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // The answer is passed exactly as typed; any check against the stored answer happens
            // inside AccessControl.ShowPassword.
            _access_control.ShowPassword(SecretAnswer.Text);
            this.DialogResult = true;
            this.Close();
        }

        private void onCloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
