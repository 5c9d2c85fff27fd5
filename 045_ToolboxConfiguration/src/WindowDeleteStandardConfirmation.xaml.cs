/*
 * Confirmation dialog for deleting a standard, with the standard's name in its title. After a true
 * DialogResult the caller reads DeleteFiles to learn whether the check box asked for the files to
 * be removed as well.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowDeleteStandardConfirmation.xaml
    /// </summary>
    public partial class WindowDeleteStandardConfirmation : Window
    {
        bool _delete_files;

        public WindowDeleteStandardConfirmation(string sStandardName)
        {
            this.Owner = App.MainWindow;
            InitializeComponent();
            this._delete_files = false;
            // The resource string is a format pattern whose placeholder receives the standard's
            // name.
            this.Title = string.Format(App.GetResourceString(ResourceStrings.msgDeleteStandard), sStandardName);
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable; a null state leaves the flag at the false set in the
            // constructor.
            if (ctlCheckBox.IsChecked != null)
                _delete_files = (bool)ctlCheckBox.IsChecked;
            this.DialogResult = true;
            this.Close();
        }

        public bool DeleteFiles
        {
            get { return _delete_files; }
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
