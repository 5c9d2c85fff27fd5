/*
 * Adds new rows to tables of a toolbox data file from a list of table, filter and field-value
 * entries, skipping entries whose row already exists. ProcessUpdate first collects the
 * configuration names in the partnumbers table. It then makes a pass that only decides whether any
 * entry's filter selects no rows; if none does, the file is not checked out or saved. Otherwise it
 * checks the file out, builds and places one new row for each entry without a match, saves, and
 * checks the file in. For the partnumbers table the existing-row test compares the filter text
 * with the collected names instead of running the filter. updateList1900 is the entry type the
 * list holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using sldtoolboxdata;

namespace ralrovik
{
    [Serializable]
    public class ToolboxUpdateAddMiltiple1900Record : ToolboxUpdate
    {
        private string iTableName;
        private string iFilter;
        private List<FieldValue> iFieldValues;
        /// <summary>
        /// ProcessUpdate works through these entries in list order; the single-entry constructor
        /// wraps its arguments into a list of one.
        /// </summary>
        private List<updateList1900> iToolBox1900UpdateList;
        private string iUserPartName = null;
        bool designatedStandard;

        private bool iErrorIfNotFound = true;

        public ToolboxUpdateAddMiltiple1900Record(string sFilename, string sTableName, string sFilter, List<FieldValue> fieldValues, bool bErrorIfNotFound) : base(sFilename)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iFieldValues = fieldValues;
            iToolBox1900UpdateList = new List<updateList1900> { new updateList1900(sTableName, sFilter, fieldValues) };
            iErrorIfNotFound = bErrorIfNotFound;
            designatedStandard = false; // Initialize to false
        }

        /// <summary>
        /// The caller's list object is kept, not copied, and iTableName, iFilter and iFieldValues
        /// are left null by this constructor.
        /// </summary>
        public ToolboxUpdateAddMiltiple1900Record(string sFilename, List<updateList1900> stoolBox1900UpdateList, bool bErrorIfNotFound) : base(sFilename)
        {
            iToolBox1900UpdateList = stoolBox1900UpdateList;
            iErrorIfNotFound = bErrorIfNotFound;
            designatedStandard = false; // Initialize to false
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

                // Keys take exactly the form cfg_name='<name>', so a partnumbers row with cfg_name
                // M6x20 gives the key cfg_name='M6x20'; only the keys are ever looked up.
                Dictionary<string, string> addedVariantTable = new Dictionary<string, string>();
                DataTable tableVariant = tf.ItemDataSet.Tables["partnumbers"];
                if (tableVariant != null)
                {
                    for (int i = 0; i < tableVariant.Rows.Count; ++i)
                    {
                        string cfg_name = tableVariant.Rows[i]["cfg_name"].ToString();
                        // A DBNull cell becomes an empty string through ToString and is skipped.
                        // Repeated names are stored once.
                        if (!string.IsNullOrEmpty(cfg_name))
                        {
                            string key = "cfg_name='" + cfg_name + "'";
                            if (!addedVariantTable.ContainsKey(key))
                            {
                                addedVariantTable.Add(key, "");
                            }
                        }
                    }
                }

                if (!tf.HasDataset && tf.ItemDataSet != null)
                {
                    LogError("No dataset found in file " + Filename);
                    return false;
                }

                bool bPerformUpdate = false;

                // This pre-pass sets bPerformUpdate at the first entry whose filter selects no
                // rows. Later entries are then only checked for a missing table.
                if (iToolBox1900UpdateList.Count > 0)
                {
                    foreach (updateList1900 updateList in iToolBox1900UpdateList)
                    {
                        string sTableName = updateList.iTableName;
                        DataTable dataTable = tf.ItemDataSet.Tables[sTableName];
                        // A missing table ends the whole update at once, including the entries
                        // after it. It returns false when iErrorIfNotFound is set, otherwise true
                        // with no change.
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

                    using (MakeFileWritable mfw = new MakeFileWritable(Filename))
                    {
                        foreach (updateList1900 updateList in iToolBox1900UpdateList)
                        {
                            string sTableName = updateList.iTableName;
                            string sFilter = updateList.iFilter;
                            List<FieldValue> fieldValues = updateList.iFieldValueList;

                            DataTable dataTable = tf.ItemDataSet.Tables[sTableName];

                            bool bRowExists = true;
                            // Equals is case-sensitive, so only the exact name partnumbers uses
                            // the dictionary test. That test is a literal string match: a filter
                            // written as cfg_name = 'M6x20' with spaces is not a key, so the row
                            // is added even if that configuration exists.
                            if (sTableName.Equals("partnumbers"))
                            {
                                // A row is added to the partnumbers table only if the sFilter names a configuration not yet listed in addedVariantTable.
                                if (!addedVariantTable.ContainsKey(sFilter))
                                {
                                    bRowExists = false;
                                }
                            }
                            else
                            {
                                // A row will only be added if the sFilter specifies names that don't already exist.
                                DataRow[] dataRows = dataTable.Select(sFilter);
                                if (dataRows.Length == 0)
                                {
                                    bRowExists = false;
                                }
                            }

                            if (!bRowExists)
                            {
                                // NewRow only creates a row with the table's schema and defaults;
                                // it joins the table at the Add or InsertAt call below.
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
                                    // Convert.ChangeType turns the value into that type. A failed
                                    // conversion throws to the outer catch, which returns false
                                    // without checking the file back in.
                                    fieldValue.SetFieldValueByColType(typeField);
                                    dataRowNew[fieldValue.iFieldName] = Convert.ChangeType(fieldValue.iFieldValue, typeField);
                                }

                                // In "config", if no row has Grid_Item_Number 999 the new row is
                                // added at the end.
                                if (sTableName.Equals("config"))
                                {
                                    // The position comes from the first row Select returns whose
                                    // Grid_Item_Number equals 999.
                                    var stmp = "Grid_Item_Number = 999";
                                    DataRow[] targetRow = dataTable.Select(stmp);
                                    int insertCount = 0;

                                    if (targetRow.Length > 0)
                                    {
                                        // DataRow.Equals compares references, so this finds the
                                        // table index of that row. For example, with the 999 row
                                        // at index 4, InsertAt at 4 puts the new row at index 4
                                        // and moves the 999 row to index 5.
                                        for (int i = 0; i < dataTable.Rows.Count; i++)
                                        {
                                            if (dataTable.Rows[i].Equals(targetRow[0]))
                                            {
                                                insertCount = i;
                                            }
                                        }

                                        // The tests are substring checks on the filter text, in
                                        // this order. A filter containing 312, 313, 314 or 130
                                        // anywhere (so 1300 matches too) places the row before the
                                        // 999 row; any other filter appends it.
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
                                        else if (sFilter.Contains("130"))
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

                    // Check-in runs after the using block has disposed mfw; a failure here only
                    // warns and the method still returns true.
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
    /// One entry holds the table to add to, the filter that tests whether the row already exists,
    /// and the field values for the new row.
    /// </summary>
    [Serializable]
    public class updateList1900
    {
        public string iTableName;
        public string iFilter;
        public List<FieldValue> iFieldValueList;

        public updateList1900(string sTableName, string sFilter, List<FieldValue> sFieldValueList)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iFieldValueList = sFieldValueList;
        }
    }
}
