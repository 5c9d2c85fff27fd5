/*
 * Loads one table from an OLE DB connection into a DataTable, keeps a second copy holding only the
 * rows whose Enabled value is true, and writes edits back through a command builder. The
 * constructor builds the SELECT from a DataTableInfo, fills DataTable, builds the filtered copy
 * and then hooks the row events. After that, each row change or deletion rebuilds the filtered
 * copy and raises OnDataTableChanged, unless SuspendNotifications has been called.
 * RestoreNotifications turns them back on and refreshes once. Save pushes pending changes through
 * the adapter with notifications off.
 */
namespace ToolboxConfiguration
{
   using System;
   using System.Data;
   using System.Data.SqlClient;
   using System.Data.OleDb;
   using sldtoolboxdata;

   public class CoreDataTableItem : DataTableBase
   {
      public delegate void DataTableItemChangeHandler();

      /// <summary>
      /// Raised after the filtered copy has been rebuilt, so handlers see FilteredDataTable in its
      /// new state.
      /// </summary>
      public event DataTableItemChangeHandler OnDataTableChanged;
      private OleDbDataAdapter _adapter;
      private OleDbCommandBuilder _cmd_builder;
      /// <summary>
      /// False only when the query or fill throws in the constructor; such an item has no filtered
      /// rows and no event hooks.
      /// </summary>
      private bool _is_valid;
      private bool _notify_changes;

      public CoreDataTableItem(DbDatabase  db,
                               DataTableInfo  info)
         : base(info.TableName, info.DataTableType)
      {
         _is_valid = true;
         _notify_changes = true;

         // Doubling ] keeps a table name that contains it inside the bracketed identifier, e.g.
         // a]b becomes [a]]b].
         string sQuotedTableName = info.TableName.Replace("]", "]]");
         // The first selected column differs by type: Enabled for most tables and size for BOM
         // lists; * still returns every column after it.
         string sSql = "Select [Enabled], * from [" + sQuotedTableName + "]";
         if (DataTableType == DataTableType_e.DataTableTypeBomList)
         {
            sSql = "Select [size], * from [" + sQuotedTableName + "]";
         }
         // Main tables are never ordered; for other types each OrderBy key goes through
         // StringUtil.FormatFieldName, e.g. "a,b" appends " order by " and the two formatted keys
         // joined with ", ".
         if (DataTableType != DataTableType_e.DataTableTypeMain)
         {
            if (info.OrderBy != "")
            {
               sSql += " order by ";
               if (!info.OrderBy.Contains(","))
               {
                  sSql += StringUtil.FormatFieldName(info.OrderBy);
               }
               else
               {
                  // Keys are split on commas without trimming, so any space after a comma reaches
                  // FormatFieldName.
                  string[] keys = info.OrderBy.Split(',');
                  bool first = true;
                  foreach (string str in keys)
                  {
                     if (!first)
                        sSql += ", ";
                     sSql += StringUtil.FormatFieldName(str);
                     first = false;
                  }
               }
            }
         }
         try
         {
            _adapter = new OleDbDataAdapter(sSql, db.DbConn);
            // The builder derives the update command from the SELECT, quoting identifiers with the
            // same brackets the SQL uses.
            _cmd_builder = new OleDbCommandBuilder(_adapter);
            _cmd_builder.QuotePrefix = "[";
            _cmd_builder.QuoteSuffix = "]";
            _adapter.Fill(DataTable);
         }
         catch (SystemException)
         {
            // Only SystemException is caught; the early return leaves FilteredDataTable empty and
            // the row events unhooked.
            _is_valid = false;
            return;
         }

         PopulateFilteredDataTable();
		 
         // Hooked only after the first fill and filter, so loading the rows triggers no rebuilds;
         // deletions go to the same handler.
         DataTable.RowChanged += new DataRowChangeEventHandler(DataTable_RowChanged);
         DataTable.RowDeleted += new DataRowChangeEventHandler(DataTable_RowChanged);
      }

      void DataTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
      {
         if (!_notify_changes)
         {
            return;
         }
         NotifyChanges();
      }

      void DataTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
      {
         if (!_notify_changes)
         {
            return;
         }
         NotifyChanges();
      }

      private void NotifyChanges()
      {
         PopulateFilteredDataTable();
         if (OnDataTableChanged != null)
         {
            OnDataTableChanged();
         }
      }

      public void SuspendNotifications()
      {
         // Pair with RestoreNotifications around bulk edits so the filtered copy is rebuilt once
         // rather than once per row.
         _notify_changes = false;
      }

      public void RestoreNotifications()
      {
         _notify_changes = true;
         // Refreshes even if nothing changed while suspended, so callers get exactly one rebuild
         // and one event.
         NotifyChanges();
      }

      private void PopulateFilteredDataTable()
      {
         // Clone copies the columns but no rows, and the filtered table is replaced on every call,
         // so references held to the old one go stale.
         FilteredDataTable = DataTable.Clone();

         foreach (DataRow datarow in DataTable.Rows)
         {
            if (IncludeDataRow(datarow))
            {
               DataRow dr = FilteredDataTable.NewRow();
               foreach (DataColumn col in this.DataTable.Columns)
               {
                  // Cells are addressed by caption, which for filled columns is the column name,
                  // so the clone resolves the same column.
                  dr[col.Caption] = datarow[col.Caption];
               }
               FilteredDataTable.Rows.Add(dr);
            }
         }
      }

      private bool IncludeDataRow(DataRow dr)
      {
         try
         {
            // A missing Enabled column, DBNull or a value that can't convert all throw and fall
            // through to false, so such rows are left out of the filtered table.
            return Convert.ToBoolean(dr["Enabled"]);
         }
         catch (Exception)
         {
         }

         return false;
      }

      public override bool Save()
      {
         if (DataTable != null)
         {
            // Nothing is sent when there are no added, modified or deleted rows, and that case
            // still returns true.
            if (DataTable.GetChanges() != null)
            {
               try
               {
                  // Notifications stay off while updating and accepting, so the resulting row
                  // events don't rebuild the filtered table mid-save; no refresh follows a
                  // successful save.
                  _notify_changes = false;
                  _adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                  _adapter.UpdateCommand = _cmd_builder.GetUpdateCommand();
                  _adapter.Update(DataTable.GetChanges());
                  // AcceptChanges marks every row unchanged, so the same edits aren't sent again
                  // by the next Save.
                  DataTable.AcceptChanges();
                  _notify_changes = true;
               }
               catch (Exception)
               {
                  _notify_changes = true;
                  // On failure the changes aren't accepted, so they stay pending for a later Save.
                  return false;
               }
            }
         }
         return true;
      }

      public bool IsValid
      {
         get
         {
            return _is_valid;
         }
      }
   }
}
