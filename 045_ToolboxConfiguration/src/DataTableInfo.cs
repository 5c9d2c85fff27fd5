/*
 * Carries the name, sort expression and type of one table to be loaded, and normalizes the sort
 * expression at construction.
 */
namespace ToolboxConfiguration
{
   using System;
   using System.Linq;

   using sldtoolboxdata;

   public class DataTableInfo
   {
      private string _table_name;
      private string _order_by;
      private DataTableType_e _dataTableType;

      public DataTableInfo(string sTableName,
                           string sOrderBy,
                           DataTableType_e dataTableType)
      {
         _table_name = sTableName;
         // sOrderBy must not be null because ToLower is called on it; lowercasing also lets the
         // replacements below match any casing.
         sOrderBy = sOrderBy.ToLower();
         if (sOrderBy != string.Empty)
         {
            // Both cdbl and cint conversions become val, e.g. "CInt(Size), Name" becomes
            // "val(size), name".
            if (sOrderBy.Contains("cdbl"))
            {
               sOrderBy = sOrderBy.Replace("cdbl", "val");
            }
            if (sOrderBy.Contains("cint"))
            {
               sOrderBy = sOrderBy.Replace("cint", "val");
            }
         }
         _order_by = sOrderBy;
         _dataTableType = dataTableType;
      }

      public string TableName
      {
         get
         {
            return _table_name;
         }
      }

      public string OrderBy
      {
         get
         {
            return _order_by;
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
