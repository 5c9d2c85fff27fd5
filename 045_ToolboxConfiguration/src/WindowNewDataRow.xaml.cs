/*
 * Lets the user fill in one new row of a DataTable. NewRowHandler turns each column into a
 * NewRowField that the ValuesGrid binds to for editing, except columns captioned enabled or key
 * and those starting with sort_. On OK every field must pass its type check. The values are then
 * copied into a new DataRow, enabled is set to true, and the row is added to the table. When an
 * owning CfgItemDataTable was given, its notifications are paused around this work.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowNewDataRow.xaml
    /// </summary>

    public partial class WindowNewDataRow : System.Windows.Window
    {
        NewRowHandler _handler;
        /// <summary>
        /// Set only by the CfgItemDataTable constructor; it stays null for the hole-wizard table,
        /// and in that case OnOK does no notification suspension.
        /// </summary>
        sldtoolboxdata.CfgItemDataTable _data_owner;
        DataTable _data_table;

        public WindowNewDataRow(CfgItemHoleWizDataTable hwSourceTable)
        {
            this.Owner = App.MainWindow;

            this._data_table = hwSourceTable.DataTable;
            this._handler = new NewRowHandler(hwSourceTable.DataTable);

            this.InitializeComponent();
            this.ValuesGrid.ItemsSource = _handler.DataFields;
        }

        public WindowNewDataRow(sldtoolboxdata.CfgItemDataTable sourceTable)
        {
            this.Owner = App.MainWindow;
            
            this._data_owner = sourceTable;
            this._data_table = _data_owner.DataTable;
            this._handler = new NewRowHandler(sourceTable.DataTable);

            this.InitializeComponent();
            this.ValuesGrid.ItemsSource = _handler.DataFields;
        }


        /// <summary>
        /// Every field must pass validation first. Setting DialogResult closes a modal dialog, and
        /// it is set only after the row has been added.
        /// </summary>
        private void OnOK(object sender, RoutedEventArgs e)
        {
            
            if (_handler.IsValid() == false)
            {
                TbMessageBox.ShowByKey(ResourceStrings.errBlankFieldValue);
                return;
            }
            // The owner's change notifications are suspended while the row is built and added.
            // They are restored once building and adding have finished.
            if (_data_owner != null) _data_owner.SuspendNotifications();

            try
            {
                DataRow dRow = _data_table.NewRow();
                using (WaitCursor wc = new WaitCursor())
                {
                    foreach (NewRowField nrf in _handler.DataFields)
                    {
                        // Fields never edited still hold null and are stored as DBNull; other
                        // values are trimmed, so " 12 " is stored as "12".
                        dRow[nrf.FieldName] = nrf.FieldValue == null ? (object)DBNull.Value : nrf.FieldValue.Trim();
                    }
                    // NewRowHandler left enabled out of the fields, so every new row is marked
                    // enabled here.
                    dRow["enabled"] = true;

                    try
                    {
                        // If Add throws, for example on a duplicate key, the message is shown and
                        // DialogResult stays unset, so the dialog remains open for correction.
                        _data_table.Rows.Add(dRow);
                        this.DialogResult = true;
                    }
                    catch (Exception ex) { MessageBox.Show(this, ex.Message); }
                }
            }
            finally
            {
                if (_data_owner != null) _data_owner.RestoreNotifications();
            }
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
        private void onCloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
    }

    public class NewRowHandler
    {
        List<NewRowField> _fields;

        public NewRowHandler(DataTable dtIn)
        {
            foreach (DataColumn dc in dtIn.Columns)
            {
                // Columns are filtered by caption, ignoring case under the current culture:
                // "Enabled", "KEY" and "Sort_Size" are all skipped.
                if (string.Equals(dc.Caption, "enabled", 
                                StringComparison.CurrentCultureIgnoreCase))
                { continue; }

                if (string.Equals(dc.Caption, "key", 
                                StringComparison.CurrentCultureIgnoreCase))
                { continue; }

                if (dc.Caption.StartsWith("sort_",
                                StringComparison.CurrentCultureIgnoreCase))
                { continue; }
                
                // The list is created on the first kept column, so a table whose columns are all
                // skipped leaves DataFields null.
                if (_fields == null) _fields = new List<NewRowField>();
                // sTrans starts as the column name, so it still holds the column name if the
                // translator leaves it unchanged.
                string sTrans = dc.ColumnName;
                App.StringTranslator.TranslateString(dc.ColumnName, ref sTrans);
                // The caption becomes FieldName, which OnOK uses to index the new row; the
                // translated column name is kept separately as TranslatedFieldName.
                _fields.Add(new NewRowField(dc.Caption, sTrans, dc.DataType));
            }
        }

        /// <summary>
        /// Stops at the first field that fails, so one invalid field rejects the whole row.
        /// </summary>
        public bool IsValid()
        {
            foreach (NewRowField nrf in _fields)
            {
                if (nrf.IsValid() == false) return false;
            }
            return true;
        }

        public List<NewRowField> DataFields
        {
            get { return _fields; }
        }
        private tbConfigureApp App
        {
            get {return Application.Current as tbConfigureApp;}
        }
    }
    public class NewRowField
    {
        string _field_name;
        string _translated_field_name;
        string _field_value;
        Type _field_type;

        public NewRowField(string sFieldName, string sTranslation, Type fieldType) 
        {
            _field_name = sFieldName;
            _translated_field_name = sTranslation;
            _field_type = fieldType;
        }

        /// <summary>
        /// Checks the text against the column type's full name. Double and Int32 columns need text
        /// that parses: "2.5" passes for Double but fails for Int32, and null fails both. String
        /// columns need a non-empty value. Every other type, such as Boolean, is accepted even when
        /// empty.
        /// </summary>
        public bool IsValid()
        {
            switch (this._field_type.FullName)
            {
                case "System.Double":
                    {
                        double dValue = 0;
                        if (double.TryParse(this._field_value, out dValue) == false)
                            return false;
                    }
                    break;
                   
                case "System.Int32":
                    {
                        int iValue = 0;
                        if (int.TryParse(this._field_value, out iValue) == false)
                            return false;
                    }
                    break;

                case "System.String":
                    if (string.IsNullOrEmpty(_field_value)) return false;
                    break;

                default:
                    break;
            }
            return true;
        }


        public string FieldName
        {
            get { return _field_name; }
        }

        public string TranslatedFieldName
        {
            get { return _translated_field_name; }
        }

        /// <summary>
        /// Null until something sets it.
        /// </summary>
        public string FieldValue
        {
            get { return _field_value; }
            set { _field_value = value; }
        }
    }


}
