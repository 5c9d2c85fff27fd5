/*
 * Models a checkbox on the properties form. The wrapped CheckBox is a disabled preview whose
 * checked state and caption follow the default value and label edited in the properties grid. Two
 * strings hold the values recorded for the checked and unchecked states. Each is mirrored in a
 * TextBox, and that box's TextChanged event feeds edits back through updateStates. Two dependant
 * lists record which other controls are shown in each state, and each list is mirrored in a
 * ListBox as "label (name)" strings. The inherited currentSelectingBox picks which list add,
 * remove and keyboard commands act on; clicking a ListBox or calling setVisibleByCheckedState sets
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace PropertiesManager
{
    class CheckBoxControl : PropertyManagerControl
    {
        /// <summary>
        /// Default checked state; setDefault keeps it in step with defaultValueBox and the preview
        /// CheckBox.
        /// </summary>
        private Boolean defaultValue;
        /// <summary>
        /// Default picker whose item at index 0 is unchecked (ItemId 0) and at index 1 is checked
        /// (ItemId 1), as createPropertiesGrid builds it.
        /// </summary>
        private ComboBox defaultValueBox = new ComboBox();
        /// <summary>
        /// Value recorded for the checked state. It stays null until set, and while it is null
        /// createPropertiesGrid fills the text box from the checkedText resource.
        /// </summary>
        private string checkedValue;
        private TextBox checkedText = new TextBox();
        private string uncheckedValue;
        private TextBox uncheckedText = new TextBox();

        /// <summary>
        /// Controls shown while checked. Each entry also appears in checkedVisibleBox as its label
        /// followed by its name in parentheses, in the same order as this list.
        /// </summary>
        private List<PropertyManagerControl> checkedVisibleElements = new List<PropertyManagerControl>();
        private ListBox checkedVisibleBox = new ListBox();
        /// <summary>
        /// Controls shown while unchecked, mirrored the same way in uncheckedVisibleBox.
        /// </summary>
        private List<PropertyManagerControl> uncheckedVisibleElements = new List<PropertyManagerControl>();
        private ListBox uncheckedVisibleBox = new ListBox();

        /// <summary>
        /// The caption is a wrapping TextBlock and Height is NaN (auto), so a long label makes the
        /// checkbox taller instead of being cut off. The preview is disabled so it can't be toggled
        /// on the form. The visibility section is built here, so both dependant list boxes exist
        /// before any dependant is added.
        /// </summary>
        public CheckBoxControl(CheckBox checkBox) : base(Application.Current.Windows[0].FindResource("defaultCheckboxName").ToString(), checkBox)
        {
            TextBlock labelContent = new TextBlock();
            labelContent.TextWrapping = TextWrapping.Wrap;
            labelContent.Text = getLabel();
            (control as CheckBox).Content = labelContent;
            (control as CheckBox).Height = Double.NaN;
            (control as CheckBox).IsEnabled = false;
            (control as CheckBox).Style = defaultCheckBoxControlStyle;

            // The base label is hidden because the caption is shown inside the checkbox itself.
            label.Visibility = System.Windows.Visibility.Collapsed;

            setControlType(ControlType.CheckBox);
            createVisibilityPropertiesGrid();
        }

        public Boolean getDefualt()
        {
            return defaultValue;
        }

        /// <summary>
        /// Changing SelectedIndex raises SelectionChanged, which calls updateDefault and then
        /// setDefault again with the same value. That second call sets the index it already has,
        /// raises no further event, and so the loop stops after one round.
        /// </summary>
        public void setDefault(Boolean value)
        {
            this.defaultValue = value;
            (control as CheckBox).IsChecked = value;
            if (value == true)
                defaultValueBox.SelectedIndex = 1;
            else
                defaultValueBox.SelectedIndex = 0;
        }

        public void updateDefault(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 while createPropertiesGrid clears the items. That passing
            // selection change is ignored, so the stored default survives the rebuild.
            if (defaultValueBox.SelectedIndex != -1)
            {
                // Tests ItemId rather than the index; the two are equal because of the order in
                // which the items are added.
                if (((ItemData)defaultValueBox.SelectedItem).ItemId == 1)
                    setDefault(true);
                else
                    setDefault(false);
            }
        }

        /// <summary>
        /// Besides the stored label, the preview's TextBlock caption is updated. Raising Label lets
        /// controls that list this one as a dependant rebuild their display strings.
        /// </summary>
        public override void updateLabel(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            setLabel(tb.Text);
            ((control as CheckBox).Content as TextBlock).Text = tb.Text;

            Notify("Label");
        }

        public String getCheckedValue()
        {
            return checkedValue;
        }

        public String getUncheckedValue()
        {
            return uncheckedValue;
        }

        public void setCheckedValue(String newValue)
        {
            this.checkedValue = newValue;
            this.checkedText.Text = newValue;
        }

        public void setUncheckedValue(String newValue)
        {
            this.uncheckedValue = newValue;
            this.uncheckedText.Text = newValue;
        }

        /// <summary>
        /// Shared handler for both state text boxes. The sender decides which value is updated, and
        /// any other sender is ignored.
        /// </summary>
        public void updateStates(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == checkedText)
                setCheckedValue(tb.Text);
            else if (tb == uncheckedText)
                setUncheckedValue(tb.Text);
        }

        /// <summary>
        /// Adds, below the base rows, a default-value picker and a three-row table of state icons
        /// and editable values. The value text boxes get their handlers before their Text is
        /// assigned, so the initial text reaches checkedValue and uncheckedValue through
        /// updateStates.
        /// </summary>
        public override void createPropertiesGrid()
        {
            base.createPropertiesGrid();

            // Create the default value row
            Grid row1 = new Grid();
            Label defaultLabel = new Label();
            defaultLabel.Style = defaultLabelStyle;
            defaultLabel.Content = Application.Current.Windows[0].FindResource("defaultLabel").ToString();
            defaultLabel.Margin = new Thickness(0, 5, 0, 0);
            // Clearing sets SelectedIndex to -1, and updateDefault ignores that selection change.
            defaultValueBox.Items.Clear();
            defaultValueBox.Items.Add(new ItemData(0, Application.Current.Windows[0].FindResource("uncheckedText").ToString()));
            // Adding in this order makes each item's index equal its ItemId, which setDefault
            // relies on when it selects by index.
            defaultValueBox.Items.Add(new ItemData(1, Application.Current.Windows[0].FindResource("checkedText").ToString()));
            // Selects the item matching the stored default, so building the grid again keeps it.
            defaultValueBox.SelectedIndex = defaultValue ? 1 : 0;
            defaultValueBox.VerticalAlignment = VerticalAlignment.Top;
            defaultValueBox.Margin = new Thickness(defaultIndent, 8, 0, 0);
            defaultValueBox.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(updateDefault));
            defaultValueBox.Style = defaultComboBoxStyle;
            defaultValueBox.ItemContainerStyle = defaultComboBoxItemStyle;
            row1.Children.Add(defaultLabel);
            row1.Children.Add(defaultValueBox);

            // Create the states row
            Grid row2 = new Grid();
            // Column 0 is a fixed 38-pixel column for the state icons, and column 1 takes the
            // remaining width for the value text boxes. The three rows are the header, the checked
            // state and the unchecked state.
            ColumnDefinition imageCol = new ColumnDefinition();
            imageCol.Width = new GridLength(38);
            ColumnDefinition textBoxCol = new ColumnDefinition();
            row2.ColumnDefinitions.Add(imageCol);
            row2.ColumnDefinitions.Add(textBoxCol);
            RowDefinition rowDef1 = new RowDefinition();
            row2.RowDefinitions.Add(rowDef1);
            RowDefinition rowDef2 = new RowDefinition();
            row2.RowDefinitions.Add(rowDef2);
            RowDefinition rowDef3 = new RowDefinition();
            row2.RowDefinitions.Add(rowDef3);
            row2.VerticalAlignment = VerticalAlignment.Top;

            // Create state header
            Label imageLabel = new Label();
            Label valueLabel = new Label();
            imageLabel.Style = defaultLabelStyle;
            imageLabel.Content = Application.Current.Windows[0].FindResource("stateLabel").ToString();
            Grid.SetRow(imageLabel, 0);
            Grid.SetColumn(imageLabel, 0);
            valueLabel.Style = defaultLabelStyle;
            valueLabel.Content = Application.Current.Windows[0].FindResource("checkboxValueLabel").ToString();
            Grid.SetRow(valueLabel, 0);
            Grid.SetColumn(valueLabel, 1);


            // Create checked state
            Image checkedImage = new Image();
            checkedImage.Stretch = Stretch.None;
            BitmapImage checkedBitmapImage = new BitmapImage(new Uri(@"images\AppToolCheck.png", UriKind.Relative));
            checkedImage.Source = checkedBitmapImage;
            checkedImage.HorizontalAlignment = HorizontalAlignment.Left;
            checkedImage.VerticalAlignment = VerticalAlignment.Center;
            checkedImage.Margin = new Thickness(10, 0.5, 0, 0);
            Grid.SetRow(checkedImage, 1);
            Grid.SetColumn(checkedImage, 0);
            // NaN width lets the text box stretch to fill its column.
            checkedText.Width = Double.NaN;
            checkedText.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(updateStates));
            checkedText.Style = defaultTextBoxStyle;
            checkedText.Margin = new Thickness(0, 0.5, 0, 0);
            // Assigning Text raises updateStates; the resource text is used only when no
            // checkedValue has been set yet.
            this.checkedText.Text = checkedValue ?? Application.Current.Windows[0].FindResource("checkedText").ToString();
            Grid.SetRow(checkedText, 1);
            Grid.SetColumn(checkedText, 1);

            // Create Unchecked State
            Image uncheckedImage = new Image();
            uncheckedImage.Stretch = Stretch.None;
            BitmapImage uncheckedBitmapImage = new BitmapImage(new Uri(@"images\AppToolunCheck.png", UriKind.Relative));
            uncheckedImage.Source = uncheckedBitmapImage;
            uncheckedImage.HorizontalAlignment = HorizontalAlignment.Left;
            uncheckedImage.VerticalAlignment = VerticalAlignment.Center;
            uncheckedImage.Margin = new Thickness(10, 10, 0, 0);
            Grid.SetRow(uncheckedImage, 2);
            Grid.SetColumn(uncheckedImage, 0);
            uncheckedText.Width = Double.NaN;
            uncheckedText.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(updateStates));
            uncheckedText.Style = defaultTextBoxStyle;
            uncheckedText.Margin = new Thickness(0, 10, 0, 0);
            // Also raises updateStates; the resource text is used only when no uncheckedValue has
            // been set yet.
            this.uncheckedText.Text = uncheckedValue ?? Application.Current.Windows[0].FindResource("uncheckedText").ToString();
            Grid.SetRow(uncheckedText, 2);
            Grid.SetColumn(uncheckedText, 1);
            
            row2.Children.Add(imageLabel);
            row2.Children.Add(valueLabel);
            row2.Children.Add(checkedImage);
            row2.Children.Add(checkedText);
            row2.Children.Add(uncheckedImage);
            row2.Children.Add(uncheckedText);
            // row2 and the default controls share row1's single cell. This top margin pushes the
            // states table below the default picker instead of overlapping it.
            row2.Margin = new Thickness(0 , 36, 0, 0);

            row1.Children.Add(row2);
            propertiesGrid.Children.Add(row1);
        }

        public List<PropertyManagerControl> getCheckVisibleList()
        {
            return checkedVisibleElements;
        }

        public List<PropertyManagerControl> getUncheckedVisibleList()
        {
            return uncheckedVisibleElements;
        }

        /// <summary>
        /// Any box other than checkedVisibleBox selects the unchecked list, including when no box
        /// has been chosen yet.
        /// </summary>
        public override List<PropertyManagerControl> getCurrentVisibilityList()
        {
            if (this.currentSelectingBox == this.checkedVisibleBox)
                return checkedVisibleElements;
            else
                return uncheckedVisibleElements;
        }

        /// <summary>
        /// Undoes the glow and yellow border that selectVisible set on the current box;
        /// currentSelectingBox must already be set.
        /// </summary>
        public override void clearVisibilityHighlight()
        {
            this.currentSelectingBox.BitmapEffect = null;
            currentSelectingBox.BorderBrush = this.defaultListBoxBorderBrush;
        }

        /// <summary>
        /// Acts as a toggle on the list chosen by currentSelectingBox. A control not yet in the
        /// list is added, shown as "label (name)" and watched for changes. A control already in the
        /// list is removed through removeDependant. Choosing this control itself adds nothing and
        /// only raises VisiblitySelection.
        /// </summary>
        public override void addDependant(PropertyManagerControl newDependant)
        {
            List<PropertyManagerControl> dependants;

            if (this.currentSelectingBox == this.checkedVisibleBox)
                dependants = checkedVisibleElements;
            else
                dependants = uncheckedVisibleElements;

            if (this != newDependant)
            {
                if (!dependants.Contains(newDependant))
                {
                    dependants.Add(newDependant);
                    currentSelectingBox.Items.Add(newDependant.getLabel() + " (" + newDependant.getName() + ")");
                    // The subscription lets a deletion, or a label or name change, of the
                    // dependant update both lists through dependant_PropertyChanged.
                    newDependant.PropertyChanged += new PropertyChangedEventHandler(dependant_PropertyChanged);

                }
                else
                {
                    removeDependant(newDependant);
                }

            }
            else
            {
                Notify("VisiblitySelection");
            }
        }

        /// <summary>
        /// The ListBox entry is found by rebuilding the same "label (name)" string, so it matches
        /// only while the display strings are current. updateDependants keeps them current after
        /// label or name changes.
        /// </summary>
        public override void removeDependant(PropertyManagerControl removeDependant)
        {
            List<PropertyManagerControl> dependants;

            if (this.currentSelectingBox == this.checkedVisibleBox)
                dependants = checkedVisibleElements;
            else
                dependants = uncheckedVisibleElements;

            dependants.Remove(removeDependant);
            currentSelectingBox.Items.Remove(removeDependant.getLabel() + " (" + removeDependant.getName() + ")");

           

            // Raised after every removal, including removals addDependant makes when a control is
            // toggled off.
            Notify("VisiblitySelection");
            
        }

        /// <summary>
        /// Takes a ListBox entry string, recovers the name between the first "(" and the last ")",
        /// and removes the matching dependant from the current list. For "Width (Text3)", "(" is at
        /// 6 and ")" is at 12, so Substring(7, 5) gives "Text3". A name that matches nothing leaves
        /// the list unchanged.
        /// </summary>
        public void removeDependantByName(String dependant)
        {
            List<PropertyManagerControl> dependants;

            if (this.currentSelectingBox == this.checkedVisibleBox)
                dependants = checkedVisibleElements;
            else
                dependants = uncheckedVisibleElements;

            PropertyManagerControl toRemove = null;

            String name = dependant.Substring(dependant.IndexOf("(") + 1, dependant.LastIndexOf(")") - dependant.IndexOf("(") - 1);



            // Matches are only recorded during the loop, because removing from the list while
            // enumerating it would throw. If several dependants share the name, each is unselected
            // but only the last one is removed.
            foreach (PropertyManagerControl pmc in dependants)
            {
                if (pmc.getName().Equals(name))
                {
                    pmc.unselect();
                    toRemove = pmc;
                }
            }
            if (toRemove != null)
            {
                removeDependant(toRemove);
            }


        }

        /// <summary>
        /// Deleted drops the control from both lists and both boxes, whichever box is current. Name
        /// and Label changes rebuild both boxes, because their strings embed the label and name.
        /// Other property names are ignored.
        /// </summary>
        public override void dependant_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            PropertyManagerControl changed = sender as PropertyManagerControl;

            switch (e.PropertyName)
            {
                case "Deleted":
                    if (checkedVisibleElements.Contains(changed))
                    {
                        checkedVisibleElements.Remove(changed);
                        // The string is built from the deleted control's current label and name.
                        // It matches the entry as long as the boxes were rebuilt after the
                        // control's last rename.
                        checkedVisibleBox.Items.Remove(changed.getLabel() + " (" + changed.getName() + ")");
                    }
                    if (uncheckedVisibleElements.Contains(changed))
                    {
                        uncheckedVisibleElements.Remove(changed);
                        uncheckedVisibleBox.Items.Remove(changed.getLabel() + " (" + changed.getName() + ")");
                    }
                    break;
                case "Name":
                    updateDependants();
                    break;
                case "Label":
                    updateDependants();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Regenerates both boxes from the lists, so list order becomes display order and stale
        /// strings are replaced. Clearing the items also drops any selection in the boxes.
        /// </summary>
        public override void updateDependants()
        {
            checkedVisibleBox.Items.Clear();
            foreach (PropertyManagerControl pmc in checkedVisibleElements)
            {
                checkedVisibleBox.Items.Add(pmc.getLabel() + " (" + pmc.getName() + ")");
            }

            uncheckedVisibleBox.Items.Clear();
            foreach (PropertyManagerControl pmc in uncheckedVisibleElements)
            {
                uncheckedVisibleBox.Items.Add(pmc.getLabel() + " (" + pmc.getName() + ")");
            }
        }

        /// <summary>
        /// Chooses the target list for addDependant, removeDependant and getCurrentVisibilityList
        /// without changing any highlight.
        /// </summary>
        public void setVisibleByCheckedState(Boolean checkedState)
        {
            if (checkedState)
                currentSelectingBox = this.checkedVisibleBox;
            else
                currentSelectingBox = this.uncheckedVisibleBox;
        }

        /// <summary>
        /// Attached to PreviewMouseDown on both boxes, so clicking either one makes it the current
        /// box before the box handles the click itself. The previous box's highlight is cleared
        /// first. The new box then gets a yellow glow and border, and setVisibilitySelecting(true)
        /// is called.
        /// </summary>
        public void selectVisible(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (sender is ListBox)
            {
                clearVisibilityHighlight();
                currentSelectingBox = sender as ListBox;
                OuterGlowBitmapEffect realGlow = new OuterGlowBitmapEffect();
                realGlow.GlowSize = 5.0;
                realGlow.GlowColor = Colors.Yellow;
                realGlow.Opacity = 0.4;
                currentSelectingBox.BitmapEffect = realGlow;
                currentSelectingBox.BorderBrush = System.Windows.Media.Brushes.Yellow;
                setVisibilitySelecting(true);
            }

            
        }

        /// <summary>
        /// Delete removes the selected entries from the current box's list, or every entry when
        /// none is selected. The loops run from the end because each removal shrinks Items and
        /// SelectedItems, and counting upward would skip entries. Every key is marked handled, not
        /// only Delete.
        /// </summary>
        public override void visibilityKeyboardCommands(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                if (currentSelectingBox.SelectedItems.Count > 0)
                {
                    for (int i = currentSelectingBox.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        removeDependantByName(currentSelectingBox.SelectedItems[i].ToString());
                    }
                }
                else
                {
                    for (int i = currentSelectingBox.Items.Count - 1; i >= 0; i--)
                    {
                        removeDependantByName(currentSelectingBox.Items[i].ToString());
                    }
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Builds the advanced-options section: a title, a caption, and for each state an icon, a
        /// label and a multi-select list of dependants. Each label is bound to the Text of the
        /// matching state TextBox, so it shows the current state value as it is edited.
        /// </summary>
        public void createVisibilityPropertiesGrid()
        {
            StackPanel spanel = new StackPanel();
            TextBlock vis = new TextBlock();
            vis.Text = Application.Current.Windows[0].FindResource("advancedOptionsTitle").ToString();
            vis.Style = defaultHeaderTextBlockStyleWrap;
            vis.Margin = new Thickness(0, 10, 0, 5);
            spanel.Children.Add(vis);

            TextBlock checkedStateMessage = new TextBlock();
            checkedStateMessage.Style = defaultTextBlockStyleWrap;
            checkedStateMessage.Text = Application.Current.Windows[0].FindResource("advancedOptionsCheckboxCaption").ToString();
            checkedStateMessage.Margin = new Thickness(0, 5, 0, 0);
            spanel.Children.Add(checkedStateMessage);
            Grid checkedStateGrid = new Grid();
            ColumnDefinition checkCol1 = new ColumnDefinition();
            checkCol1.Width = new GridLength(24);
            ColumnDefinition checkCol2 = new ColumnDefinition();
            checkedStateGrid.ColumnDefinitions.Add(checkCol1);
            checkedStateGrid.ColumnDefinitions.Add(checkCol2);
            checkedStateGrid.VerticalAlignment = VerticalAlignment.Top;
            checkedStateGrid.Margin = new Thickness(0, 4.5, 0, 0);
            Image checkedImage = new Image();
            checkedImage.Stretch = Stretch.None;
            BitmapImage checkedBitmapImage = new BitmapImage(new Uri(@"images\AppToolCheck.png", UriKind.Relative));
            checkedImage.Source = checkedBitmapImage;
            checkedImage.HorizontalAlignment = HorizontalAlignment.Left;
            checkedImage.VerticalAlignment = VerticalAlignment.Top;
            checkedImage.Margin = new Thickness(10, 5, 0, 0);
            Grid.SetColumn(checkedImage, 0);
            Label checkedTextLabel = new Label();
            checkedTextLabel.Style = defaultLabelStyle;
            Binding checkedTextBinding = new Binding("Text");
            checkedTextBinding.Source = this.checkedText;
            checkedTextLabel.SetBinding(ContentControl.ContentProperty, checkedTextBinding);
            Grid.SetColumn(checkedTextLabel, 1);
            checkedStateGrid.Children.Add(checkedImage);
            checkedStateGrid.Children.Add(checkedTextLabel);
            // Multiple selection lets Delete in visibilityKeyboardCommands remove several
            // dependants at once.
            checkedVisibleBox.Height = 105;
            checkedVisibleBox.SelectionMode = System.Windows.Controls.SelectionMode.Multiple;
            checkedVisibleBox.Margin = new Thickness(10, 5, 0, 0);
            // PreviewMouseDown tunnels, so selectVisible runs before the ListBox's own mouse
            // handling.
            checkedVisibleBox.AddHandler(ListBox.PreviewMouseDownEvent, new System.Windows.Input.MouseButtonEventHandler(selectVisible));
            checkedVisibleBox.AddHandler(ListBox.KeyDownEvent, new System.Windows.Input.KeyEventHandler(visibilityKeyboardCommands));
            checkedVisibleBox.Style = defaultListBoxStyle;
            checkedVisibleBox.ItemContainerStyle = defaultListBoxItemStyle;

            Grid uncheckedStateGrid = new Grid();
            ColumnDefinition uncheckCol1 = new ColumnDefinition();
            uncheckCol1.Width = new GridLength(24);
            ColumnDefinition uncheckCol2 = new ColumnDefinition();
            uncheckedStateGrid.ColumnDefinitions.Add(uncheckCol1);
            uncheckedStateGrid.ColumnDefinitions.Add(uncheckCol2);
            uncheckedStateGrid.VerticalAlignment = VerticalAlignment.Top;
            uncheckedStateGrid.Margin = new Thickness(0, 6, 0, 0);
            Image uncheckedImage = new Image();
            uncheckedImage.Stretch = Stretch.None;
            BitmapImage uncheckedBitmapImage = new BitmapImage(new Uri(@"images\AppToolunCheck.png", UriKind.Relative));
            uncheckedImage.Source = uncheckedBitmapImage;
            uncheckedImage.HorizontalAlignment = HorizontalAlignment.Left;
            uncheckedImage.VerticalAlignment = VerticalAlignment.Top;
            uncheckedImage.Margin = new Thickness(10, 5, 0, 0);
            Grid.SetColumn(uncheckedImage, 0);
            Label uncheckedTextLabel = new Label();
            uncheckedTextLabel.Style = defaultLabelStyle;
            Binding uncheckedTextBinding = new Binding("Text");
            uncheckedTextBinding.Source = this.uncheckedText;
            uncheckedTextLabel.SetBinding(ContentControl.ContentProperty, uncheckedTextBinding);
            Grid.SetColumn(uncheckedTextLabel, 1);
            uncheckedStateGrid.Children.Add(uncheckedImage);
            uncheckedStateGrid.Children.Add(uncheckedTextLabel);
            uncheckedVisibleBox.Height = 105;
            uncheckedVisibleBox.SelectionMode = System.Windows.Controls.SelectionMode.Multiple;
            uncheckedVisibleBox.Margin = new Thickness(10, 5, 0, 0);
            uncheckedVisibleBox.AddHandler(ListBox.PreviewMouseDownEvent, new System.Windows.Input.MouseButtonEventHandler(selectVisible));
            uncheckedVisibleBox.AddHandler(ListBox.KeyDownEvent, new System.Windows.Input.KeyEventHandler(visibilityKeyboardCommands));
            uncheckedVisibleBox.Style = defaultListBoxStyle;
            uncheckedVisibleBox.ItemContainerStyle = defaultListBoxItemStyle;

            spanel.Children.Add(checkedStateGrid);
            spanel.Children.Add(checkedVisibleBox);
            spanel.Children.Add(uncheckedStateGrid);
            spanel.Children.Add(uncheckedVisibleBox);

            propertiesGrid.Children.Add(spanel);
        }



    }
}
