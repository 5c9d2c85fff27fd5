/*
 * Models a group box on the properties form as an Expander. Its one setting is whether it starts
 * expanded, held in defaultExpand and mirrored by two radio buttons in the properties grid.
 * Expanding or collapsing the Expander, or checking either radio button, goes through setDefault,
 * so all three stay in step.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PropertiesManager
{
    class GroupBoxControl : PropertyManagerControl
    {
        /// <summary>
        /// Starts true, matching the Expander, which the constructor opens.
        /// </summary>
        private Boolean defaultExpand = true;
        private RadioButton defaultExpanded = new RadioButton();
        private RadioButton defaultCollapsed = new RadioButton();

        /// <summary>
        /// The Expander header shows the caption, so the base label is hidden. The Expanded and
        /// Collapsed events set the default, so opening or closing the box in the preview changes
        /// the setting.
        /// </summary>
        public GroupBoxControl(Expander groupBox) : base(Application.Current.Windows[0].FindResource("defaultGroupboxName").ToString(), groupBox)
        {
            Style labelStyle = resourceDictionary["TaskPane_ExpanderStyle"] as Style;
            groupBox.Style = labelStyle;
            groupBox.Header = getLabel();
            groupBox.IsExpanded = true;

            groupBox.AddHandler(Expander.ExpandedEvent, new RoutedEventHandler(expandDefault));
            groupBox.AddHandler(Expander.CollapsedEvent, new RoutedEventHandler(collapseDefault));

            label.Visibility = System.Windows.Visibility.Collapsed;

            setControlType(ControlType.GroupBox);

            
        }

        /// <summary>
        /// The caption lives in the Expander header, so the header is updated along with the stored
        /// label before Label is raised.
        /// </summary>
        public override void updateLabel(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            setLabel(tb.Text);
            (control as Expander).Header = tb.Text;
            Notify("Label");
        }

        public Boolean getDefualt()
        {
            return defaultExpand;
        }

        /// <summary>
        /// Checking a radio button raises Checked, which calls setDefault again with the same
        /// value. The button is already checked by then, so no further event fires. For false, the
        /// expanded button is cleared directly; for true, the collapsed button is cleared by radio
        /// grouping once both buttons share a parent panel.
        /// </summary>
        public void setDefault(Boolean expand)
        {
            defaultExpand = expand;
            defaultExpanded.IsChecked = expand;
            if (expand == true)
                defaultExpanded.IsChecked = true;
            else
                defaultCollapsed.IsChecked = true;
        }

        public void expandDefault(object sender, RoutedEventArgs e)
        {
            setDefault(true);
        }

        public void collapseDefault(object sender, RoutedEventArgs e)
        {
            setDefault(false);
        }

        /// <summary>
        /// Returns null when the Expander's content is not a Panel.
        /// </summary>
        public Panel getContentPanel()
        {
            return (control as Expander).Content as Panel;
        }

        /// <summary>
        /// The radio buttons are fields kept across rebuilds, while the label and row are created
        /// fresh on each call.
        /// </summary>
        public override void createPropertiesGrid()
        {
            base.createPropertiesGrid();

            // Hide stuff for a group box
            middleHeaderGrid.Visibility = System.Windows.Visibility.Collapsed;
            footerGrid.Visibility = System.Windows.Visibility.Collapsed;

            Grid row = new Grid();
            Label defaultLabel = new Label();
            defaultLabel.Content = Application.Current.Windows[0].FindResource("defaultLabel").ToString();
            defaultLabel.Style = defaultLabelStyle;

            defaultExpanded.VerticalAlignment = VerticalAlignment.Top;
            defaultExpanded.Content = Application.Current.Windows[0].FindResource("groupboxExpandedText").ToString();
            defaultExpanded.AddHandler(RadioButton.CheckedEvent, new RoutedEventHandler(expandDefault));
            defaultExpanded.Height = 24;
            defaultExpanded.Style = defaultRadioButtonStyle;
            // Both buttons sit in one grid cell. With a height of 24, top margins of 10 and 30
            // place the collapsed button below the expanded one.
            defaultExpanded.Margin = new Thickness(defaultIndent, 10, 0, 0);

            defaultCollapsed.VerticalAlignment = VerticalAlignment.Top;
            defaultCollapsed.Content = Application.Current.Windows[0].FindResource("groupboxCollapsedText").ToString();
            defaultCollapsed.AddHandler(RadioButton.CheckedEvent, new RoutedEventHandler(collapseDefault));
            defaultCollapsed.Height = 24;
            defaultCollapsed.Style = defaultRadioButtonStyle;
            defaultCollapsed.Margin = new Thickness(defaultIndent, 30, 0, 0);

            if (this.getDefualt() == true)
                defaultExpanded.IsChecked = true;
            else
                defaultCollapsed.IsChecked = true;

            // A WPF element can have only one parent, and adding a button that is still attached
            // elsewhere throws. The buttons are therefore detached from the row of an earlier
            // build before they join the new one.
            Panel oldRow = defaultExpanded.Parent as Panel;
            if (oldRow != null)
            {
                oldRow.Children.Remove(defaultExpanded);
                oldRow.Children.Remove(defaultCollapsed);
            }

            row.Children.Add(defaultLabel);
            row.Children.Add(defaultExpanded);
            row.Children.Add(defaultCollapsed);

            propertiesGrid.Children.Add(row);
        }

    }
}
