/*
 * Login dialog over the main window. OK checks the typed password with AccessControl.Login and
 * closes with true only when the check succeeds. The forgot-password action opens
 * WindowForgotPassword on the same AccessControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowLogin.xaml
    /// </summary>
    public partial class WindowLogin : Window
    {
        AccessControl _access_control;

        public WindowLogin(AccessControl ac)
        {
            this.Owner = App.MainWindow; 
            _access_control = ac;
            InitializeComponent();
        }

        private void OnForgotPassword(object sender, RoutedEventArgs e)
        {
            WindowForgotPassword w = new WindowForgotPassword(_access_control);
            // Owner is reset to this login window so the recovery dialog stays above it instead of
            // above the main window.
            w.Owner = this;
            w.ShowDialog();
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // A wrong password shows an error and leaves the dialog open for another try.
            if (!_access_control.Login(editPassword.Password))
            {
                TbMessageBox.ShowByKey(ResourceStrings.errWrongPassword);
                return;
            }
            this.DialogResult = true;
            this.Close();
        }

        private void OnInitWindow(object sender, RoutedEventArgs e)
        {
            // Focus starts in the password box so the user can type at once.
            editPassword.Focus();
        }

        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                DragMove();
        }

        private void onCloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
   }
}
