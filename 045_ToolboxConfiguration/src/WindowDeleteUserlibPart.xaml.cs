/*
 * Confirmation dialog for removing a user library part. OnOK copies the rbDeletePart radio button
 * into DeleteFile, which the caller reads after a true DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowDeleteUserlibPart.xaml
    /// </summary>
    public partial class WindowDeleteUserlibPart : Window
    {
        bool _delete_file;

        public WindowDeleteUserlibPart()
        {
            tbConfigureApp app = Application.Current as tbConfigureApp;
            // Owner is taken from the running tbConfigureApp, so the dialog is parented to the
            // main window.
            this.Owner = app.MainWindow; InitializeComponent();
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // A null radio state leaves the field at its default of false.
            if (null != rbDeletePart.IsChecked)
                _delete_file = (bool)rbDeletePart.IsChecked;
            this.DialogResult = true;
            this.Close();
        }

        public bool DeleteFile
        {
            get { return _delete_file; }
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
    }
}
