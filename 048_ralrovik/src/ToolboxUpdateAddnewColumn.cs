/*
 * Sets one field to a fixed value in every row of a named table that matches a filter, inside a
 * toolbox data file loaded through the update manager's document manager. ProcessUpdate loads the
 * file and finds the dataset, table and column, then selects the rows. After that it checks the
 * lock, checks the file out, writes the converted values, saves and checks the file back in. Each
 * missing piece logs an error and returns false when iErrorIfNotFound is set. Otherwise it returns
 * true with nothing changed, except that a missing column in the MainData table is added as a
 * string column. Any exception is logged and returns false.
 */
using System;
using System.Data;
using sldtoolboxdata;

namespace ralrovik
{
    [Serializable]
    public class ToolboxUpdateAddnewColumn : ToolboxUpdate
    {
        private string iTableName;
        /// <summary>
        /// A DataTable.Select expression; every row it matches gets the new value.
        /// </summary>
        private string iFilter;
        private string iFieldToUpdate = string.Empty;
        private string iNewValueString = string.Empty;

        /// <summary>
        /// When false, a missing file, dataset, table or column counts as success instead of an
        /// error.
        /// </summary>
        private bool iErrorIfNotFound = true;

        public ToolboxUpdateAddnewColumn(string sFilename, string sTableName, string sFilter, string sFieldToUpdate, string sNewValue, bool bErrorIfNotFound) : base(sFilename)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iFieldToUpdate = sFieldToUpdate;
            iNewValueString = sNewValue;
            iErrorIfNotFound = bErrorIfNotFound;
        }


        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                ToolboxFile tf = new ToolboxFile();
                tf.setDocManager(updateManager.getupdateDocManager());
                ErrorEnums nErrorEnum = tf.Load(Filename, false);
                if (nErrorEnum != ErrorEnums.eOk)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError(nErrorEnum.ToString() + " " + Filename);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (!tf.HasDataset || tf.ItemDataSet == null)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("No dataset found in file " + Filename);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                DataTable dataTable = tf.ItemDataSet.Tables[iTableName];
                if (dataTable == null)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("Table " + iTableName + " not found in file " + Filename);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                bool bFoundField = false;
                // typeField keeps this string default only when no existing column matches.
                Type typeField = Type.GetType("System.String");
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    // Columns are matched by Caption, ignoring case (the third argument of
                    // String.Compare is true), and the matched column's DataType decides the
                    // conversion below.
                    if (String.Compare(dataColumn.Caption, iFieldToUpdate, true) == 0)
                    {
                        bFoundField = true;
                        typeField = dataColumn.DataType;
                        break;
                    }
                }

                if (!bFoundField)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("Field " + iFieldToUpdate + " not found in table " + iTableName + " in file " + Filename);
                        return false;
                    }
                    else
                    {
                        // This comparison is case-sensitive, so a table named "maindata" takes the
                        // else branch and returns true without adding anything.
                        if (String.Compare(iTableName, "MainData", false) == 0)
                        {
                            // Add a column.

                            DataColumn newColumn = new DataColumn();
                            newColumn.DataType = Type.GetType("System.String");
                            newColumn.ColumnName = iFieldToUpdate;
                            newColumn.ReadOnly = false;
                            newColumn.Unique = false;
                            // The column is added to the in-memory table only, and existing rows
                            // hold DBNull in it until the filtered rows are written below; it
                            // reaches disk only through the save.
                            dataTable.Columns.Add(newColumn);
                        }
                        else
                        {
                            return true;
                        }
                    }
                }

                // An empty result does not stop the update; check-out, save and check-in still
                // follow.
                DataRow[] dataRows = dataTable.Select(iFilter);
                if (dataRows == null)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("Record not found in table " + iTableName + " in file " + Filename);
                    }
                    return false;
                }

                // The lock check and check-out come after all reads and lookups, so nothing has
                // been written to disk if either fails.
                if (IsLocked())
                {
                    LogError("File " + Filename + " is locked, cannot update");
                    return false;
                }

                // After a successful check-out, a failed save checks the file back in; an
                // exception caught by the outer handler does not.
                if (!updateManager.CheckOutFile(Filename))
                {
                    LogError("PDM failed to check out '" + Filename);
                    return false;
                }

                // Save and check-in both run inside this block, so mfw is disposed only after the
                // check-in attempt.
                using (MakeFileWritable mfw = new MakeFileWritable(Filename))
                {
                    // Update all valid fields.

                    foreach (DataRow dataRow in dataRows)
                    {
                        // The value is converted to the column's type; a column added above is a
                        // string column.
                        dataRow[iFieldToUpdate] = Convert.ChangeType(iNewValueString, typeField);
                    }

                    // Plain assignment, so any other dirty flags on tf are replaced by DataSet.
                    tf.Dirty = ToolboxDirtyFlags.DataSet;

                    // Save the data file.
                    if (tf.Save() != ErrorEnums.eOk)
                    {
                        LogError("Failed to save file " + Filename);
                        // The file is checked back in even though the save failed, so the vault
                        // state is restored before returning false.
                        updateManager.CheckInFile(Filename);
                        return false;
                    }
                    if (!updateManager.CheckInFile(Filename))
                    {
                        // A failed check-in only warns; the update still returns true.
                        LogWarning("PDM Failed to check in file " + Filename);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex, String.Empty);
                return false;
            }

            return true;
        }
    }
}
