/*
 * Models the sheet itself, the first item of the preview. Its element is a wrapping text block
 * that shows the message and stays collapsed while the message is empty; its own label is hidden.
 * The overridden createPropertiesGrid collapses the inherited caption, separator and apply-to
 * parts. It adds one row holding a combo box of the four sheet types and a multi-line message box.
 * A choice in the combo box goes through setPaneType, which raises PaneType. Typing in the message
 * box goes through setDefault, which updates the preview, and then raises Message.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PropertiesManager
{
    /// <summary>
    /// The sheet itself: first item of the preview, holding the document type the template is for
    /// and the message shown above the groups.
    /// </summary>
    public class PropertyManagerPaneControl : PropertyManagerControl
    {
        /// <summary>
        /// The order must match the items added in createPropertiesGrid, because SelectedIndex and
        /// the enum are cast into each other; for example, index 2 is Drawing.
        /// </summary>
        public enum PaneType { Part, Assembly, Drawing, Weldment }

        private PaneType paneType = PaneType.Part;
        private string message = "";
        /// <summary>
        /// Field initializers create these before the base constructor calls createPropertiesGrid,
        /// so the override can fill them.
        /// </summary>
        private ComboBox paneTypeBox = new ComboBox();
        private TextBox messageBox = new TextBox();

        public PropertyManagerPaneControl(Grid paneArea)
            : base("", new TextBlock())
        {
            TextBlock messageBlock = control as TextBlock;
            messageBlock.TextWrapping = TextWrapping.Wrap;
            // Hidden until setDefault receives a non-empty message.
            messageBlock.Visibility = Visibility.Collapsed;
            label.Visibility = Visibility.Collapsed;
            setControlType(ControlType.PMPage);
        }

        public PaneType getPaneType()
        {
            return paneType;
        }

        public void setPaneType(PaneType type)
        {
            paneType = type;
            // paneType is set before the index, so the updatePaneType call raised by the index
            // change finds the two equal and stops.
            paneTypeBox.SelectedIndex = (int)type;
            Notify("PaneType");
        }

        public String getMessage()
        {
            return message;
        }

        /// <summary>
        /// Sets the sheet message; an empty message hides it from the preview.
        /// </summary>
        public void setDefault(String newMessage)
        {
            message = newMessage;
            if (messageBox.Text != newMessage)
            {
                messageBox.Text = newMessage;
            }
            TextBlock messageBlock = control as TextBlock;
            messageBlock.Text = newMessage;
            messageBlock.Visibility = newMessage.Equals("") ? Visibility.Collapsed : Visibility.Visible;
        }

        private void updatePaneType(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1 (nothing selected) is ignored, and an index equal to paneType came
            // from setPaneType itself.
            if (paneTypeBox.SelectedIndex >= 0 && paneTypeBox.SelectedIndex != (int)paneType)
            {
                setPaneType((PaneType)paneTypeBox.SelectedIndex);
            }
        }

        private void updateMessage(object sender, TextChangedEventArgs e)
        {
            setDefault(messageBox.Text);
            Notify("Message");
        }

        public override void createPropertiesGrid()
        {
            base.createPropertiesGrid();
            headerGrid.Visibility = Visibility.Collapsed;
            middleHeaderGrid.Visibility = Visibility.Collapsed;
            footerGrid.Visibility = Visibility.Collapsed;

            foreach (string key in new string[] { "panePartText", "paneAssemblyText", "paneDrawingText", "paneWeldmentText" })
            {
                paneTypeBox.Items.Add(Application.Current.Windows[0].FindResource(key).ToString());
            }
            // Set before the handler is attached, so this first selection raises no PaneType
            // notification.
            paneTypeBox.SelectedIndex = (int)paneType;
            paneTypeBox.Style = defaultComboBoxStyle;
            paneTypeBox.ItemContainerStyle = defaultComboBoxItemStyle;
            paneTypeBox.VerticalAlignment = VerticalAlignment.Top;
            paneTypeBox.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(updatePaneType));
            Grid row = createRow("paneTypeLabel", paneTypeBox);

            Label messageLabel = new Label();
            messageLabel.Style = defaultLabelStyle;
            messageLabel.Content = Application.Current.Windows[0].FindResource("paneMessageLabel").ToString();
            // The label and message box share the pane-type row's cell; top margins of 30 and 33
            // place them below the combo box.
            messageLabel.Margin = new Thickness(0, 30, 0, 0);
            messageBox.Style = defaultTextBoxStyle;
            messageBox.TextWrapping = TextWrapping.Wrap;
            messageBox.AcceptsReturn = true;
            messageBox.VerticalAlignment = VerticalAlignment.Top;
            messageBox.Margin = new Thickness(defaultIndent, 33, 0, 0);
            messageBox.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(updateMessage));
            row.Children.Add(messageLabel);
            row.Children.Add(messageBox);
            propertiesGrid.Children.Add(row);
        }
    }
}
