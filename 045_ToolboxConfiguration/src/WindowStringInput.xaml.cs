/*
 * Asks the user for a single piece of text and returns it through InputValue when OK is pressed
 * with a non-empty value.
 */
using System.Windows;
using System.Windows.Controls;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowStringInput.xaml
    /// </summary>
    public partial class WindowStringInput : Window
    {
        string _input;
        string _title;
        string _label;
        
        public WindowStringInput(string sTitle, string sLabel)
        {
            this.Owner = App.MainWindow;
            _title = sTitle;
            _label = sLabel;

            InitializeComponent();
        }
        /// <summary>
        /// Focus goes to the text box so typing can start at once.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = _title;
            this.ctlLabel.Content = _label;
            this.ctlTextBox.Focus();
        }
        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Only empty text is refused; whitespace such as " " is accepted as entered.
            if (this.ctlTextBox.Text == null || this.ctlTextBox.Text == "")
            {
                TbMessageBox.ShowByKey(ResourceStrings.errBlankValue);
                return;
            }
            this._input = ctlTextBox.Text;

            this.DialogResult = true;
            // InputValue stays null unless this path is reached.
            this.Close();
        }
        
        public string InputValue
        {
            get { return _input; }
        }
        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
    }
}
