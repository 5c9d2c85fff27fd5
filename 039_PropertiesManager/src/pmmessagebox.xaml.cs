/*
 * Opens a non-blocking message window at a given screen point, filling in its text and a
 * resource-based OK label, and closes it from an event handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PropertiesManager
{
    /// <summary>
    /// Interaction logic for PMMessageBox.xaml
    /// </summary>
    public partial class PMMessageBox : Window
    {
        /// <summary>
        /// Being protected, instances are built only through Show or a subclass.
        /// </summary>
        protected PMMessageBox()
            : base()
        {
            InitializeComponent();
        }

        public static void Show(string text, System.Windows.Point curPos)
        {
            PMMessageBox invalidValueBox = new PMMessageBox();
            invalidValueBox.Left = curPos.X;
            invalidValueBox.Top = curPos.Y;

            invalidValueBox.MessageText.Text = text;
            // Making the window visible shows it without waiting, unlike ShowDialog.
            invalidValueBox.Visibility = Visibility.Visible;
            // The label comes from the first open application window's resources.
            invalidValueBox.okButton.Content = Application.Current.Windows[0].FindResource("okText").ToString();
            invalidValueBox.okButton.Focus();

        }

        public void closeBox(Object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
