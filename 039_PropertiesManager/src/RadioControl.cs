using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Data;

namespace PropertiesManager
{
    class RadioControl : PropertyManagerControl
    {
        private string defaultValue;
        private TextBox optionalLabel;
        private TextBox optionalValue;
        private RadioItem optionalItem;
        private //Holds radio to update visible list in select
        RadioItem currentVisibilityRadio;
        private //Holds alll dependants at once
        Grid valuesGrid = new Grid();
        private //Holds drop down for selecting qunatity
        ComboBox qtyComboBox = new ComboBox();
        private //Holds visibility options
        StackPanel visibilityGrid = new StackPanel();
        private //Holds label text boxes, linked to values text boxes
        Dictionary<TextBox, RadioItem> radioLabels = new Dictionary<TextBox, RadioItem>();
        private //Holds value text boxes, linked to label text boxes
        Dictionary<TextBox, RadioItem> radioValues = new Dictionary<TextBox, RadioItem>();
        private //Holds the visibility control elements(lists), linked
        Dictionary<RadioItem, List<PropertyManagerControl>> radioVisibleElements = new Dictionary<RadioItem, List<PropertyManagerControl>>();
        private //Holds the visibility list in the radio visibility properties
        Dictionary<RadioItem, ListBox> radioVisibleList = new Dictionary<RadioItem, ListBox>();
        /// <summary>
        /// Constructor, should only be called once for initialization of properites, called and returned by PropertyManagerControl.
        /// </summary>
        /// <param name="numberOfRadios"></param>
        public RadioControl(int numberOfRadios):base(Application.Current.Windows[0].FindResource("defaultRadioName").ToString(),new StackPanel())
        {
            // The base constructor was given a new StackPanel as the control, so this cast holds;
            // the three radio buttons are stacked in it.
            StackPanel radios = control as StackPanel;//Casting datatype here
            radios.Background = new SolidColorBrush(Color.FromScRgb(0,255,255,255));
            // All three radios and their label and value boxes are always built; a two-option
            // group only hides the third, so switching back to three restores its old label and
            // value.
            for (int i = 1; i <= 3; i++)//There is max of 3 radio's
            {
                //Create radio objects first all labeled generic
                RadioItem radiobox = createRadioItem(Application.Current.Windows[0].FindResource("defaultRadioPrefix").ToString()+i);
                radios.Children.Add(radiobox.getItemRadio());
                RowDefinition rd = new RowDefinition();
                valuesGrid.RowDefinitions.Add(rd);
                TextBox labelTextBox = createRadioLabelBox(radiobox);
                TextBox valueBox = createRadioValueBox(radiobox);
                //Setting columns and rows here, only have to do this once
                Grid.SetRow(labelTextBox, i);
                Grid.SetColumn(labelTextBox, 0);
                Grid.SetRow(valueBox, i);
                Grid.SetColumn(valueBox, 1);
                valuesGrid.Children.Add(labelTextBox);
                valuesGrid.Children.Add(valueBox);
                radioLabels.Add(labelTextBox, radiobox);
                radioValues.Add(valueBox, radiobox);
                // The first radio starts checked so the group always shows a selection.
                if (i == 1)
                    radiobox.getItemRadio().IsChecked = true;
                //Add 3Rd as optional and will be visibility false as soon as User selects 2 radio in dropdown....
                if (i == 3)
                {
                    optionalLabel = labelTextBox;
                    optionalValue = valueBox;
                    optionalItem = radiobox;
                }
            }
            radios.Height = Double.NaN;
            this.setControlType(ControlType.RadioButton);
            // visibilityGrid goes into propertiesGrid before it is filled;
            // createVisibilityPropertiesGrid only clears and refills its children.
            this.propertiesGrid.Children.Add(visibilityGrid);
            //Create Visibility Grid, calls methods that dynamically create dependants as well
            createVisibilityPropertiesGrid();
            updateRadioQty(numberOfRadios);
        }
        //Various get and set methods

        /// <summary>
        /// Create a radio control object, the datstructure for holding all radio properties
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public RadioItem createRadioItem(string name)
        {
            RadioItem anItem = new RadioItem();
            anItem.setItemLabel(name);
            // The button shows a wrapping TextBlock rather than a plain string so
            // createRadioLabelBox can bind that block's Text to the label box.
            RadioButton aButton = new RadioButton();
            TextBlock aBlock = new TextBlock();
            aBlock.TextWrapping = TextWrapping.Wrap;
            aBlock.Text = anItem.getItemLabel();
            aButton.Content = aBlock;
            anItem.setItemRadio(aButton);
            return anItem;
        }

        /// <summary>
        /// For labels, binds them together
        /// </summary>
        /// <param name="radioItem"></param>
        /// <returns></returns>
        public TextBox createRadioLabelBox(RadioItem radioItem)
        {
            TextBox itemLabel = new TextBox();
            itemLabel.Width = Double.NaN;
            itemLabel.Text = radioItem.getItemLabel();
            itemLabel.AddHandler(TextBox.TextChangedEvent,new TextChangedEventHandler(this.updateRadioLabel));
            itemLabel.Style = defaultTextBoxStyle;
            itemLabel.Height = 18.6;
            itemLabel.Margin = new Thickness(3, -.5, 0, 0);
            //Binding
            Binding labelBinding = new Binding("Text");
            labelBinding.Source = itemLabel;
            (radioItem.getItemRadio().Content as TextBlock).SetBinding(TextBlock.TextProperty, labelBinding);
            return itemLabel;
        }
        /// <summary>
        /// Create a radio value box to enter a value that is returned for out excel output
        /// </summary>
        /// <param name="radioItem"></param>
        /// <returns></returns>
        public TextBox createRadioValueBox(RadioItem radioItem)
        {
            TextBox valueBox = new TextBox();
            valueBox.Text = radioItem.getItemValue();
            valueBox.AddHandler(TextBox.TextChangedEvent,new TextChangedEventHandler(this.updateRadioValue));
            valueBox.Margin = new Thickness(-1, -1, 0, 0);
            valueBox.Style = defaultTextBoxStyle;
            return valueBox;
        }
        /// <summary>
        /// For loading radios from an xml file
        /// </summary>
        /// <param name="labelsAndValues"></param>
        public void loadRadios(NameValueCollection labelsAndValues)
        {
            // Labels and values are matched by position, in the order the boxes went into
            // radioLabels and radioValues. More than three keys in the collection runs past the
            // three-slot arrays.
            int i = 0;
            TextBox[] labelKeys = new TextBox[3];
            radioLabels.Keys.CopyTo(labelKeys, 0);
            TextBox[] valueKeys = new TextBox[3];
            radioValues.Keys.CopyTo(valueKeys, 0);
            foreach (string s in labelsAndValues.Keys)
            {
                TextBox currentLabelBox = labelKeys[i];
                RadioItem currentLabelItem = this.radioLabels[currentLabelBox];
                currentLabelItem.setItemLabel(s);
                currentLabelBox.Text = s;
                string value = labelsAndValues[s];
                TextBox currentValueBox = valueKeys[i];
                RadioItem currentValueItem = this.radioLabels[currentLabelBox];
                currentValueBox.Text = value;
                currentValueItem.setItemValue(value);
                // The third pair loaded becomes the optional one that updateRadioQty hides or
                // shows.
                if (i == 2)
                {
                    this.optionalLabel= currentLabelBox;
                    this.optionalValue= currentValueBox;
                    this.optionalItem = currentLabelItem;
                }
                i++;
            }
        }

        public string getDefualt()
        {
            return defaultValue;
        }
        public void setDefault(string value)
        {
            defaultValue = value;
        }
        public void updateRadioDefault(Object sender, MouseButtonEventArgs e)
        {

        }
        public Dictionary<TextBox,RadioItem>.ValueCollection getRadioValues()
        {
            return radioLabels.Values;
        }
        /// <summary>
        /// Updates labels and values with called by event handler from text boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void updateRadioLabel(Object sender, TextChangedEventArgs e)
        {
            TextBox targetBox = sender as TextBox;
            if (radioLabels.ContainsKey(targetBox))
            {
                RadioItem r = radioLabels[targetBox];
                r.setItemLabel(targetBox.Text);
                
            }
        }
        /// <summary>
        /// Updates labels and values with called by event handler from text boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void updateRadioValue(Object sender, TextChangedEventArgs e)
        {
            TextBox targetBox = sender as TextBox;
            if (radioValues.ContainsKey(targetBox))
            {
                RadioItem r = radioValues[targetBox];
                r.setItemValue(targetBox.Text);
            }
        }
        /// <summary>
        /// Actually controls what radios are in the grid, hides dependants and radios that are currently not in use
        /// </summary>
        /// <param name="size"></param>
        public void updateRadioQty(int size)
        {
            // Any size other than 2 or 3 changes nothing.
            if (size == 2)
            {
                optionalLabel.Visibility = System.Windows.Visibility.Hidden;
                // With two radios the third box leaves radioLabels, so setRadioVisible,
                // getRadioValues and a rebuilt visibility grid stop seeing it. Its RadioItem keeps
                // its label, which is written back into the box when switching to 3.
                this.radioLabels.Remove(optionalLabel);
                optionalLabel.Clear();
                optionalValue.Visibility= System.Windows.Visibility.Hidden;
                this.radioValues.Remove(optionalValue);
                optionalItem.getItemRadio().Visibility = System.Windows.Visibility.Hidden;//This shouldn't be necessary...
                // This puts the combo box in step when the change came from code. If the change
                // came from the combo box, the new value is the same and selection does not change
                // again.
                qtyComboBox.SelectedIndex = 0;
            }
            else if (size == 3)
            {
                optionalLabel.Visibility = System.Windows.Visibility.Visible;
                optionalLabel.Text = optionalItem.getItemLabel();
                optionalValue.Visibility = System.Windows.Visibility.Visible;
                optionalItem.getItemRadio().Visibility = System.Windows.Visibility.Visible;//Shouldn't be necessary...
                qtyComboBox.SelectedIndex = 1;
                // This guard stops a duplicate-key exception when 3 is picked while the third
                // radio is already in the lookups, for example at start-up or when 3 is picked
                // twice.
                if (!radioLabels.ContainsValue(optionalItem))
                {
                    this.radioLabels.Add(optionalLabel,optionalItem);
                    this.radioValues.Add(optionalValue, optionalItem);
                }
            }
        }
        /// <summary>
        /// ComboBox action listener, updates the radio quantity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void updateQty(Object sender, SelectionChangedEventArgs e)
        {
            // The items are the strings "2" and "3", so the parsed value is always 2 or 3.
            updateRadioQty(Int32.Parse(qtyComboBox.SelectedValue.ToString()));
        }
        /// <summary>
        /// Creates the label, value,label box, value box fields (qty box and labels created here)
        /// </summary>
        public override void createPropertiesGrid()
        {
            base.createPropertiesGrid();
            Grid temp = new Grid();
            Label tempLabel = new Label();
            tempLabel.Style = defaultLabelStyle;
            tempLabel.Content = Application.Current.Windows[0].FindResource("quantityLabel").ToString();
            tempLabel.Margin = new Thickness(0, 5, 0, 0);
            qtyComboBox.Items.Add("2");
            qtyComboBox.Items.Add("3");
            // Index 1 means three radios, matching the three built in the constructor. The change
            // handler is attached after this line, so setting it here does not call
            // updateRadioQty.
            qtyComboBox.SelectedIndex = 1;
            qtyComboBox.VerticalAlignment = VerticalAlignment.Top;
            qtyComboBox.Margin = new Thickness(defaultIndent, 8, 0, 0);
            qtyComboBox.AddHandler(ComboBox.SelectionChangedEvent,new SelectionChangedEventHandler(this.updateQty));
            qtyComboBox.Style = defaultComboBoxStyle;
            temp.Children.Add(tempLabel);
            temp.Children.Add(qtyComboBox);
            //Value box controls
            Label valueLabel = new Label();
            Label labelLabel = new Label();
            ColumnDefinition col1 = new ColumnDefinition();
            ColumnDefinition col2 = new ColumnDefinition();
            valuesGrid.ColumnDefinitions.Add(col1);
            valuesGrid.ColumnDefinitions.Add(col2);
            RowDefinition rowDef = new RowDefinition();
            valuesGrid.RowDefinitions.Add(rowDef);
            valuesGrid.VerticalAlignment = VerticalAlignment.Top;
            labelLabel.Content = Application.Current.Windows[0].FindResource("radioLabelText").ToString();
            labelLabel.Style = defaultLabelStyle;
            Grid.SetRow(labelLabel, 0);
            Grid.SetColumn(labelLabel, 0);
            valueLabel.Content = Application.Current.Windows[0].FindResource("radioValueText").ToString();
            valueLabel.Style = defaultLabelStyle;
            Grid.SetRow(valueLabel, 0);
            Grid.SetColumn(valueLabel, 1);
            valuesGrid.Children.Add(labelLabel);
            valuesGrid.Children.Add(valueLabel);
            valuesGrid.Margin = new Thickness(0, 35, 0, 0);
            temp.Children.Add(valuesGrid);//This is all the values grid stuff
            this.propertiesGrid.Children.Add(temp);
        }
        /// <summary>
        /// Get the visibility list for a certain radio
        /// </summary>
        /// <param name="anItem"></param>
        /// <returns></returns>
        public List<PropertyManagerControl> getRadioVisibleList(RadioItem anItem)
        {
            return radioVisibleElements[anItem];
        }
        /// <summary>
        /// Get the current visibile listtt
        /// </summary>
        /// <returns></returns>
        public override List<PropertyManagerControl> getCurrentVisibilityList()
        {
            // Throws if no visibility list has been picked yet, because currentVisibilityRadio is
            // still null.
            return radioVisibleElements[currentVisibilityRadio];
        }
        /// <summary>
        /// Must clear the highlighting of a radio object, or else it will still glow when one selects visiblility for a different radio...
        /// </summary>
        public override void clearVisibilityHighlight()
        {
            if (currentVisibilityRadio!=null)
            {
                ListBox currentBox = radioVisibleList[currentVisibilityRadio];
                currentBox.BitmapEffect = null;
                currentBox.BorderBrush = defaultListBoxBorderBrush;
            }
        }
        /// <summary>
        /// A listener to add current select item to the proper list that is visbile based on a specific radio being chosen in the visiblity editing menu
        /// </summary>
        /// <param name="newDependant"></param>
        public override void addDependant(PropertyManagerControl newDependant)
        {
            List<PropertyManagerControl> listForHighlightedRadio = radioVisibleElements[currentVisibilityRadio];
            // A control listed as its own dependant would subscribe to its own PropertyChanged and
            // feed back into itself.
            if (!ReferenceEquals(this, newDependant))//This must be done or else caused an infinite loop when a user selects "this" as a dependant
            {
                // Adding a control that is already in the list toggles it off, so one click both
                // adds and removes.
                if (!listForHighlightedRadio.Contains(newDependant))
                {
                    listForHighlightedRadio.Add(newDependant);
                    // The list box text "label (name)" is the key that removeDependant and
                    // removeDependantByName use to find the entry again.
                    this.currentSelectingBox.Items.Add(newDependant.getLabel() + " (" + newDependant.getName() + ")");
                    newDependant.PropertyChanged += new PropertyChangedEventHandler(this.dependant_PropertyChanged);
                }
                else
                    removeDependant(newDependant);
            }
            else//Visiblity is dependant on itself, so it will always be visible...
                Notify("VisiblitySelection");
        }
        /// <summary>
        /// Removes a dependant from the current visibility list and its list box
        /// </summary>
        /// <param name="removeDependant"></param>
        public override void removeDependant(PropertyManagerControl removeDependant)
        {
            List<PropertyManagerControl> listForHighlightedRadio = radioVisibleElements[currentVisibilityRadio];
            listForHighlightedRadio.Remove(removeDependant);
            this.currentSelectingBox.Items.Remove(removeDependant.getLabel() + " (" + removeDependant.getName() + ")");
            this.Notify("VisiblitySelection");//This forces accurate display all the time
        }
        /// <summary>
        /// Removes a dependant by name
        /// </summary>
        /// <param name="dependant"></param>
        public void removeDependantByName(string dependant)
        {
            List<PropertyManagerControl> listForHighlightedRadio = radioVisibleElements[currentVisibilityRadio];
            PropertyManagerControl target = null;
            // The name is taken from between the first "(" and the last ")", so a label that
            // itself contains brackets still gives the right name.
            string name = dependant.Substring(dependant.IndexOf("(") + 1, (dependant.LastIndexOf(")") - dependant.IndexOf("(")) - 1);
            foreach (PropertyManagerControl control in listForHighlightedRadio)
            {
                if (control.getName().Equals(name))
                {
                    control.unselect();
                    target = control;
                }
            }
            if (target != null)
                this.removeDependant(target);
        }
        
        /// <summary>
        /// Listner for dependants, updates visibility list in real time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void dependant_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            PropertyManagerControl dependantSource = sender as PropertyManagerControl;//Must cast so that we can refer to this sourc by its reference for the remove call
            switch (e.PropertyName)
            {
                case "Deleted":
                    // A deleted control is taken out of every radio's list, not only the
                    // highlighted one.
                    foreach (KeyValuePair<RadioItem, List<PropertyManagerControl>> listGrouping in this.radioVisibleElements)
                    {
                        if (listGrouping.Value.Contains(dependantSource))
                        {
                            listGrouping.Value.Remove(dependantSource);
                            this.radioVisibleList[listGrouping.Key].Items.Remove(dependantSource.getLabel() + " (" + dependantSource.getName() + ")");
                        }
                    } break;
                case "Name":
                    updateDependants(); break;
                case "Label":
                    updateDependants(); break;
            }
        }
        /// <summary>
        /// Updates dependants
        /// </summary>
        public override void updateDependants()
        {
            foreach (KeyValuePair<RadioItem, ListBox> keyVal in radioVisibleList)
            {
                List<PropertyManagerControl> currentList = radioVisibleElements[keyVal.Key];
                ListBox currentListBox = keyVal.Value;
                currentListBox.Items.Clear();
                foreach (PropertyManagerControl control in currentList)
                    currentListBox.Items.Add(control.getLabel() + " (" + control.getName() + ")");
            }
        }
        /// <summary>
        /// Parses label and sets the visibility list based on it
        /// </summary>
        /// <param name="itemLabel"></param>
        public void setRadioVisible(string itemLabel)
        {
            // Matching is by label text, so when two labels are the same the last match in
            // dictionary order wins. No match leaves the current radio unchanged.
            foreach (KeyValuePair<TextBox, RadioItem> kvp in radioLabels)
                if (kvp.Key.Text.Equals(itemLabel))
                {
                    this.currentVisibilityRadio = kvp.Value;
                    currentSelectingBox = radioVisibleList[currentVisibilityRadio];
                }
        }
        /// <summary>
        /// Selects a visibility list based on a mouse down, and sets its appearacne to "selected" 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void selectRadioVisible(Object sender, MouseButtonEventArgs e)
        {
            if (sender is ListBox)
            {
                ListBox selectedListBox = sender as ListBox;
                clearVisibilityHighlight();
                foreach (KeyValuePair<RadioItem, ListBox> kvp in radioVisibleList)
                {
                    if (selectedListBox.Equals(kvp.Value))
                    {
                        this.currentVisibilityRadio = kvp.Key;
                        this.currentSelectingBox = radioVisibleList[currentVisibilityRadio];
                        OuterGlowBitmapEffect glow = new OuterGlowBitmapEffect();
                        glow.GlowSize = 5; glow.GlowColor = Colors.Yellow; glow.Opacity = 0.4;
                        selectedListBox.BitmapEffect = glow;
                        selectedListBox.BorderBrush = Brushes.Yellow;
                        this.setVisibilitySelecting(true);
                    }
                }
            }
        }
        /// <summary>
        /// Control "Delete" click and event handling of a visibility list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void visibilityKeyboardCommands(Object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                if (currentSelectingBox.SelectedItems.Count > 0)
                    for (int i = currentSelectingBox.SelectedItems.Count - 1; i >= 0; i--)
                        this.removeDependantByName(currentSelectingBox.SelectedItems[i].ToString());
                else
                    for (int i = currentSelectingBox.Items.Count - 1; i >= 0; i--)
                        this.removeDependantByName(currentSelectingBox.Items[i].ToString());
            }
            // Every key is marked handled, not only Delete, so no key reaches the ListBox's own
            // handling.
            e.Handled = true;
        }
        /// <summary>
        /// Create the parent visibility grid and creates radio options (the nested visibility list objects)
        /// </summary>
        public void createVisibilityPropertiesGrid()
        {
            visibilityGrid.Children.Clear();
            //Static stuff
            TextBlock visibleText = new TextBlock();
            visibleText.Text = Application.Current.Windows[0].FindResource("advancedOptionsTitle").ToString();
            visibleText.Style = defaultHeaderTextBlockStyleWrap;
            visibleText.Margin = new Thickness(0, 10, 0, 5);
            visibilityGrid.Children.Add(visibleText);
            TextBlock visibilityDescription = new TextBlock();
            visibilityDescription.Style = defaultTextBlockStyleWrap;
            visibilityDescription.Text = Application.Current.Windows[0].FindResource("advancedOptionsRadioCaption").ToString();
            visibilityDescription.Margin = new Thickness(0, 5, 0, 0);
            visibilityGrid.Children.Add(visibilityDescription);
            // Old lists are keyed by RadioItem, so they are dropped before rebuilding. This also
            // throws away any dependants already chosen.
            radioVisibleList.Clear();//Should clear these, as they are labeled with the radio's. If a radio is later renamed, we don't want multiple lists being added
            radioVisibleElements.Clear();
            foreach (RadioItem radio in this.radioLabels.Values)
            {
                RadioButton visiRadio = new RadioButton();
                TextBlock block = new TextBlock();
                block.TextWrapping = TextWrapping.Wrap;
                visiRadio.Content = block;
                visiRadio.IsChecked = true;
                Binding labelBinding = new Binding("Text");
                labelBinding.Source = radio.getItemRadio().Content as TextBlock;
                (visiRadio.Content as TextBlock).SetBinding(TextBlock.TextProperty, labelBinding);
                // Each visibility option shares the Visibility of its radio, so hiding the third
                // radio also hides its visibility list.
                Binding visibilityBinding = new Binding("Visibility");
                visibilityBinding.Source = radio.getItemRadio();
                visiRadio.SetBinding(RadioButton.VisibilityProperty, visibilityBinding);//Hides option when its not needed
                visiRadio.Margin = new Thickness(10, 5, 0, 0);
                visiRadio.Style = defaultRadioButtonStyle;
                radioVisibleList.Add(radio, new ListBox());
                radioVisibleElements.Add(radio, new List<PropertyManagerControl>());
                radioVisibleList[radio].Height = 65;
                radioVisibleList[radio].SelectionMode = SelectionMode.Multiple;
                radioVisibleList[radio].Margin = new Thickness(10, 5, 0, 0);
                // handledEventsToo is true, so the press still selects this list even after the
                // ListBox has handled the mouse-down itself.
                radioVisibleList[radio].AddHandler(ListBox.PreviewMouseDownEvent, new MouseButtonEventHandler(this.selectRadioVisible),true);
                radioVisibleList[radio].AddHandler(ListBox.KeyDownEvent, new KeyEventHandler(visibilityKeyboardCommands));
                radioVisibleList[radio].SetBinding(ListBox.VisibilityProperty, visibilityBinding);//Hides option when its not needed
                radioVisibleList[radio].Style = defaultListBoxStyle;
                radioVisibleList[radio].ItemContainerStyle = defaultListBoxItemStyle;
                visibilityGrid.Children.Add(visiRadio);
                visibilityGrid.Children.Add(radioVisibleList[radio]);
            }
        }
    }
}
