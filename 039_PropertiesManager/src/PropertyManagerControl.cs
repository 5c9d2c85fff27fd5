/*
 * Holds what every designer control shares. The constructor reads named styles from the first
 * window's resources and puts the given WPF element under a text label. The label and element sit
 * inside a selection border in an element grid. It also builds a properties panel with header,
 * middle, body and footer parts. createPropertiesGrid fills the header with caption and name
 * boxes, the middle with a separator and the footer with the apply-to radios; derived types add
 * body rows through createRow. Edits in those boxes go through the set methods and raise
 * PropertyChanged with a property name. The dependant and visibility members are empty here, for
 * derived types to override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PropertiesManager
{
    /// <summary>
    /// Base of every designer control: wraps the previewed WPF element in an element grid
    /// (grid, selection border, panel with label and element) and builds the panel of properties
    /// shown when the control is selected (caption and name, the type's own rows, apply-to).
    /// </summary>
    public class PropertyManagerControl : INotifyPropertyChanged
    {
        /// <summary>
        /// PMPage marks the sheet itself; PropertyManagerPaneControl sets it.
        /// </summary>
        public enum ControlType { GroupBox, TextBox, NumericCtrl, CheckBox, ComboBox, RadioButton, PMPage }

        /// <summary>
        /// Global is the starting value; the footer radios choose between the two.
        /// </summary>
        public enum ApplyTo { Global, Config }

        public event PropertyChangedEventHandler PropertyChanged;

        public ListBox currentSelectingBox;

        /// <summary>
        /// The previewed element; when it is null, the preview shows only the label.
        /// </summary>
        protected FrameworkElement control;
        protected ResourceDictionary resourceDictionary;
        protected TextBlock label = new TextBlock();
        protected Grid headerGrid = new Grid();
        protected Grid middleHeaderGrid = new Grid();
        protected StackPanel propertiesGrid = new StackPanel();
        protected Grid footerGrid = new Grid();
        /// <summary>
        /// Left margin that createRow gives every field, leaving room for the label sharing its
        /// grid cell.
        /// </summary>
        protected double defaultIndent = 70;

        protected Style defaultTextBoxStyle;
        protected Style defaultLabelStyle;
        protected Style defaultComboBoxStyle;
        protected Style defaultComboBoxItemStyle;
        protected Style defaultRadioButtonStyle;
        protected Style defaultCheckBoxStyle;
        protected Style defaultCheckBoxControlStyle;
        protected Style defaultButtonStyle;
        protected Style defaultListBoxStyle;
        protected Style defaultListBoxItemStyle;
        protected Style defaultHeaderTextBlockStyleWrap;
        protected Style defaultTextBlockStyleWrap;
        protected ControlTemplate defaultScrollViewerTemplate;
        protected Brush defaultListBoxBorderBrush = Brushes.Gray;

        private string name;
        /// <summary>
        /// Name held before the last setName, read by revertName.
        /// </summary>
        private string previousName;
        private string labelText;
        private ControlType controlType;
        private ApplyTo configuration = ApplyTo.Global;
        /// <summary>
        /// Flag for derived types; setting it through setVisibilitySelecting raises a change
        /// notification.
        /// </summary>
        private bool visibilitySelecting;
        private PropertyManagerPaneControl currentPane;

        /// <summary>
        /// Root that a layout places; it holds the selection border, whose brush select and
        /// unselect switch.
        /// </summary>
        private Grid elementGrid = new Grid();
        private Border selectionBorder = new Border();
        private StackPanel propertiesPanel = new StackPanel();
        private TextBox captionBox = new TextBox();
        private TextBox nameBox = new TextBox();
        private StackPanel configurationPanel = new StackPanel();
        private RadioButton globalRadio = new RadioButton();
        private RadioButton configRadio = new RadioButton();

        public PropertyManagerControl(string name, FrameworkElement control)
        {
            this.name = name;
            this.previousName = name;
            this.labelText = name;
            this.control = control;

            // Styles come from the builder window's resources; a key that is not there leaves the
            // WPF default look.
            resourceDictionary = Application.Current.Windows[0].Resources;
            defaultTextBoxStyle = resourceDictionary["TaskPane_TextBoxStyle"] as Style;
            defaultLabelStyle = resourceDictionary["Attribute_LabelStyle"] as Style;
            defaultComboBoxStyle = resourceDictionary["Attribute_ComboBoxStyle"] as Style;
            defaultComboBoxItemStyle = resourceDictionary["Attribute_ComboBoxItemStyle"] as Style;
            defaultRadioButtonStyle = resourceDictionary["Attribute_RadioButtonStyle"] as Style;
            defaultCheckBoxStyle = resourceDictionary["Attribute_CheckBoxStyle"] as Style;
            defaultCheckBoxControlStyle = resourceDictionary["TaskPane_CheckBoxStyle"] as Style;
            defaultButtonStyle = resourceDictionary["Attribute_ButtonStyle"] as Style;
            defaultListBoxStyle = resourceDictionary["Attribute_ListBoxStyle"] as Style;
            defaultListBoxItemStyle = resourceDictionary["Attribute_ListBoxItemStyle"] as Style;
            defaultHeaderTextBlockStyleWrap = resourceDictionary["Attribute_HeaderTextBlockStyleWrap"] as Style;
            defaultTextBlockStyleWrap = resourceDictionary["Attribute_TextBlockStyleWrap"] as Style;
            defaultScrollViewerTemplate = resourceDictionary["Attribute_ScrollViewerTemplate"] as ControlTemplate;

            // element grid -> selection border -> panel with the label above the element
            label.Text = labelText;
            label.TextWrapping = TextWrapping.Wrap;
            StackPanel content = new StackPanel();
            content.Children.Add(label);
            if (control != null)
            {
                content.Children.Add(control);
            }
            // A transparent one-pixel border is always present, so turning it orange in select
            // does not change the preview's size.
            selectionBorder.BorderThickness = new Thickness(1);
            selectionBorder.BorderBrush = Brushes.Transparent;
            selectionBorder.Child = content;
            elementGrid.Children.Add(selectionBorder);

            // The four parts show in this order; the pane control collapses header, middle and
            // footer so that only its body shows.
            propertiesPanel.Children.Add(headerGrid);
            propertiesPanel.Children.Add(middleHeaderGrid);
            propertiesPanel.Children.Add(propertiesGrid);
            propertiesPanel.Children.Add(footerGrid);

            // Built once here; the controls set their values in the rows it creates right after
            // construction.
            createPropertiesGrid();
        }

        public String getName()
        {
            return name;
        }

        public void setName(String newName)
        {
            // previousName is overwritten on every call, so revertName steps back just one name.
            // For example, with name A, setName(B) leaves previous A; revertName gives A with
            // previous B, and a second revertName gives B again.
            previousName = name;
            name = newName;
            // This does not loop back, because updateName runs only on lost focus and only when
            // the box differs from name.
            nameBox.Text = newName;
        }

        /// <summary>
        /// Goes back to the name held before the last setName, e.g. after a duplicate was typed.
        /// </summary>
        public void revertName()
        {
            setName(previousName);
        }

        public String getLabel()
        {
            return labelText;
        }

        public void setLabel(String newLabel)
        {
            labelText = newLabel;
            label.Text = newLabel;
            // Skipped when the caption box already holds the text, as when the change came from
            // typing in it.
            if (captionBox.Text != newLabel)
            {
                captionBox.Text = newLabel;
            }
        }

        public ControlType getControlType()
        {
            return controlType;
        }

        public void setControlType(ControlType type)
        {
            controlType = type;
        }

        public ApplyTo getConfiguration()
        {
            return configuration;
        }

        public void setConfiguration(ApplyTo applyTo)
        {
            configuration = applyTo;
            // A radio that goes from unchecked to checked raises updateConfiguration, which sets
            // configuration again and raises a Configuration notification.
            globalRadio.IsChecked = applyTo == ApplyTo.Global;
            configRadio.IsChecked = applyTo == ApplyTo.Config;
        }

        public void setConfigurationVisibility(bool visible)
        {
            // Collapsed removes the apply-to rows from the layout, not just from sight.
            configurationPanel.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public Grid getElementGrid()
        {
            return elementGrid;
        }

        public FrameworkElement getUIElement()
        {
            return control;
        }

        public void setCurrentPane(PropertyManagerPaneControl pane)
        {
            currentPane = pane;
        }

        public void setKeyboardEvent(KeyEventHandler handler)
        {
            // Key presses anywhere inside the properties panel bubble up to handler.
            propertiesPanel.AddHandler(Keyboard.KeyDownEvent, handler);
        }

        public void select()
        {
            selectionBorder.BorderBrush = Brushes.Orange;
        }

        public void unselect()
        {
            selectionBorder.BorderBrush = Brushes.Transparent;
        }

        public bool isVisibilitySelecting()
        {
            return visibilitySelecting;
        }

        public void setVisibilitySelecting(bool selecting)
        {
            visibilitySelecting = selecting;
            Notify("VisiblitySelection");
        }

        /// <summary>
        /// Puts this control's properties panel into parent, taking it out of the panel that
        /// showed it before.
        /// </summary>
        public void ShowPropertiesGrid(Panel parent)
        {
            // A WPF element can have only one parent, so the panel is detached from the previous
            // panel before it is added to the new one.
            Panel oldParent = propertiesPanel.Parent as Panel;
            if (oldParent != null)
            {
                oldParent.Children.Remove(propertiesPanel);
            }
            parent.Children.Add(propertiesPanel);
        }

        public void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Caption and name rows, a separator, and the apply-to choice; each type adds its own rows
        /// to propertiesGrid.
        /// </summary>
        public virtual void createPropertiesGrid()
        {
            // The caption and name rows share one stack panel so that both sit in the header part.
            StackPanel captionRows = new StackPanel();
            captionRows.Children.Add(createRow("captionLabel", captionBox));
            captionBox.Text = labelText;
            captionBox.Style = defaultTextBoxStyle;
            // Caption edits apply on every keystroke, while name edits apply only when the name
            // box loses focus, through updateName.
            captionBox.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(updateLabel));
            captionRows.Children.Add(createRow("propNameLabel", nameBox));
            nameBox.Text = name;
            nameBox.Style = defaultTextBoxStyle;
            nameBox.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(updateName));
            headerGrid.Children.Add(captionRows);

            Path separator = new Path();
            separator.Stroke = Brushes.Gray;
            separator.Data = Geometry.Parse("M0,0 L200,0");
            separator.Margin = new Thickness(0, 5, 0, 5);
            middleHeaderGrid.Children.Add(separator);

            globalRadio.Content = Application.Current.Windows[0].FindResource("applyToGlobalText").ToString();
            globalRadio.Style = defaultRadioButtonStyle;
            // Matches the Global starting value of configuration.
            globalRadio.IsChecked = true;
            globalRadio.AddHandler(RadioButton.CheckedEvent, new RoutedEventHandler(updateConfiguration));
            configRadio.Content = Application.Current.Windows[0].FindResource("applyToConfigText").ToString();
            configRadio.Style = defaultRadioButtonStyle;
            configRadio.AddHandler(RadioButton.CheckedEvent, new RoutedEventHandler(updateConfiguration));
            StackPanel radios = new StackPanel();
            radios.Children.Add(globalRadio);
            radios.Children.Add(configRadio);
            configurationPanel.Children.Add(createRow("applyToLabel", radios));
            footerGrid.Children.Add(configurationPanel);
        }

        /// <summary>
        /// A row of the properties panel: the label named by labelKey with the field beside it.
        /// </summary>
        protected Grid createRow(string labelKey, FrameworkElement field)
        {
            Grid row = new Grid();
            Label rowLabel = new Label();
            // labelKey names a string resource of the first window; FindResource throws if the key
            // is missing.
            rowLabel.Content = Application.Current.Windows[0].FindResource(labelKey).ToString();
            rowLabel.Style = defaultLabelStyle;
            // The label and field share the row's single cell, and this left margin keeps the
            // field clear of the label. It replaces any margin the field already had.
            field.Margin = new Thickness(defaultIndent, 3, 0, 0);
            row.Children.Add(rowLabel);
            row.Children.Add(field);
            return row;
        }

        private void updateName(object sender, RoutedEventArgs e)
        {
            // Only a real change is applied, so leaving the box with the same name raises no Name
            // notification.
            if (nameBox.Text != name)
            {
                setName(nameBox.Text);
                Notify("Name");
            }
        }

        private void updateConfiguration(object sender, RoutedEventArgs e)
        {
            // Both radios share this handler, and any sender other than configRadio counts as
            // Global.
            configuration = sender == configRadio ? ApplyTo.Config : ApplyTo.Global;
            Notify("Configuration");
        }

        /// <summary>
        /// An editable list of the document properties a text default can link to, each shown in
        /// brackets, e.g. "[Mass]"; picking one marks the default as a property link.
        /// </summary>
        protected ComboBox getValueListControl()
        {
            ComboBox valueList = new ComboBox();
            valueList.IsEditable = true;
            valueList.Style = defaultComboBoxStyle;
            valueList.ItemContainerStyle = defaultComboBoxItemStyle;
            // Document values come first, then system properties, each wrapped in brackets.
            foreach (String value in GlobalData.valueListTranslated)
            {
                valueList.Items.Add("[" + value + "]");
            }
            foreach (String value in GlobalData.sysPropsValueListTranslated)
            {
                valueList.Items.Add("[" + value + "]");
            }
            return valueList;
        }

        public virtual void updateLabel(object sender, TextChangedEventArgs e)
        {
            // The base keeps the preview label and the caption box in step, then notifies Label;
            // overrides see every caption keystroke.
            TextBox tb = sender as TextBox;
            setLabel(tb.Text);
            Notify("Label");
        }

        public virtual void addDependant(PropertyManagerControl newDependant)
        {
        }

        public virtual void removeDependant(PropertyManagerControl removeDependant)
        {
        }

        public virtual void updateDependants()
        {
        }

        /// <summary>
        /// Controls that show no other controls have an empty list.
        /// </summary>
        public virtual List<PropertyManagerControl> getCurrentVisibilityList()
        {
            return new List<PropertyManagerControl>();
        }

        public virtual void clearVisibilityHighlight()
        {
        }

        public virtual void dependant_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public virtual void visibilityKeyboardCommands(object sender, KeyEventArgs e)
        {
        }
    }
}
