/*
 * Builds the property panel for a drop-down and fills the drop-down's items from one of four
 * sources: values typed into a column of text boxes, a comma-separated text file, a range in an
 * Excel workbook, or a field of an Access table. createPropertiesGrid lays out the panels for
 * every source at once, and setSourceType then shows only the ones the index chosen in typeBox
 * needs. The typed values live in valuesBox, whose text boxes rebuild the drop-down's items
 * whenever one loses focus and are topped up to four. Picking a file through setupExternalSource
 * stores the path, then loads a text file at once or lists the Access tables. Table and field
 * selections chain into populateFieldList and populateListFromAccess, while an Excel range loads
 * when the range box loses focus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MessageBox = System.Windows.MessageBox;

using Excel = Microsoft.Office.Interop.Excel;

namespace PropertiesManager
{
    /// <summary>
    /// Wrapper for creating and interfacing to a DropDown control.
    /// </summary>
    class ListControl : PropertyManagerControl
    {
        /// <summary>
        /// Stored by setDefault and returned by getDefualt; no other code here reads it.
        /// </summary>
        private int defaultValue;
        /// <summary>
        /// Index of the chosen source: 0 typed values, 1 text file, 2 Excel, 3 Access. It matches
        /// the order of textBoxType and the case labels in setSourceType and setupExternalSource.
        /// </summary>
        private int typeIndex;

        #region External Source Variables
        /// <summary>
        /// Labels for the four source types, read from the first window's resources. Their
        /// positions are the typeIndex values, and createPropertiesGrid may offer only the first
        /// two.
        /// </summary>
        private string[] textBoxType = new string[] { Application.Current.Windows[0].FindResource("listTypeList").ToString(), Application.Current.Windows[0].FindResource("listTypeTextFile").ToString(), Application.Current.Windows[0].FindResource("listTypeExcel").ToString(), Application.Current.Windows[0].FindResource("listTypeAccess").ToString() };
        private ComboBox typeBox = new ComboBox();
        /// <summary>
        /// Set only by setExternalPath, which accepts only an existing file. It is the data source
        /// for text, Excel and Access loading, and it stays null until a file is chosen.
        /// </summary>
        private string externalPath;
        /// <summary>
        /// createPropertiesGrid replaces this with a new panel, so the handlers and addListItem act
        /// on the boxes built there.
        /// </summary>
        private StackPanel valuesBox = new StackPanel();
        /// <summary>
        /// Holds the values label and its scroller; setSourceType shows it only for source 0.
        /// </summary>
        private Grid valuePanel = new Grid();
        #endregion

        #region Excel
        private Grid excelPanel = new Grid();
        private TextBox rangeTextBox = new TextBox();
        /// <summary>
        /// Excel range address that populateListFromFile reads. It is null until setRange or a
        /// parse of the range box fills it, and when m_IsReading is true it is used as stored
        /// instead of being parsed from the box.
        /// </summary>
        private string range = null;
        /// <summary>
        /// When true, populateListFromFile takes the sheet and range from the stored fields and
        /// rewrites the range box from them, instead of parsing what the user typed.
        /// </summary>
        private bool m_IsReading = false;
        /// <summary>
        /// 1-based, as the Excel Sheets collection expects; 1 is the first sheet.
        /// </summary>
        private int m_SheetIndex = 1;
        #endregion

        #region Text File
        private Grid filePathPanel = new Grid();
        private TextBox filePathBox = new TextBox();
        private Button filePathButton = new Button();
        #endregion

        #region Access
        private Grid accessPanel = new Grid();
        /// <summary>
        /// Holds only the provider part. getConnection overwrites it with whichever provider it is
        /// trying and appends the data source separately.
        /// </summary>
        private string accessConnectionString = null;
        /// <summary>
        /// Table and field names used in the SELECT built by populateListFromAccess, where both
        /// pass through quoteIdentifier.
        /// </summary>
        private string accessTable;
        private string accessField;
        private ComboBox tableSelection = new ComboBox();
        private ComboBox fieldSelection = new ComboBox();
        #endregion

        /// <summary>
        /// Mirrors the drop-down's IsEditable: setEditable sets both, and the box's Checked and
        /// Unchecked handlers call back into setEditable.
        /// </summary>
        private CheckBox allowCustom = new CheckBox();
        
        /* Constructor for the DropDown wrapper.
         * listBox = DropDown object to be created and controlled
         */
        public ListControl(ComboBox listBox)
            : base(Application.Current.Windows[0].FindResource("defaultListName").ToString(), listBox)
        {
            // The base constructor keeps the passed ComboBox as control; the cast recovers it so
            // the list style from the base's resourceDictionary can be applied.
            ComboBox list = control as ComboBox;
            Style style = (Style)resourceDictionary["TaskPane_ListStyle"];
            list.Style = style;

            setControlType(ControlType.ComboBox);
        }


        /* Get the default value for the DropDown.
        * returns the default value.
        */
        public int getDefualt()
        {
            return defaultValue;
        }

        /* Set the default value for the DropDown.
         * value = the value to be the default.
         */
        public void setDefault(int value)
        {
            defaultValue = value;
        }


        // Get methods specific to excel drop down
        #region Excel

        /* Get the external Excel/Text file path.
         * returns the external file path.
         */
        public string getExternalPath()
        {
            return externalPath;
        }

        /* Set the external Excel/Text file path.
         * newPath = the new file path to be set.
         * returns if the file path is valid.
         */
        public bool setExternalPath(string newPath)
        {
            // Only an existing file is accepted. On failure the stored path and the text box keep
            // their previous values, a message is shown and false is returned.
            if (File.Exists(newPath))
            {
                externalPath = newPath;
                filePathBox.Text = newPath;
                return true;
            }
            else
            {
                MessageBox.Show(Application.Current.Windows[0].FindResource("invalidListFile").ToString());
                return false;
            }
        }

        /* Get the type of external source this control will read from.
         * returns the TypeIndex.
         */
        public int getSourceType()
        {
            return typeIndex;
        }

        /* Set the type of external source this control will read from.
         * newTypeIndex = the new TypeIndex for this control.
         */
        public void setSourceType(int newTypeIndex)
        {
            // When SelectedIndex changes, typeBox raises SelectionChanged, which re-enters here
            // through updateTypeIndex with the same index. That second assignment changes nothing,
            // so the re-entry stops there.
            typeIndex = newTypeIndex;
            typeBox.SelectedIndex = newTypeIndex;

            // Each case shows exactly the panels its source needs. An index outside 0 to 3, such
            // as -1 when typeBox has no selection, matches no case and leaves the visibilities as
            // they were.
            switch(typeIndex)
            {
                // Internal
                case 0:
                    filePathPanel.Visibility = Visibility.Hidden;
                    valuePanel.Visibility = Visibility.Visible;
                    accessPanel.Visibility = Visibility.Hidden;
                    excelPanel.Visibility = Visibility.Hidden;
                    break;
                // Text File
                case 1:
                    filePathPanel.Visibility = Visibility.Visible;
                    valuePanel.Visibility = Visibility.Hidden;
                    accessPanel.Visibility = Visibility.Hidden;
                    excelPanel.Visibility = Visibility.Hidden;
                    break;
                // Excel
                case 2:
                    // Excel needs both the path row and the range panel, so two panels are visible
                    // here.
                    filePathPanel.Visibility = Visibility.Visible;
                    valuePanel.Visibility = Visibility.Hidden;
                    accessPanel.Visibility = Visibility.Hidden;
                    excelPanel.Visibility = Visibility.Visible;
                    break;
                // Access
                case 3:
                    filePathPanel.Visibility = Visibility.Visible;
                    accessPanel.Visibility = Visibility.Visible;
                    excelPanel.Visibility = Visibility.Hidden;
                    valuePanel.Visibility = Visibility.Hidden;
                    break;
            }
        }
        #endregion

        #region UI event handlers

        // Event handler for changing the external source type
        public void updateTypeIndex(object sender, SelectionChangedEventArgs e)
        {
            // This local hides the field of the same name; sender is the combo box that raised the
            // event.
            ComboBox typeBox = sender as ComboBox;
            setSourceType(typeBox.SelectedIndex);
        }

        // Event handler for when a key is pressed while modifying the value textboxes
        public void textboxKeyAction(object sender, KeyEventArgs e)
        {
            ComboBox list = control as ComboBox;
            TextBox senderTextbox = sender as TextBox;
            // Up and Down move focus to the neighbouring box in valuesBox and do nothing at either
            // end.
            if (e.Key == Key.Up)
            {
                int senderIndex = valuesBox.Children.IndexOf(senderTextbox) - 1;
                if(senderIndex >= 0)
                    valuesBox.Children[senderIndex].Focus();
            }
            else if (e.Key == Key.Down)
            {
                int senderIndex = valuesBox.Children.IndexOf(senderTextbox) + 1;
                if (senderIndex < valuesBox.Children.Count)
                    valuesBox.Children[senderIndex].Focus();
            }
            else if (e.Key == Key.Return)
            {
                // Return inserts a new empty box right after the sender while the box count is no
                // more than the item count plus one; otherwise it only moves focus to the next
                // box. With 3 items and 4 boxes, 3 + 1 >= 4 holds and a box is inserted. With 2
                // items and 4 boxes, the test fails and focus moves down.
                int senderIndex = valuesBox.Children.IndexOf(senderTextbox) + 1;
                if (list.Items.Count + 1 >= valuesBox.Children.Count)
                {
                    TextBox newTextBox = addChoiceTextBox("");
                    valuesBox.Children.Insert(senderIndex, newTextBox);
                    newTextBox.Focus();
                }
                else if (senderIndex < valuesBox.Children.Count)
                {
                    valuesBox.Children[senderIndex].Focus();
                }
            }
            else if (e.Key == Key.Back)
            {
                // Backspace acts only on a box that is already empty. It removes the box, tops the
                // panel up to four boxes, and focuses the previous box with the caret at its end.
                StackPanel parentStackPanel = senderTextbox.Parent as StackPanel;
                int senderIndex = parentStackPanel.Children.IndexOf(senderTextbox) - 1;
                if (senderTextbox.Text.Length == 0)
                {
                    parentStackPanel.Children.Remove(senderTextbox);
                    if (parentStackPanel.Children.Count < 4)
                    {
                        parentStackPanel.Children.Add(addChoiceTextBox(""));
                    }
                    if (senderIndex >= 0)
                    {
                        TextBox previousTextBox = parentStackPanel.Children[senderIndex] as TextBox;
                        previousTextBox.Focus();
                        previousTextBox.CaretIndex = previousTextBox.Text.Length;
                    }
                    else
                    {
                        // This branch runs when the removed box was first. IndexOf on the removed
                        // box now returns -1, so the index is 0, the box that moved into first
                        // place, and its caret goes to the start.
                        TextBox previousTextBox = parentStackPanel.Children[parentStackPanel.Children.IndexOf(senderTextbox) + 1] as TextBox;
                        previousTextBox.Focus();
                        previousTextBox.CaretIndex = 0;
                    }
                    // Marking the key handled stops any further handler from processing this
                    // Backspace.
                    e.Handled = true;
                }
            }
            else if(e.Key == Key.Delete)
            {
                if(senderTextbox.Text.Length < 1)
                {
                    int senderIndex = valuesBox.Children.IndexOf(senderTextbox);
                    valuesBox.Children.Remove(senderTextbox);
                    // Delete in an empty box removes it, keeps at least 4 boxes, and gives focus
                    // to the box that moved into its place, or to the last box when none did.
                    if (valuesBox.Children.Count < 4)
                    {
                        valuesBox.Children.Add(addChoiceTextBox(""));
                    }
                    // With five boxes and Delete in the last one, at index 4, the count drops to 4
                    // and the index is clamped to 3.
                    if (senderIndex >= valuesBox.Children.Count)
                    {
                        senderIndex = valuesBox.Children.Count - 1;
                    }
                    TextBox nextTextBox = valuesBox.Children[senderIndex] as TextBox;
                    nextTextBox.Focus();
                    nextTextBox.CaretIndex = 0;
                    e.Handled = true;
                }
            }
        }

        // Event handler for when the values of the ComboBox are changed
        public void updateListItems(object sender, EventArgs e)
        {
            ComboBox list = control as ComboBox;
            TextBox senderTextbox = sender as TextBox;
            // The items are rebuilt from scratch, in box order, each time any value box loses
            // focus, so the drop-down always reflects the current boxes.
            list.Items.Clear();
            // An empty box that loses focus is removed, so blank rows collapse, and the panel is
            // refilled to four boxes.
            if (senderTextbox.Text.Length < 1)
            {
                valuesBox.Children.Remove(senderTextbox);
                if (valuesBox.Children.Count < 4)
                {
                    valuesBox.Children.Add(addChoiceTextBox(""));
                }
            }
            foreach (TextBox text in valuesBox.Children)
            {
                // Empty boxes add no item, so the item list has no blanks even when boxes do.
                if (!text.Text.Equals(""))
                {
                    list.Items.Add(text.Text);
                }
            }
        }

        // Make sure valuesBox has inital required fields
        public void initializeList(int size)
        {
            // Adds empty boxes until at least size exist and never removes any. Call it before
            // addListItem, which writes into the box at each item's position.
            while (valuesBox.Children.Count < size)
            {
                valuesBox.Children.Add(addChoiceTextBox(""));
            }
        }

        // Add a new string to the values of this list
        public void addListItem(string item)
        {
            // Empty strings are skipped, so each added item lines up with the next box.
            if (item == string.Empty)
            {
                return;
            }

            ComboBox list = control as ComboBox;

            list.Items.Add(item);

            // The item's position picks the box that shows it: the third item added fills box
            // index 2. valuesBox therefore needs at least that many boxes, which initializeList
            // provides.
            TextBox itemTextBox = valuesBox.Children[list.Items.Count - 1] as TextBox;
            itemTextBox.Text = item;
        }

        // Change whether or not this control accepts custom (typed by user) values
        public void setEditable(bool editable)
        {
            ComboBox list = (control as ComboBox);
            // Setting IsChecked to a value it already has raises no Checked or Unchecked event, so
            // the call through updateEditable does not loop.
            list.IsEditable = editable;
            allowCustom.IsChecked = editable;
        }

        // Event handler to update the editability based on user input
        public void updateEditable(object sender, EventArgs e)
        {
            // Attached to both Checked and Unchecked, so the drop-down follows the check box
            // either way.
            setEditable(allowCustom.IsChecked.Value);
        }

        // Opens a OpenFileDialog to get an external file path
        public void setupExternalSource(object sender, EventArgs e)
        {
            // Configure open file dialog box 
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            // The default case covers Access (3) and any other index, including 0.
            switch(typeIndex)
            {
                case 1:
                    // The part before the bar is the text the dialog shows; the patterns after it
                    // are the ones it applies.
                    dlg.Filter = Application.Current.Windows[0].FindResource("csvFileFilterText").ToString() + " (*.csv;*.txt)|*.csv;*.txt";
                    dlg.Title = Application.Current.Windows[0].FindResource("csvOpenTitle").ToString();
                    break;
                case 2:
                    dlg.Filter = Application.Current.Windows[0].FindResource("excelFileFilterText").ToString() + " (*.xls;*.xlsx)|*.xls;*.xlsx;";
                    dlg.Title = Application.Current.Windows[0].FindResource("excelOpenTitle").ToString();
                    break;
                default:
                    dlg.Filter = Application.Current.Windows[0].FindResource("accessFileFilterText").ToString() +" (*.mdb;*.accdb)|*.mdb;*.accdb";
                    dlg.Title = Application.Current.Windows[0].FindResource("accessOpenTitle").ToString();
                    break;
            }
            

            // Show open file dialog box 
            if (dlg.ShowDialog().Value) 
            { 
                setExternalPath(dlg.FileName);
                // A text file loads at once. Excel waits for a range and loads when the range box
                // loses focus. Access lists its tables so that a table and then a field can be
                // chosen.
                switch (typeIndex)
                {
                    case 1:
                        populateListFromFile();
                        break;
                    case 2:
                        break;
                    case 3:
                        populateTableList();
                        break;
                }
            }
        }

        public void populateListFromFile()
        {
            if (externalPath != null)
            {
                // Only paths ending in exactly ".xls" or ".xlsx", matched with case, go through
                // Excel. Any other path, including .csv and .txt, is read as comma-separated text.
                if (externalPath.EndsWith(".xls") || externalPath.EndsWith(".xlsx"))
                {
                    Excel.Application oXL = null;
                    try
                    {
                        // Starts a hidden Excel instance. The workbook opens with the third
                        // argument (ReadOnly) true and the tenth (Editable) false.
                        oXL = new Excel.ApplicationClass();
                        oXL.Visible = false;
                        Excel.Workbook dataWorkBook = oXL.Workbooks.Open(externalPath, Type.Missing, true, Type.Missing, 
                                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 
                                                        false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        
                        // Needed to fix indexing issues converting a string such as A1-E1 to the literal range expression A1:E1
                        rangeTextBox.Text = rangeTextBox.Text.Replace("-", ":");
                        // Copy of the range box text after the dash replacement; the parsing
                        // branch works on this copy.
                        string inputRange = rangeTextBox.Text.ToString();
                        string sheetName = string.Empty;

                        // In reading mode, the stored sheet index and range are used unchanged.
                        // The box is rewritten in the Sheet(range) form the parsing branch
                        // accepts, so sheet "Data" and range "A1:A5" show as "Data(A1:A5)".
                        if (IsReading() == true)
                        {
                            // Want to show the sheet name even if default is in use
                            Excel.Worksheet worksheetGet = (Excel.Worksheet)dataWorkBook.Sheets[m_SheetIndex];
                            sheetName = worksheetGet.Name;
                            if (sheetName != string.Empty)
                            {
                                rangeTextBox.Text = sheetName + "(" + range + ")";
                            }
                        }
                        else
                        {
                            // Check for sheet name
                            int pos1 = inputRange.IndexOf("(");
                            int pos2 = inputRange.IndexOf(")");

                            // Text of the form Sheet(range) names a sheet. For "Data(A1:E1)", pos1
                            // is 4 and sheetName is "Data"; removing the parentheses gives
                            // "DataA1:E1", and Substring(4) is "A1:E1". With only a ")" present,
                            // pos1 is -1, Substring throws and the catch shows the error message.
                            if (pos1 != -1 || pos2 != -1)
                            {
                                sheetName = inputRange.Substring(0, pos1);
                                inputRange = inputRange.Replace("(", "");
                                inputRange = inputRange.Replace(")", "");
                                range = inputRange.Substring(pos1);
                                // Get index of the sheet
                                m_SheetIndex = 1;
                                // Sheet names are compared ignoring case. When none matches, or
                                // the text is like "(A1:A3)" with no name, the first sheet is
                                // used.
                                if (sheetName != string.Empty)
                                {
                                    for (int i = 1; i <= dataWorkBook.Sheets.Count; i++)
                                    {
                                        Excel.Worksheet worksheet = (Excel.Worksheet)dataWorkBook.Sheets[i];
                                        string sheetn = worksheet.Name;
                                        if (String.Compare(sheetName, sheetn, StringComparison.OrdinalIgnoreCase) == 0)
                                        {
                                            m_SheetIndex = i;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without parentheses, the whole text is the range and it is read
                                // from the first sheet.
                                range = inputRange;
                                m_SheetIndex = 1;
                            }
                        }
                        Excel.Worksheet dataWorkSheet = (Excel.Worksheet)dataWorkBook.Sheets[m_SheetIndex];
                        ComboBox list = control as ComboBox;
                        list.Items.Clear();
                        // Every cell in the range is visited, and its raw Value2 is added without
                        // conversion or filtering, so numbers stay numbers.
                        foreach (Excel.Range cell in dataWorkSheet.get_Range(range, Type.Missing))
                        {
                            list.Items.Add(cell.Value2);
                        }

                        // This close is reached only when every step above succeeded; any
                        // exception goes to the catch, which shows one generic message.
                        oXL.Workbooks.Close();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Application.Current.Windows[0].FindResource("listExternalFileError").ToString());
                    }
                    finally
                    {
                        oXL = null;
                    }
                }
                else // must be a csv
                {
                    ComboBox list = control as ComboBox;
                    list.Items.Clear();
                    // The whole file is split on commas only, and Trim removes whitespace only at
                    // the ends of each piece. So "a, b\nc" gives "a" and "b\nc", and "a,,b" keeps
                    // an empty middle item.
                    string csv = System.IO.File.ReadAllText(externalPath);

                    foreach (string item in csv.Split(','))
                    {
                        list.Items.Add(item.ToString().Trim());
                    }
                }
            }
        }

        /// <summary>
        /// LostFocus handler of the range box; it reruns the load for whatever externalPath holds.
        /// </summary>
        public void updateListFromFile(object sender, EventArgs e)
        {
            populateListFromFile();
        }

        // Get methods for Excel list

        public int getSheetIndex()
        {
            return m_SheetIndex;
        }

        public void setSheetIndex(int index)
        {
            m_SheetIndex = index;
        }

        public bool IsReading()
        {
            return m_IsReading;
        }

        public void SetReading(bool reading)
        {
            m_IsReading = reading;
        }


        /* Get the range from Excel file.
         * returns  the range from Excel file.
         */
        public string getRange()
        {
            return range;
        }

        /* Set the range from Excel file.
         * newRange = the range to be read from the Excel file.
         */
        public void setRange(string newRange)
        {
            // Sets both the field and the box. The box text is parsed again only when reading mode
            // is off.
            range = newRange;
            rangeTextBox.Text = newRange;
        }

        // Get methods for Access list

        public OleDbConnection getConnection()
        {
            // Tries the ACE provider first and falls back to Jet. Open throws
            // InvalidOperationException when a provider is not registered. If both fail it returns
            // null, and callers show the driver message. Any other exception, such as an
            // OleDbException for a bad file, passes to the caller. The returned connection is
            // open, so the caller must close it.
            OleDbConnection accessConnection = null;
            try
            {
                accessConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;";
                accessConnection = new OleDbConnection(accessConnectionString + "Data Source=" + externalPath);
                accessConnection.Open();
            }
            catch(InvalidOperationException )
            {
                try
                {
                    accessConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;";
                    accessConnection = new OleDbConnection(accessConnectionString + "Data Source=" + externalPath);
                    accessConnection.Open();
                }
                catch (InvalidOperationException)
                {
                    accessConnection = null;
                }
            }
            return accessConnection;
        }

        public void populateTableList()
        {
            // Clearing the table list can raise SelectionChanged; updateFields then sees a null
            // selection and returns.
            tableSelection.Items.Clear();
            fieldSelection.Items.Clear();
            OleDbConnection accessConnection = null;
            try
            {
                accessConnection = getConnection();
                if (accessConnection != null)
                {
                    // The restrictions are catalog, schema, table name and table type. "TABLE"
                    // keeps only user tables, and column 2 of each row is TABLE_NAME.
                    DataTable tables = accessConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    for (int i = 0; i < tables.Rows.Count; i++)
                    {
                        tableSelection.Items.Add(tables.Rows[i][2].ToString());
                    }
                }
                else
                {
                    MessageBox.Show(Application.Current.Windows[0].FindResource("listAccessDriverError").ToString());
                }
            }
            catch (OleDbException e)
            {
                MessageBox.Show(Application.Current.Windows[0].FindResource("listDatabaseConnectionError").ToString() + e.Message.ToString());
            }
            finally
            {
                if (accessConnection != null)
                {
                    // Closing in finally releases the connection on both the success and the error
                    // paths.
                    accessConnection.Close();
                }
            }
        }

        public void populateFieldList()
        {
            OleDbConnection accessConnection = null;
            try
            {
                accessConnection = getConnection();
                if (accessConnection != null)
                {
                    // Restricts the column schema to accessTable; column 3 of each row is
                    // COLUMN_NAME.
                    DataTable tables = accessConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, accessTable, null });
                    // Clearing the field list can fire updateListFromAccess with a null selection,
                    // which returns without loading.
                    fieldSelection.Items.Clear();
                    for (int i = 0; i < tables.Rows.Count; i++)
                    {
                        fieldSelection.Items.Add(tables.Rows[i][3].ToString());
                    }
                }
                else
                {
                    MessageBox.Show(Application.Current.Windows[0].FindResource("listAccessDriverError").ToString());
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Application.Current.Windows[0].FindResource("listDatabaseConnectionError").ToString() + e.Message.ToString());
            }
            finally
            {
                if (accessConnection != null)
                {
                    accessConnection.Close();
                }
            }
        }

        public void updateFields(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null after the list is cleared, so nothing loads then.
            if (tableSelection.SelectedValue != null)
            {
                setTable(tableSelection.SelectedValue.ToString());
                populateFieldList();
            }
        }

        public void populateListFromAccess()
        {
            ComboBox list = control as ComboBox;
            list.Items.Clear();
            OleDbConnection accessConnection = null;
            try
            {
                accessConnection = getConnection();
                if (accessConnection != null)
                {
                    // quoteIdentifier brackets both names: table "My]Tab" and field "Name" give
                    // SELECT [Name] FROM [My]]Tab];.
                    string accessQuery = "SELECT " + quoteIdentifier(accessField) + " FROM " + quoteIdentifier(accessTable) + ";";
                    OleDbCommand myCmd = new OleDbCommand(accessQuery);
                    myCmd.Connection = accessConnection;
                    OleDbDataReader reader = myCmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Values whose text is empty are skipped; this includes DBNull, whose
                        // ToString is empty.
                        if (reader[0].ToString().Length > 0)
                        {
                            list.Items.Add(reader[0].ToString());
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Application.Current.Windows[0].FindResource("listAccessDriverError").ToString());
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Application.Current.Windows[0].FindResource("listDatabaseConnectionError").ToString() + e.Message.ToString());
            }
            finally
            {
                if (accessConnection != null)
                {
                    accessConnection.Close();
                }
            }
        }

        // Wrap a table or field name in brackets, escaping any closing bracket it holds
        private static string quoteIdentifier(string name)
        {
            // A null name becomes "[]", and each "]" is doubled so the name cannot close the
            // bracket early.
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        public void updateListFromAccess(object sender, EventArgs e)
        {
            if (fieldSelection.SelectedValue != null)
            {
                // setField assigns the same value back to fieldSelection, so no further selection
                // change follows.
                setField(fieldSelection.SelectedValue.ToString());
                populateListFromAccess();
            }
        }

        public string getTable()
        {
            return accessTable;
        }

        public void setTable(string tableName)
        {
            accessTable = tableName;
            // When this changes the selection, SelectionChanged runs updateFields, which loads the
            // fields of that table. Calling setTable in code therefore refreshes the field list as
            // well.
            tableSelection.SelectedValue = tableName;
        }

        public string getField()
        {
            return accessField;
        }

        public void setField(string fieldName)
        {
            accessField = fieldName;
            // As with setTable, a changed selection runs updateListFromAccess, which reloads the
            // drop-down's items from this field.
            fieldSelection.SelectedValue = fieldName;
        }

        #endregion UI event handlers

        /// <summary>
        /// Called after the base has made propertiesGrid. typeGrid has two rows. Row 0 holds the
        /// type selector and every source panel stacked on top of each other, each placed by its
        /// top margin. Row 1 holds the custom-value check box.
        /// </summary>
        public override void createPropertiesGrid()
        {
            ComboBox list = control as ComboBox;

            base.createPropertiesGrid();

            Grid typeGrid = new Grid();
            RowDefinition typesTableRow = new RowDefinition();
            RowDefinition allowCustomRow = new RowDefinition();
            typeGrid.RowDefinitions.Add(typesTableRow);
            typeGrid.RowDefinitions.Add(allowCustomRow);

            // Source selection
            Label typeLabel = new Label();
            typeLabel.Content = "Type: ";
            typeLabel.Style = defaultLabelStyle;
            typeLabel.HorizontalAlignment = HorizontalAlignment.Left;
            typeLabel.VerticalAlignment = VerticalAlignment.Top;
            typeLabel.Height = 25;
            typeLabel.Margin = new Thickness(0, 5, 0, 0);

            typeBox.VerticalAlignment = VerticalAlignment.Top;
            typeBox.Margin = new Thickness(defaultIndent, 8, 0, 0);
            typeBox.Style = defaultComboBoxStyle;
            typeBox.ItemContainerStyle = defaultComboBoxItemStyle;

            // Probes for Excel. If creating it throws, only the typed-values and text-file sources
            // are offered, and indices 2 and 3 cannot be chosen from the box.
            try
            {
                Excel.Application excel = new Excel.ApplicationClass();
                if (excel == null)
                {
                    typeBox.Items.Add(textBoxType[0]);
                    typeBox.Items.Add(textBoxType[1]);
                }
                else
                {
                    foreach (string listType in textBoxType)
                    {
                        typeBox.Items.Add(listType);
                    }
                }
            }
            catch (Exception)
            {
                typeBox.Items.Add(textBoxType[0]);
                typeBox.Items.Add(textBoxType[1]);
            }

            // The handler is attached after this assignment, and the panels below get fixed
            // initial visibility. So the typed-values layout shows until setSourceType runs again.
            typeBox.SelectedIndex = typeIndex;
            typeBox.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(updateTypeIndex));
            typeGrid.Children.Add(typeLabel);
            typeGrid.Children.Add(typeBox);
            //External File Path
            {
                Label filePathLabel = new Label();
                filePathLabel.Content = Application.Current.Windows[0].FindResource("pathLabel").ToString();
                filePathLabel.Style = defaultLabelStyle;
                filePathLabel.VerticalAlignment = VerticalAlignment.Top;

                filePathBox.Style = defaultTextBoxStyle;
                filePathBox.VerticalAlignment = VerticalAlignment.Top;
                filePathBox.Margin = new Thickness(defaultIndent, 3, 30, 0);

                filePathButton.HorizontalAlignment = HorizontalAlignment.Right;
                filePathButton.VerticalAlignment = VerticalAlignment.Top;
                filePathButton.Content = "...";
                filePathButton.Height = 20;
                filePathButton.Width = 24;
                filePathButton.Style = defaultButtonStyle;
                filePathButton.Margin = new Thickness(defaultIndent, 2, 0, 0);
                filePathButton.AddHandler(Button.ClickEvent, new RoutedEventHandler(setupExternalSource));

                // The 34 top margin places the path row below the type selector in the same grid
                // cell.
                filePathPanel.Margin = new Thickness(0, 34, 0, 0);
                filePathPanel.Children.Add(filePathLabel);
                filePathPanel.Children.Add(filePathBox);
                filePathPanel.Children.Add(filePathButton);
                filePathPanel.Visibility = Visibility.Hidden;
                if (!typeGrid.Children.Contains(filePathPanel))
                {
                    typeGrid.Children.Add(filePathPanel);
                }
            }
            {
                //Range
                Label rangeLabel = new Label();
                rangeLabel.Content = Application.Current.Windows[0].FindResource("rangeLabel").ToString();
                rangeLabel.Style = defaultLabelStyle;
                rangeLabel.Margin = new Thickness(0, 3, 0, 0);

                rangeTextBox.Style = defaultTextBoxStyle;
                rangeTextBox.VerticalAlignment = VerticalAlignment.Top;
                rangeTextBox.Margin = new Thickness(defaultIndent, 6, 0, 0);
                // An Excel range loads when the user leaves this box, through updateListFromFile.
                rangeTextBox.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(updateListFromFile));

                Label rangeExample = new Label();
                rangeExample.Content = Application.Current.Windows[0].FindResource("rangeLabelExample").ToString();
                rangeExample.Style = defaultLabelStyle;
                rangeExample.Margin = new Thickness(defaultIndent, 25, 0, 0);

                excelPanel.Children.Add(rangeLabel);
                excelPanel.Children.Add(rangeTextBox);
                excelPanel.Children.Add(rangeExample);
                excelPanel.Visibility = Visibility.Hidden;
                excelPanel.Margin = new Thickness(0, 60, 0, 0);
                typeGrid.Children.Add(excelPanel);
            }
            

            // Access Grid
            {
                ColumnDefinition labelColumn = new ColumnDefinition();
                // The first column is defaultIndent wide, so these labels line up with the labels
                // of the other rows.
                labelColumn.Width = new GridLength(defaultIndent);
                ColumnDefinition outputColumn = new ColumnDefinition();
                accessPanel.ColumnDefinitions.Add(labelColumn);
                accessPanel.ColumnDefinitions.Add(outputColumn);

                RowDefinition tableRow = new RowDefinition();
                tableRow.Height = new GridLength(25);
                RowDefinition fieldRow = new RowDefinition();
                fieldRow.Height = new GridLength(30);
                accessPanel.RowDefinitions.Add(tableRow);
                accessPanel.RowDefinitions.Add(fieldRow);

                // Table
                Label tableLabel = new Label();
                tableLabel.Content = Application.Current.Windows[0].FindResource("tableLabel").ToString();
                tableLabel.Style = defaultLabelStyle;
                // Choosing a table runs updateFields, which fills fieldSelection. Choosing a field
                // runs updateListFromAccess, which fills the drop-down.
                tableSelection.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(updateFields));
                tableSelection.Style = defaultComboBoxStyle;
                tableSelection.ItemContainerStyle = defaultComboBoxItemStyle;
                Grid.SetRow(tableLabel, 0);
                Grid.SetRow(tableSelection, 0);
                Grid.SetColumn(tableLabel, 0);
                Grid.SetColumn(tableSelection, 1);
                accessPanel.Children.Add(tableLabel);
                accessPanel.Children.Add(tableSelection);

                // Field
                Label fieldLabel = new Label();
                fieldLabel.Content = Application.Current.Windows[0].FindResource("fieldLabel").ToString();
                fieldLabel.Style = defaultLabelStyle;
                fieldLabel.Margin = new Thickness(0, 5, 0, 0);
                fieldSelection.Margin = new Thickness(0, 5, 0, 0);
                fieldSelection.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(updateListFromAccess));
                fieldSelection.Style = defaultComboBoxStyle;
                fieldSelection.ItemContainerStyle = defaultComboBoxItemStyle;
                Grid.SetRow(fieldLabel, 1);
                Grid.SetRow(fieldSelection, 1);
                Grid.SetColumn(fieldLabel, 0);
                Grid.SetColumn(fieldSelection, 1);
                accessPanel.Children.Add(fieldLabel);
                accessPanel.Children.Add(fieldSelection);

                accessPanel.Visibility = Visibility.Hidden;
                accessPanel.Margin = new Thickness(0, 65, 0, 0);
                typeGrid.Children.Add(accessPanel);
            }

            // Values Box
            {
                Label valuesLabel = new Label();
                // The new panel replaces the field, so boxes added earlier through initializeList
                // or addListItem are dropped. The boxes are seeded instead from the drop-down's
                // current items.
                valuesBox = new StackPanel();
                ScrollViewer sv = new ScrollViewer();

                valuesLabel.Content = Application.Current.Windows[0].FindResource("valuesLabel").ToString();
                valuesLabel.Style = defaultLabelStyle;
                valuesLabel.HorizontalAlignment = HorizontalAlignment.Left;
                valuesLabel.VerticalAlignment = VerticalAlignment.Top;
                valuesLabel.Margin = new Thickness(0, -1, 0, 0);


                sv.VerticalAlignment = VerticalAlignment.Top;
                sv.Height = 74;
                sv.Margin = new Thickness(defaultIndent, 1.5, 0, 0);
                sv.Template = defaultScrollViewerTemplate;

                valuesBox.Orientation = System.Windows.Controls.Orientation.Vertical;
                valuesBox.Children.Clear();
                // One box per existing item, then padding to four: 1 item gives 1 + 3 boxes. With
                // 6 items, 4 - 6 is negative and the padding loop does not run.
                for (int i = 0; i < list.Items.Count; i++)
                {
                    valuesBox.Children.Add(addChoiceTextBox(list.Items[i].ToString()));
                }
                for (int i = 0; i < 4 - list.Items.Count; i++)
                {
                    valuesBox.Children.Add(addChoiceTextBox(""));
                }
                sv.Content = valuesBox;

                valuePanel.Margin = new Thickness(0, 35, 0, 0);
                valuePanel.Children.Add(valuesLabel);
                valuePanel.Children.Add(sv);
                valuePanel.Visibility = Visibility.Visible;
                typeGrid.Children.Add(valuePanel);
            }

            // The check box starts from the drop-down's IsEditable. Its handlers are attached
            // afterwards, so this assignment does not call setEditable.
            allowCustom.IsChecked = list.IsEditable;
            allowCustom.Content = Application.Current.Windows[0].FindResource("allowCustomText").ToString();
            allowCustom.Margin = new Thickness(defaultIndent, 10, 0, 0);
            allowCustom.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(updateEditable));
            allowCustom.AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(updateEditable));
            allowCustom.Style = defaultCheckBoxStyle;
            // Row 1 puts the check box below the overlaid source panels in row 0.
            Grid.SetRow(allowCustom, 1);
            typeGrid.Children.Add(allowCustom);

            // The finished layout joins propertiesGrid, which the base built in its
            // createPropertiesGrid.
            propertiesGrid.Children.Add(typeGrid);
        }
        /// <summary>
        /// Every value box is built here. PreviewKeyDown runs before the box processes a key, which
        /// lets textboxKeyAction intercept Backspace and Delete. LostFocus rebuilds the drop-down's
        /// items.
        /// </summary>
        private TextBox addChoiceTextBox(string text)
        {
            TextBox textbox = new TextBox();
            textbox.Margin = new Thickness(0, 0, 0, -0.5);
            // A NaN width is WPF's automatic size, so the box stretches to the panel's width.
            textbox.Width = Double.NaN;
            textbox.AddHandler(UIElement.PreviewKeyDownEvent, new KeyEventHandler(textboxKeyAction));
            textbox.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(updateListItems));
            textbox.Text = text;
            textbox.Style = defaultTextBoxStyle;
            return textbox;
        }
    }
}
