using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace PropertiesManager
{
    /// <summary>
    /// Text entry control with three modes: text, date and yes/no. SWProp marks a default chosen
    /// from the value list, which the template saves in bracketed property form.
    /// </summary>
    class TextBoxControl
        : PropertyManagerControl
    {
        int modeIndex;
        string defaultValue;
        bool valueListEnabled = true;
        ComboBox typeBox = new ComboBox();
        ComboBox defaultValueBox;
        public bool SWProp;
        Style defaultDateTextBoxStyle;
        
        /// <summary>
        /// The order of these strings defines the mode indices 0, 1 and 2 used by getMode, setMode
        /// and the template writer.
        /// </summary>
        public string[] textBoxMode = { Application.Current.Windows[0].FindResource("textboxTypeText").ToString(), Application.Current.Windows[0].FindResource("textboxTypeDate").ToString(), Application.Current.Windows[0].FindResource("textboxTypeYN").ToString() };

        public TextBoxControl(TextBox textBox)
            : base(Application.Current.Windows[0].FindResource("defaultTextboxName").ToString(), textBox)
        {
            TextBox box = control as TextBox;
            // The preview textbox is disabled, so its text changes only through setDefault.
            box.IsEnabled = false;
            //Set the style for the textboxes
            defaultTextBoxStyle = (Style)resourceDictionary["TaskPane_TextBoxStyle"]; 
            defaultDateTextBoxStyle = (Style)resourceDictionary["Attribute_textboxlike_ComboBoxStyle"]; 
            box.Style = defaultTextBoxStyle;

            // keep track of dynamic updates
            box.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(updateDefault));

            //Set Control Type
            setControlType(ControlType.TextBox);
        }

        /*
         * Gets the default value of the textbox
         * 
         * Input:   none
         * 
         * Ouput:   string of the defualt text
         */
        public String getDefualt()
        {
            return defaultValue;
        }

        /*
         * Sets the default value for the textbox
         * 
         * Input: new defult value string
         * 
         * Ouput: none 
         */
        public void setDefault(String newValue)
        {
            // defaultValueBox is created in createPropertiesGrid; calling setDefault before that
            // throws NullReferenceException.
            defaultValue = newValue;
            defaultValueBox.Text = newValue;
            (control as TextBox).Text = newValue;
        }

        /*
         * Method to control the updating of the visible textbox as the propertypage is edited
         * 
         */
        public void updateDefault(object sender, TextChangedEventArgs e)
        {
            // A selected list entry means the default came from the value list rather than free
            // typing.
            if (defaultValueBox.SelectedIndex >= 0)
                SWProp = true;
            else SWProp = false;
            setDefault(defaultValueBox.Text);
        }

        public void yesNoTyping(object sender, KeyEventArgs e)
        {
            // In Yes/No mode every key is swallowed; Y, N, Backspace and Delete are the only keys
            // that change the text.
            if (modeIndex == 2)
            {
                if (e.Key == Key.Y) defaultValueBox.Text = "Yes";
                else if (e.Key == Key.N) defaultValueBox.Text = "No";
                else if(e.Key == Key.Back || e.Key == Key.Delete) defaultValueBox.Text = "";
                e.Handled = true;
            }
        }

        public void setYesNoDefualt()
        {
            // Any text other than y, yes, n or no (any case) is cleared, so Yes/No mode keeps only
            // "Yes", "No" or empty.
            if (defaultValueBox.Text.ToLower().Equals("y") || defaultValueBox.Text.ToLower().Equals("yes"))
            {
                defaultValueBox.Text = "Yes";
            }
            else if (defaultValueBox.Text.ToLower().Equals("n") || defaultValueBox.Text.ToLower().Equals("no"))
            {
                defaultValueBox.Text = "No";
            }
            else
            {
                defaultValueBox.Text = "";
            }
        }


        /*
         * Retrieve the mode of the textbox
         * 
         * Input:   None
         * 
         * Ouput:   Integer representing the index of the mode
         */
        public int getMode()
        {
            return modeIndex;
        }


        /*
         * Set the mode of the text box
         * 
         * Input:   New index (int)
         * 
         * Ouput:   None
         */
        public void setMode(int newMode)
        {
            modeIndex = newMode;
            typeBox.SelectedIndex = modeIndex;
            if (defaultValueBox == null)
                return;
            switch (modeIndex)
            {
                case(0):
                    if (valueListEnabled == true)
                        defaultValueBox.Style = defaultComboBoxStyle;
                    break;
                case(1):
                    // Date mode cannot hold a value chosen from the list, so that selection is
                    // cleared together with the SWProp flag.
                    if (defaultValueBox.SelectedIndex >= 0)
                    {
                        setDefault("");
                        SWProp = false;
                    }
                   
                    defaultValueBox.Style = defaultDateTextBoxStyle;
                    // A bracketed text such as "[Name]" is also cleared when switching to date
                    // mode.
                    if (defaultValueBox.Text.StartsWith("[") && defaultValueBox.Text.EndsWith("]"))
                        defaultValueBox.Text = "";
                    break;
                case(2):
                    defaultValueBox.Style = defaultDateTextBoxStyle;
                    setYesNoDefualt();
                    break;
            }
        }

        /*
         * Uodate the index of the control when combobox in updated manually
         * 
         * Input:   object and event
         * 
         * Ouput:   none
         */
        public void updateTypeIndex(object sender, SelectionChangedEventArgs e)
        {
            ComboBox source = sender as ComboBox;
            // SelectedIndex is -1 when nothing is selected, which setMode passes through unmatched
            // and stores as the mode.
            int index = source.SelectedIndex;
            setMode(index);
        }

        /*
         * Function to enable drop down list which gets disabled in radioItems
         * 
         * Input: none
         * 
         * Output: none
         */
        public void enableValueDropDown()
        {
            // The combo style is restored only in text mode, since date and yes/no modes keep the
            // textbox-like style.
            if(getMode() == 0)
                    defaultValueBox.Style = defaultComboBoxStyle;
            valueListEnabled = true;
        }

        public void disableValueDropDown()
        {
            valueListEnabled = false;
            // With the list disabled a list-chosen default is no longer valid, so it is cleared
            // and SWProp reset.
            if (defaultValueBox.SelectedIndex >= 0)
            {
                setDefault("");
                SWProp = false;
            }
                
            defaultValueBox.Style = defaultDateTextBoxStyle;
        }

        /*
         * Create a grid in the properties column for the control
         * Has one row with a text row and a form
         * 
         * Input: none
         * 
         * Output: none
         */
        public override void createPropertiesGrid()
        {
            //base grid
            base.createPropertiesGrid();

            // create a new grid
            Grid typeGrid = new Grid();

            // create the labels and combobox
            Label typeLabel = new Label();
            typeLabel.Style = defaultLabelStyle;
            typeLabel.Content = Application.Current.Windows[0].FindResource("typeLabel").ToString();
            typeLabel.HorizontalAlignment = HorizontalAlignment.Left;
            typeLabel.VerticalAlignment = VerticalAlignment.Top;
            typeLabel.Height = 25;
            typeLabel.Margin = new Thickness(0, 5, 0, 0);
            
            typeBox.VerticalAlignment = VerticalAlignment.Top;
            typeBox.Style = defaultComboBoxStyle;
            typeBox.ItemContainerStyle = defaultComboBoxItemStyle;
            typeBox.Margin = new Thickness(defaultIndent, 8, 0, 0);

            foreach (var type in textBoxMode)
            {
                typeBox.Items.Add(type);
            }
            // Shows the mode that was set before the grid was built, e.g. when loaded from a
            // template.
            typeBox.SelectedIndex = modeIndex;

            // ensure the controls are kept track of if they are changed manually
            typeBox.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(updateTypeIndex));

            //add to grid
            typeGrid.Children.Add(typeLabel);
            typeGrid.Children.Add(typeBox);

            // value label
            Label valueLabel = new Label();
            valueLabel.Style = defaultLabelStyle;
            valueLabel.Content = Application.Current.Windows[0].FindResource("valueLabel").ToString();
            valueLabel.Margin = new Thickness(0, 34, 0, 0);

            // combo box for value
            defaultValueBox = getValueListControl();
            defaultValueBox.VerticalAlignment = VerticalAlignment.Top;
            defaultValueBox.Margin = new Thickness(defaultIndent, 37, 0, 0);
            // Typing in the value box fires updateDefault, which copies the text into the preview
            // textbox.
            defaultValueBox.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(updateDefault));
            defaultValueBox.AddHandler(ComboBox.PreviewKeyDownEvent, new KeyEventHandler(yesNoTyping));

            // add value controls
            typeGrid.Children.Add(valueLabel);
            typeGrid.Children.Add(defaultValueBox);
            //add to properties grid
            this.propertiesGrid.Children.Add(typeGrid);
        }
    }
}
