/*
 * Adds a row to a named table inside a toolbox data file, but only when no existing row matches a
 * filter. FieldValue carries each column's text value; ToolboxUpdateAddRecord loads the file,
 * checks it out, inserts the row, saves and checks it in. When the running application reports a
 * SQLite backend, FieldValue rewrites boolean text as 0/1 or true/false to suit the column type.
 * For the "config" table the update also edits the ValueList of certain grid items and places the
 * new row before the Grid_Item_Number 999 row. Because the file is written only when the filter
 * finds nothing, running the update twice adds one row.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Data;
using sldtoolboxdata;

namespace ralrovik
{
    [System.Serializable()]
    public class FieldValue
    {
        /// <summary>
        /// Under SQLite, "true" and "false" become "1" and "0", and null becomes an empty string;
        /// for example ("Enabled", "true") stores "1". Otherwise the value is kept as given, null
        /// included.
        /// </summary>
        public FieldValue(string sFieldName, string sFieldValue)
        {
            iFieldName = sFieldName;
            if (((RalroVikApp)(System.Windows.Application.Current)).getIsSQLite())
            {
                if (sFieldValue == "true")
                    iFieldValue = "1";
                else if (sFieldValue == "false")
                    iFieldValue = "0";
                else if (sFieldValue == null)
                    iFieldValue = "";
                else
                    iFieldValue = sFieldValue;
            }
            else
                iFieldValue = sFieldValue;
        }
        /// <summary>
        /// Both fields are public and are read directly by ToolboxUpdateAddRecord when it builds
        /// the row.
        /// </summary>
        public string iFieldName , iFieldValue;

        /// <summary>
        /// Rewrites the stored text to suit the target column once its type is known, undoing the
        /// constructor's mapping where needed. For an Int32 or Int64 column, "true"/"false" become
        /// "1"/"0". For a Boolean column, "1"/"0" go back to "true"/"false". Any other type only
        /// has null replaced by an empty string. Outside SQLite the value is left alone.
        /// </summary>
        public void SetFieldValueByColType(Type colType)
        {
            if (((RalroVikApp)(System.Windows.Application.Current)).getIsSQLite()) { 
                if (colType == Type.GetType("System.Int32", true, true) || colType == Type.GetType("System.Int64", true, true))
                {
                    if (iFieldValue == "true")
                        iFieldValue = "1";
                    else if (iFieldValue == "false")
                        iFieldValue = "0";                
            }
                else if (colType == Type.GetType("System.Boolean", true, true))
                {
                    if (iFieldValue == "1")
                        iFieldValue = "true";
                    else if (iFieldValue == "0")
                        iFieldValue = "false";
                    
                }
                else if (iFieldValue == null)
                    iFieldValue = "";
                
            }
        }
        
    }

    
    [System.Serializable()]
    public class ToolboxUpdateAddRecord : ToolboxUpdate
    {
        private string iTableName;
        private string iFilter;
        private List<FieldValue> iFieldValues;
        /// <summary>
        /// When false, a missing table or column is skipped instead of failing the update.
        /// </summary>
        private bool iErrorIfNotFound = true;
        
        public 
            ToolboxUpdateAddRecord(string sFilename, string sTableName, string sFilter,
            List<FieldValue> fieldValues, bool bErrorIfNotFound)
            : base(sFilename)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iFieldValues = fieldValues;
            iErrorIfNotFound = bErrorIfNotFound;
        }

        /// <summary>
        /// Returns the column's data type, or null when the column is absent. The indexer returns
        /// null for an unknown name, so reading DataType throws, and the catch turns that into
        /// null.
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
                ToolboxFile file = new ToolboxFile();
                file.setDocManager(updateManager.getupdateDocManager());
                file.Load(Filename);
                if (!file.HasDataset && file.ItemDataSet != null)
                {
                    LogError("No dataset found in file " + Filename);
                    return false;
                }
                DataTable dt = file.ItemDataSet.Tables[this.iTableName];
                if (dt == null)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("Table " + iTableName + " not found in file " + Filename);
                        return false;
                    }
                    else
                        return true;
                }

                // Before the existence check, "GB-T" is replaced by "GB/T" in the ValueList of the
                // config table's grid item 1000. This edit is made in memory and is saved only if
                // a row is added afterwards.
                if(iTableName.Equals("config")) {
                    string filter = "Grid_Item_Number = 1000";
                    DataRow[] drs = dt.Select(filter);
                    if (drs.Length != 0)
                    {
                        string str = (string)drs[0]["ValueList"];
                        drs[0]["ValueList"] = str.Replace("GB-T", "GB/T");                       
                    }
                }

                // A matching row means the record is already there, so nothing is written and the
                // update succeeds.
                if (dt.Select(iFilter).Length == 0)
                {
                    // A locked file or a failed check-out ends the update before any row is
                    // changed. MakeFileWritable's using block then encloses the edit, save and
                    // check-in.
                    if (IsLocked())
                    {
                        LogError("File " + Filename + " is locked, cannot update");
                        return false;
                    }
                    if (!updateManager.CheckOutFile(Filename))
                    {
                        LogError("PDM failed to check out '" + Filename);
                        return false;
                    }
                    using (MakeFileWritable mw = new MakeFileWritable(Filename))
                    {
                        // NewRow gives columns their defaults; only columns named in iFieldValues
                        // are then set, each converted to its column's type.
                        DataRow dr = dt.NewRow();
                        foreach (FieldValue fv in iFieldValues)
                        {
                            
                            // A field missing from the table fails the whole update when
                            // iErrorIfNotFound is set, and the file is checked back in. Otherwise
                            // that field is left unset.
                            Type t = iGetColumnType(dt, fv.iFieldName);
                            if (t == null)
                            {
                                if (iErrorIfNotFound)
                                {
                                    LogError("Field " + fv.iFieldName + " not found in table " + iTableName + " in file " + Filename);
                                    updateManager.CheckInFile(Filename);
                                    return false;
                                }
                                else
                                    continue;
                            }
                            // Convert.ChangeType cannot parse "1" as a Boolean, which is why
                            // SetFieldValueByColType first maps the text to the column's form.
                            fv.SetFieldValueByColType(t);
                            dr[fv.iFieldName] = Convert.ChangeType(fv.iFieldValue, t);
                        }
                        if (iTableName.Equals("config"))
                        {
                            string filter1 = "Grid_Item_Number = 999";
                            DataRow[] drs = dt.Select(filter1);
                            
                            // index ends at the position of the Grid_Item_Number 999 row, found by
                            // comparing each row against it. InsertAt at that index puts the new
                            // row just before it. Example: with rows 0 to 5 and the 999 row at 4,
                            // the new row becomes row 4 and the 999 row moves to 5.
                            int index = 0;
                            if (drs.Length != 0)
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    if (dt.Rows[i].Equals(drs[0]))
                                    {
                                        index = i;

                                    }

                                }
                                // Filters containing 210, 211, 212, 321, 15, 130 or 140 all insert
                                // before the 999 row. Any other filter appends the row, as does a
                                // table with no 999 row.
                                if (iFilter.Contains("210"))
                                {
                                    dt.Rows.InsertAt(dr, index);
                                }
                                else if (iFilter.Contains("211"))
                                {
                                    dt.Rows.InsertAt(dr, index);
                                }
                                else if (iFilter.Contains("212"))
                                {
                                    dt.Rows.InsertAt(dr, index);
                                }
                                else if (iFilter.Contains("321"))
                                {
                                    dt.Rows.InsertAt(dr, index);
                                }

                                else if (iFilter.Contains("15"))
                                {
                                    dt.Rows.InsertAt(dr, index);
                                }

                                else if (iFilter.Contains("130"))
                                {
                                    dt.Rows.InsertAt(dr, index);
                                }

                                else if (iFilter.Contains("140"))
                                {
                                    dt.Rows.InsertAt(dr, index);
                                }
                                else
                                {

                                    dt.Rows.Add(dr);
                                }
                            }
                            else
                            {
                                dt.Rows.Add(dr);
                            }

                            // After the insert, grid item 910's ValueList, with each "<grid900>"
                            // replaced by a space, is copied into grid item 210's ValueList.
                            // Nothing is copied if either row is missing.
                            string filter2 = "Grid_Item_Number = 910";
                            DataRow[] drs2 = dt.Select(filter2);
                            
                            string str = null;
                            if (drs2.Length != 0)
                            {
                               
                                str = drs2[0]["ValueList"].ToString().Replace("<grid900>", " ");
                            }
                            string filter3 = "Grid_Item_Number = 210";
                            DataRow[] drs3 = dt.Select(filter3);
                            if (drs3.Length != 0 && str != null)
                            {

                                drs3[0]["ValueList"] = str;
                            }
                        }
                        else
                        {
                            dt.Rows.Add(dr);
                        }
                        // Dirty is set to tbUpdateData before Save. A failed save still checks the
                        // file back in before returning false; a failed final check-in only logs a
                        // warning.
                        file.Dirty = ToolboxDirtyFlags.tbUpdateData;
                        if (file.Save() != ErrorEnums.eOk)
                        {
                            LogError("Failed to save file " + Filename);
                            updateManager.CheckInFile(Filename);
                            return false;
                        }
                        if (!updateManager.CheckInFile(Filename))
                        {
                            LogWarning("PDM Failed to check in file " + Filename);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed type conversion, is logged with no extra
                // context and reported as failure.
                LogException(ex, string.Empty);
                return false;
            }
            return true;
        } // end ProcessUpdate

        
    }
}
