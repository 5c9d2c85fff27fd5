/*
 * Changes field values in existing rows of a toolbox data file from a list of table, filter and
 * field-value entries. ProcessUpdate loads the file and makes a pass that sets bPerformUpdate when
 * any entry's filter selects at least one row. A lock check follows, and only when bPerformUpdate
 * is set does it check the file out, write each entry's values into every row its filter selects,
 * save, and check the file in. A missing table stops the update with false or true according to
 * iErrorIfNotFound. updateList1904 is the entry type the list holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using sldtoolboxdata;

namespace ralrovik
{
    [Serializable]
    public class ToolboxUpdateAddMiltiple1904Record : ToolboxUpdate
    {
        private string iTableName;
        private string iFilter;
        private List<FieldValue> iFieldValues;
        /// <summary>
        /// ProcessUpdate works through these entries in list order; the single-entry constructor
        /// wraps its arguments into a list of one.
        /// </summary>
        private List<updateList1904> iToolBox1904UpdateList;
        private string iUserPartName = null;
        bool designatedStandard;

        private bool iErrorIfNotFound = true;

        public ToolboxUpdateAddMiltiple1904Record(string sFilename, string sTableName, string sFilter, List<FieldValue> fieldValues, bool bErrorIfNotFound) : base(sFilename)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iFieldValues = fieldValues;
            iToolBox1904UpdateList = new List<updateList1904> { new updateList1904(sTableName, sFilter, fieldValues) };
            iErrorIfNotFound = bErrorIfNotFound;
            designatedStandard = false; // Initialize to false
        }

        public ToolboxUpdateAddMiltiple1904Record(string sFilename, List<updateList1904> stoolBox1900UpdateList, bool bErrorIfNotFound) : base(sFilename)
        {
            iToolBox1904UpdateList = stoolBox1900UpdateList;
            iErrorIfNotFound = bErrorIfNotFound;
            designatedStandard = false; // Initialize to false
        }

        private Type iGetColumnType(DataTable dt, string sColumnName)
        {
            try
            {
                return dt.Columns[sColumnName].DataType;
            }
            catch (Exception)
            { }

            return null;
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                sldtoolboxdata.ToolboxFile tf = new sldtoolboxdata.ToolboxFile();
                tf.setDocManager(updateManager.getupdateDocManager());
                tf.Load(this.Filename);

                if (!tf.HasDataset && tf.ItemDataSet != null)
                {
                    LogError("No dataset found in file " + Filename);
                    return false;
                }

                bool bPerformUpdate = false;

                // This pre-pass sets bPerformUpdate at the first entry whose filter selects at
                // least one row. Later entries are then only checked for a missing table.
                if (iToolBox1904UpdateList.Count > 0)
                {
                    foreach (updateList1904 updateList in iToolBox1904UpdateList)
                    {
                        string sTableName = updateList.iTableName;
                        DataTable dataTable = tf.ItemDataSet.Tables[sTableName];
                        // A missing table ends the whole update at once, including later entries.
                        // It returns false when iErrorIfNotFound is set, otherwise true with no
                        // change.
                        if (dataTable == null)
                        {
                            if (iErrorIfNotFound)
                            {
                                LogError("Table " + sTableName + " not found in file " + Filename);
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }

                        if (!bPerformUpdate)
                        {
                            string sFilter = updateList.iFilter;

                            DataRow[] dataRows = dataTable.Select(sFilter);

                            if (dataRows.Length != 0)
                            {
                                bPerformUpdate = true;
                            }
                        }
                    }
                }

                // The lock is checked before bPerformUpdate is tested, so a locked file returns
                // false even when no rows match.
                if (IsLocked())
                {
                    LogError("File " + Filename + " is locked, cannot update");
                    return false;
                }

                if (bPerformUpdate)
                {
                    if (!updateManager.CheckOutFile(Filename))
                    {
                        LogError("PDM failed to check out '" + Filename);
                        return false;
                    }

                    using (MakeFileWritable mfw = new MakeFileWritable(Filename))
                    {
                        foreach (updateList1904 updateList in iToolBox1904UpdateList)
                        {
                            string sTableName = updateList.iTableName;
                            string sFilter = updateList.iFilter;
                            List<FieldValue> fieldValues = updateList.iFieldValueList;

                            DataTable dataTable = tf.ItemDataSet.Tables[sTableName];

                            bool bModifyRow = true;
                            // Entries whose filter matches nothing are skipped. For the others,
                            // every matching row is changed, not just the first.
                            DataRow[] dataRows = dataTable.Select(sFilter);

                            if (dataRows.Length == 0)
                            {
                                bModifyRow = false;
                            }

                            if (bModifyRow)
                            {
                                foreach (FieldValue fieldValue in fieldValues)
                                {
                                    // Rows are re-selected for each field, so a value written to a
                                    // column the filter tests affects the later fields. With the
                                    // filter size='M6', setting size to M8 first leaves no rows
                                    // for the remaining fields.
                                    dataRows = dataTable.Select(sFilter);
                                    for (int i = 0; i < dataRows.Length; i++)
                                    {
                                        // The value is assigned through the DataRow indexer with
                                        // no Convert.ChangeType step and no column check. An
                                        // unknown column name throws to the outer catch, which
                                        // returns false without checking the file back in.
                                        dataRows[i][fieldValue.iFieldName] = fieldValue.iFieldValue;
                                    }
                                }
                            }

                        }

                        // Set once after all entries, before the single save, and it replaces any
                        // other dirty flags on tf.
                        tf.Dirty = ToolboxDirtyFlags.DataSet;

                        // Save the data file.

                        if (tf.Save() != ErrorEnums.eOk)
                        {
                            LogError("Failed to save file " + Filename);
                            // A failed save still checks the file in before returning false.
                            updateManager.CheckInFile(Filename);
                            return false;
                        }
                    }

                    // Check-in runs after mfw is disposed; a failure only warns and the method
                    // still returns true.
                    if (!updateManager.CheckInFile(Filename))
                    {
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

        public void setPartName(string partName)
        {
            this.iUserPartName = partName;
        }
    }


    /// <summary>
    /// One entry holds the table to change, the filter that picks the rows, and the field values
    /// written into each of those rows.
    /// </summary>
    [Serializable]
    public class updateList1904
    {
        public string iTableName;
        public string iFilter;
        public List<FieldValue> iFieldValueList;

        public updateList1904(string sTableName, string sFilter, List<FieldValue> sFieldValueList)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iFieldValueList = sFieldValueList;
        }
    }
}
