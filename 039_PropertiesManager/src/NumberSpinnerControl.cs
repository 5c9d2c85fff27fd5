/*
 * Models a number field for the designer. The constructor splits the given grid into a text column
 * and an auto-width arrow column, then places a disabled text box and two arrow glyphs in them as
 * the preview. The base constructor calls the overridden createPropertiesGrid, which adds a
 * default-value row. setDefault keeps the stored default, the preview text and that row's box in
 * step, and typing in the box calls setDefault again.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PropertiesManager
{
    /// <summary>
    /// Designer model of a number field: the preview is a text box with up and down arrows
    /// showing the default value.
    /// </summary>
    public class NumberSpinnerControl : PropertyManagerControl
    {
        private string defaultValue = "";
        private TextBox valueText = new TextBox();
        /// <summary>
        /// Field initializers run before the base constructor, so this box already exists when the
        /// base calls the overridden createPropertiesGrid.
        /// </summary>
        private TextBox defaultValueBox = new TextBox();

        public NumberSpinnerControl(Grid spinner)
            : base(Application.Current.Windows[0].FindResource("defaultNumberName").ToString(), spinner)
        {
            ColumnDefinition textColumn = new ColumnDefinition();
            ColumnDefinition arrowColumn = new ColumnDefinition();
            arrowColumn.Width = GridLength.Auto;
            spinner.ColumnDefinitions.Add(textColumn);
            spinner.ColumnDefinitions.Add(arrowColumn);
            valueText.IsEnabled = false;
            valueText.Style = defaultTextBoxStyle;
            StackPanel arrows = new StackPanel();
            arrows.Children.Add(new TextBlock { Text = "\u25B2", FontSize = 6 });
            arrows.Children.Add(new TextBlock { Text = "\u25BC", FontSize = 6 });
            Grid.SetColumn(arrows, 1);
            spinner.Children.Add(valueText);
            spinner.Children.Add(arrows);

            setControlType(ControlType.NumericCtrl);
        }

        public String getDefualt()
        {
            return defaultValue;
        }

        public void setDefault(String newValue)
        {
            defaultValue = newValue;
            valueText.Text = newValue;
            // The box is skipped when it already holds the value, as when the change came from
            // typing in it.
            if (defaultValueBox.Text != newValue)
            {
                defaultValueBox.Text = newValue;
            }
        }

        private void updateDefault(object sender, TextChangedEventArgs e)
        {
            setDefault(defaultValueBox.Text);
        }

        public override void createPropertiesGrid()
        {
            base.createPropertiesGrid();
            defaultValueBox.Style = defaultTextBoxStyle;
            defaultValueBox.VerticalAlignment = VerticalAlignment.Top;
            defaultValueBox.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(updateDefault));
            propertiesGrid.Children.Add(createRow("defaultLabel", defaultValueBox));
        }
    }
}
