/*
 * Builds a list of column definitions for one table of an OLE DB connection by reading the
 * provider's Columns and Indexes schema tables. AccessTableSchema does all the work in its
 * constructor. Each column row is mapped to a FieldType and wrapped in a FieldDefinition. It is
 * then checked against every index row to set its index and primary-key flags before it is added
 * to the list. FieldDefinition holds a name and type fixed at construction, plus a size and key
 * flags that the constructor fills in afterwards. Callers read the result through Fields, and no
 * further queries are made.
 */
namespace ToolboxConfiguration
{
   using System;
   using System.Collections.Generic;
   using System.Data.OleDb;
   using System.Data;

   internal class AccessTableSchema
   {
      /// <summary>
      /// Filled once by the constructor, in the order the Columns schema rows arrive; it is empty
      /// if the first schema query fails.
      /// </summary>
      private List<FieldDefinition> _fields;

      public AccessTableSchema(DbDatabase db, 
                               string sTableName)
      {
         _fields = new List<FieldDefinition>();
         // Any exception in this block is swallowed, such as a failed query or a schema value of
         // an unexpected type, so Fields keeps only the columns added before it and may be empty.
         try
         {
            // The Columns restrictions are catalog, schema, table and column, so only the table
            // name filters here.
            DataTable schema = 
               db.DbConn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,
                                             new object[] { null,
                                                            null,
                                                            sTableName,
                                                            null });
            // For the Indexes schema the table name is the fifth restriction; the third one, left
            // null, would filter by index name.
            DataTable indexes =
               db.DbConn.GetOleDbSchemaTable(OleDbSchemaGuid.Indexes,
                                             new object[] { null,
                                                            null,
                                                            null,
                                                            null,
                                                            sTableName });
            foreach (DataRow theRow in schema.Rows)
            {
               // Text is the fallback, so any data type not matched below, such as dates, ends up
               // as Text.
               FieldType ft = FieldType.Text;
               // An Integer column counts as Autonumber only with this exact COLUMN_FLAGS value,
               // which is read as a long; any other Integer column falls to the switch and becomes
               // Integer.
               if ((int)theRow["DATA_TYPE"] == (int)OleDbType.Integer && (long)theRow["COLUMN_FLAGS"] == 90)
               {
                  ft = FieldType.Autonumber;
               }
               else if ((int)theRow["DATA_TYPE"] == (int)OleDbType.WChar && (long)theRow["COLUMN_FLAGS"] == 234)
               {
                  ft = FieldType.Text;
               }
               else
               {
                  OleDbType theType = (OleDbType)theRow["DATA_TYPE"];
                  switch (theType)
                  {
                     // SmallInt maps to the same Integer type as Integer, so the two can't be told
                     // apart afterwards.
                     case OleDbType.Integer:
                     case OleDbType.SmallInt:
                        ft = FieldType.Integer;
                        break;
                     case OleDbType.Double:
                        ft = FieldType.Double;
                        break;
                     case OleDbType.Boolean:
                        ft = FieldType.Boolean;
                        break;
                     default:
                        break;
                  }
               }

               string sColName = theRow["COLUMN_NAME"].ToString();
               FieldDefinition fd = new FieldDefinition(sColName, 
                                                        ft);
               if (ft == FieldType.Text && theRow["CHARACTER_MAXIMUM_LENGTH"] != DBNull.Value)
               {
                  // Only Text fields with a known length get a size; all others keep 0.
                  fd.FieldSize = Convert.ToInt32(theRow["CHARACTER_MAXIMUM_LENGTH"]);
               }
               // Each column scans every index row, so the cost grows with columns times index
               // rows; a column that appears in several indexes is checked against each of them.
               string sKeyColumn = string.Empty;
               foreach (DataRow indexRow in indexes.Rows)
               {
                  // An index row names its column through COLUMN_NAME; when that is null the index
                  // name is compared instead, and a row with neither is compared as empty.
                  if (indexRow["COLUMN_NAME"] != DBNull.Value)
                  {
                     sKeyColumn = indexRow["COLUMN_NAME"].ToString();
                  }
                  else if (indexRow["INDEX_NAME"] != DBNull.Value)
                  {
                     sKeyColumn = indexRow["INDEX_NAME"].ToString();
                  }
                  else
                  {
                     sKeyColumn = string.Empty;
                  }

                  // Matching ignores case under the current culture, so an index listing "id"
                  // marks the column "ID".
                  if (sKeyColumn.Equals(sColName, StringComparison.CurrentCultureIgnoreCase))
                  {
                     fd.Indexed = true;
                     // PRIMARY_KEY is unboxed straight to bool; a non-boolean value throws into
                     // the outer catch and stops the whole scan.
                     if ((bool)indexRow["PRIMARY_KEY"])
                     {
                        fd.PrimaryKey = true;
                     }
                  }
               }
               _fields.Add(fd);
            }
         }
         catch (Exception)
         {
         }
      }

      public List<FieldDefinition> Fields
      {
         get
         {
            return _fields;
         }
      }
   }

   /// <summary>
   /// Describes one column: the name and type are fixed by the constructor, while Indexed,
   /// PrimaryKey and FieldSize start as false, false and 0 and are set later by AccessTableSchema.
   /// </summary>
   internal class FieldDefinition
   {
      private string _column_name;
      private FieldType _data_type;
      private int _field_size;
      private bool _indexed;
      private bool _primary_key;

      public FieldDefinition(string sColumnName,
                             FieldType dataType)
      {
         _column_name = sColumnName;
         _data_type = dataType;
         _indexed = _primary_key = false;
         _field_size = 0;
      }

      public string ColumnName
      {
         get
         {
            return _column_name;
         }
      }

      public FieldType DataType
      {
         get
         {
            return _data_type;
         }
      }

      public bool Indexed
      {
         get
         {
            return _indexed;
         }
         set
         {
            _indexed = value;
         }
      }

      public bool PrimaryKey
      {
         get
         {
            return _primary_key;
         }
         set
         {
            _primary_key = value;
         }
      }

      public int FieldSize
      {
         get
         {
            return _field_size;
         }
         set
         {
            _field_size = value;
         }
      }
   }
}
