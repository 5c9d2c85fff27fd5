/*
 * Abstract base that holds a table name, a table type and two lazily created DataTables: the full
 * table and a filtered view that subclasses replace. Subclasses fill both tables and implement
 * Save, which returns whether writing back succeeded.
 */
namespace ToolboxConfiguration
{
   using System.Data;
   using sldtoolboxdata;
   using Microsoft.Win32;

   public abstract class DataTableBase
   {
      private DataTable     _data_table;
      private DataTable     _filtered_data_table;
      private string        _table_name;
      protected DataTableType_e _dataTableType;

      public abstract bool Save();

      public DataTableBase(string sTableName, DataTableType_e dataTableType)
      {
         _table_name = sTableName;
         _dataTableType = dataTableType;
      }

      public string TableName
      {
         get
         {
            return _table_name;
         }

         set
         {
            _table_name = value;
         }
      }

      public DataTable DataTable
      {
         get
         {
            if (_data_table == null)
            {
               // Created on first access with the name current at that moment; changing TableName
               // later doesn't rename it.
               _data_table = new DataTable(_table_name);
            }
            return _data_table;
         }
      }

      public DataTable FilteredDataTable
      {
         get
         {
            if (_filtered_data_table == null)
            {
               // Until a subclass assigns a table, readers get an empty table with no columns
               // rather than null.
               _filtered_data_table = new DataTable();
            }
            return _filtered_data_table;
         }

         set
         {
            _filtered_data_table = value;
         }
      }

      public DataTableType_e DataTableType
      {
         get
         {
            return _dataTableType;
         }
      }
   }
}
