/*
 * Builds a new GridView whenever ItemsSource becomes a DataView, with one column for each table
 * column that is not in the hidden list. Edit fields get a TextBox cell template with a two-way
 * binding, and its TextChanged handler raises GridDataChanged. All other columns get a one-way
 * display binding. The field lists take effect only when columns are built, so they must be filled
 * before ItemsSource is set, or GenerateGridViewColumns must be called again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    /// <summary>
    /// A list view whose grid columns follow the columns of the DataView it shows. Named fields
    /// are edited in place (each edit raises GridDataChanged); hidden fields get no column.
    /// </summary>
    public class DynamicGridView : ListView
    {
        public delegate void GridDataChangedHandler();
        public event GridDataChangedHandler GridDataChanged;

        List<string> _edit_fields = new List<string>();
        List<string> _hidden_fields = new List<string>();

        public void AddEditFieldName(string sFieldName)
        {
            // Duplicates are skipped. Each name therefore appears once, so the single List.Remove
            // in SetupFastenerSpecialHiddenDataFields clears it fully.
            if (!_edit_fields.Contains(sFieldName)) _edit_fields.Add(sFieldName);
        }

        public void AddHiddenFieldName(string sFieldName)
        {
            if (!_hidden_fields.Contains(sFieldName)) _hidden_fields.Add(sFieldName);
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // Any source that is not a DataView keeps the current View.
            DataView dataView = newValue as DataView;
            if (dataView != null)
            {
                GenerateGridViewColumns(dataView);
            }
        }

        public void GenerateGridViewColumns(DataView dataView)
        {
            GridView view = new GridView();
            foreach (DataColumn col in dataView.Table.Columns)
            {
                if (_hidden_fields.Contains(col.ColumnName)) continue;

                GridViewColumn gvc = new GridViewColumn();
                // DataColumn.Caption falls back to ColumnName when no caption was set.
                gvc.Header = col.Caption;
                // The "[name]" path resolves through the string indexer of each DataRowView.
                Binding binding = new Binding("[" + col.ColumnName + "]");
                if (_edit_fields.Contains(col.ColumnName))
                {
                    binding.Mode = BindingMode.TwoWay;
                    FrameworkElementFactory box = new FrameworkElementFactory(typeof(TextBox));
                    box.SetBinding(TextBox.TextProperty, binding);
                    // TextChanged also fires when the binding first fills the box, not only when
                    // the user types.
                    box.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(OnCellTextChanged));
                    gvc.CellTemplate = new DataTemplate { VisualTree = box };
                }
                else
                {
                    gvc.DisplayMemberBinding = binding;
                }
                view.Columns.Add(gvc);
            }
            View = view;
        }

        /// <summary>
        /// With bHide the fastener's special length columns (Length and the configuration name)
        /// get no column, otherwise they show again. Returns how many such columns the fastener
        /// has; 0 when it has none.
        /// </summary>
        public int SetupFastenerSpecialHiddenDataFields(ToolboxFile theFastener, bool bHide)
        {
            // Changes only the hidden list; the columns are rebuilt only when ItemsSource changes
            // again or GenerateGridViewColumns is called.
            List<string> specialFields = theFastener.Solver.RulesList.GetSpecialLengthUIList;
            // When there is no list, nothing changes and 0 is returned.
            if (specialFields == null) return 0;
            foreach (string sField in specialFields)
            {
                if (bHide)
                    AddHiddenFieldName(sField);
                else
                    _hidden_fields.Remove(sField);
            }
            return specialFields.Count;
        }

        void OnCellTextChanged(object sender, TextChangedEventArgs e)
        {
            // Does nothing when no handler is attached.
            if (GridDataChanged != null)
            {
                GridDataChanged();
            }
        }
    }
}
