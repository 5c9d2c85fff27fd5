/*
 * Adds new rows to tables of a toolbox data file from a list of table, filter and field-value
 * entries, adding a row only for entries whose filter selects nothing. ProcessUpdate loads the
 * file, makes a pass that sets bPerformUpdate when any entry's filter finds no rows, and checks
 * the lock. Only if bPerformUpdate is set does it check the file out, build and place the rows,
 * save, and check the file back in. Rows for the config table may be placed ahead of the row whose
 * Grid_Item_Number is 999. The setters store values on the instance, and updateList1700 is the
 * entry type the list holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using sldtoolboxdata;
using System.Linq;


namespace ralrovik
{
    [Serializable]
    public class ToolboxUpdateAddMiltipleRecord : ToolboxUpdate
    {
        private string iTableName;
        private string iFilter;
        private List<FieldValue> iFieldValues;
        /// <summary>
        /// ProcessUpdate works through these entries in list order.
        /// </summary>
        private List<updateList1700> iToolBox1700UpdateList;
        private string iUserPartName = null;
        private string iUserStandardName = null;
        bool designatedStandard = false;

        private bool iErrorIfNotFound = true;

        /// <summary>
        /// One table, filter and value set: the update list holds that single entry.
        /// </summary>
        public ToolboxUpdateAddMiltipleRecord(string sFilename, string sTableName, string sFilter, List<FieldValue> fieldValues, bool bErrorIfNotFound) : base(sFilename)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iFieldValues = fieldValues;
            iToolBox1700UpdateList = new List<updateList1700> { new updateList1700(sTableName, sFilter, fieldValues) };
            iErrorIfNotFound = bErrorIfNotFound;
            designatedStandard = false;
        }

        /// <summary>
        /// The caller's list object is kept, not copied, and iTableName, iFilter and iFieldValues
        /// are left null by this constructor.
        /// </summary>
        public ToolboxUpdateAddMiltipleRecord(string sFilename, List<updateList1700> stoolBox1700UpdateList, bool bErrorIfNotFound) : base(sFilename)
        {
            iToolBox1700UpdateList = stoolBox1700UpdateList;
            iErrorIfNotFound = bErrorIfNotFound;
            designatedStandard = false;
        }

        /// <summary>
        /// DataColumnCollection's string indexer returns null for a missing column, so reading
        /// DataType throws. The catch turns that into a null result, which the caller treats as an
        /// unknown field.
        /// </summary>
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

                // This pre-pass sets bPerformUpdate at the first entry whose filter selects no
                // rows. Later entries are then only checked for a missing table.
                if (iToolBox1700UpdateList.Count > 0)
                {
                    foreach (updateList1700 updateList in iToolBox1700UpdateList)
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

                            if (dataRows.Length == 0)
                            {
                                bPerformUpdate = true;
                            }
                        }
                    }
                }

                // The lock is checked before bPerformUpdate is tested, so a locked file returns
                // false even when there is nothing to add.
                if (IsLocked())
                {
                    LogError("File " + Filename + " is locked, cannot update");
                    return false;
                }

                // When every filter already matched a row, nothing is checked out or saved and the
                // method returns true.
                if (bPerformUpdate)
                {
                    if (!updateManager.CheckOutFile(Filename))
                    {
                        LogError("PDM failed to check out '" + Filename);
                        return false;
                    }

                    // The check-out has already happened, so the early returns below check the
                    // file back in first; an exception caught by the outer handler does not.
                    using (MakeFileWritable mfw = new MakeFileWritable(Filename))
                    {
                        foreach (updateList1700 updateList in iToolBox1700UpdateList)
                        {
                            string sTableName = updateList.iTableName;
                            string sFilter = updateList.iFilter;
                            List<FieldValue> fieldValues = updateList.iFieldValueList;

                            DataTable dataTable = tf.ItemDataSet.Tables[sTableName];

                            // The existence test is run again here per entry. Entries whose filter
                            // matches at least one row add nothing.
                            DataRow[] dataRows = dataTable.Select(sFilter);

                            if (dataRows.Length == 0)
                            {
                                DataRow dataRowNew = dataTable.NewRow();

                                foreach (FieldValue fieldValue in fieldValues)
                                {
                                    // With iErrorIfNotFound false, an unknown field is skipped and
                                    // the row is still added without it.
                                    Type typeField = iGetColumnType(dataTable, fieldValue.iFieldName);
                                    if (typeField == null)
                                    {
                                        if (iErrorIfNotFound)
                                        {
                                            // An unknown column aborts without saving; the file is
                                            // checked back in.
                                            LogError("Field " + fieldValue.iFieldName + " not found in table " + sTableName + " in file " + Filename);
                                            updateManager.CheckInFile(Filename);
                                            return false;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }

                                    // SetFieldValueByColType is given the column type, and then
                                    // Convert.ChangeType converts the value to it. A failed
                                    // conversion throws to the outer catch and returns false.
                                    fieldValue.SetFieldValueByColType(typeField);
                                    dataRowNew[fieldValue.iFieldName] = Convert.ChangeType(fieldValue.iFieldValue, typeField);
                                }

                                if (sTableName.Equals("config"))
                                {
                                    // The position comes from the first row Select returns whose
                                    // Grid_Item_Number equals 999.
                                    var stmp = "Grid_Item_Number = 999";
                                    DataRow[] targetRow = dataTable.Select(stmp);
                                    int insertCount = 0;

                                    // In "config", if no row has Grid_Item_Number 999 the new row
                                    // is added at the end.
                                    if (targetRow.Length > 0)
                                    {
                                        // DataRow.Equals compares references, so this finds that
                                        // row's table index. For example, with the 999 row at
                                        // index 4, InsertAt at 4 puts the new row at 4 and moves
                                        // the 999 row to 5.
                                        for (int i = 0; i < dataTable.Rows.Count; i++)
                                        {
                                            if (dataTable.Rows[i].Equals(targetRow[0]))
                                            {
                                                insertCount = i;
                                            }
                                        }

                                        // These are substring checks on the filter text. A filter
                                        // containing 312, 313 or 314 anywhere places the row
                                        // before the 999 row; any other filter appends it.
                                        if (sFilter.Contains("312"))
                                        {
                                            dataTable.Rows.InsertAt(dataRowNew, insertCount);
                                        }
                                        else if (sFilter.Contains("313"))
                                        {
                                            dataTable.Rows.InsertAt(dataRowNew, insertCount);
                                        }
                                        else if (sFilter.Contains("314"))
                                        {
                                            dataTable.Rows.InsertAt(dataRowNew, insertCount);
                                        }
                                        else
                                        {
                                            dataTable.Rows.Add(dataRowNew);
                                        }
                                    }
                                    else
                                    {
                                        dataTable.Rows.Add(dataRowNew);
                                    }
                                }
                                else
                                {
                                    dataTable.Rows.Add(dataRowNew);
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

        /// <summary>
        /// Returns true when tf.StandardName equals one of six listed names, ignoring case, so
        /// "iso" gives true and "ANSI" gives false.
        /// </summary>
        private bool isDesignatedStandard(sldtoolboxdata.ToolboxFile tf)
        {
            bool isDesignated = false;
            if (string.Compare(tf.StandardName, "DIN", true) == 0 ||
                string.Compare(tf.StandardName, "AS", true) == 0 ||
                string.Compare(tf.StandardName, "GB", true) == 0 ||
                string.Compare(tf.StandardName, "IS", true) == 0 ||
                string.Compare(tf.StandardName, "ISO", true) == 0 ||
                string.Compare(tf.StandardName, "KS", true) == 0)
            {
                return true;
            }

            return isDesignated;
        }

        public void setPartName(string partName)
        {
            this.iUserPartName = partName;
        }

        public void setStandardName(string standardName)
        {
            this.iUserStandardName = standardName;
        }

        public void setDesignatedStandard(bool value)
        {
            this.designatedStandard = value;

        }
    }


    /// <summary>
    /// One entry holds the table to add to, the filter that tests whether the row already exists,
    /// and the field values for the new row.
    /// </summary>
    [Serializable]
    public class updateList1700
    {
        public string iTableName;
        public string iFilter;
        public List<FieldValue> iFieldValueList;

        public updateList1700(string sTableName, string sFilter, List<FieldValue> sFieldValueList)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iFieldValueList = sFieldValueList;
        }
    }
}
