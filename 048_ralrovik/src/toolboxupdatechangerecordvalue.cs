/*
 * Sets one field to a new value in every row of a toolbox data table that matches a filter, and
 * writes the file only when at least one row would actually change. A failed load or a missing
 * dataset, table or column fails the update; with iErrorIfNotFound false the update quietly
 * succeeds instead. The exception is a missing column in MainData, which is added. The new text is
 * converted to the column's type, and the file is then checked out, edited, saved and checked in.
 */
using System;
using sldtoolboxdata;
using System.Data;

namespace ralrovik
{
    [Serializable()]
    public class ToolboxUpdateChangeRecordValue : ToolboxUpdate
    {
        private string iTableName;
        private string iFilter;
        private string iFieldToUpdate = String.Empty;
        private string iNewValueString = String.Empty;
        private bool iErrorIfNotFound = true;

        public ToolboxUpdateChangeRecordValue(string sFilename, string sTableName, string sFilter, string sFieldToUpdate, string sNewValue, bool bErrorIfNotFound)
            : base(sFilename)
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
                ToolboxFile file = new ToolboxFile();
                file.setDocManager(updateManager.getupdateDocManager());

                // A load error is handled like a missing item, so with iErrorIfNotFound false the
                // update succeeds without changes.
                ErrorEnums ret = file.Load(Filename, false);
                if (ret != ErrorEnums.eOk)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError(ret.ToString() + " " + Filename);
                        return false;
                    }
                    else
                        return true;
                }
                if (!file.HasDataset || file.ItemDataSet == null)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("No dataset found in file " + Filename);
                        return false;
                    }
                    else
                        return true;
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
                // t starts as String, which matches the type of a MainData column added below.
                // Columns are matched by Caption, ignoring case.
                bool bFoundField = false;
                Type t = Type.GetType("System.String");
                foreach (DataColumn dc in dt.Columns)
                {
                    if (String.Compare(dc.Caption, iFieldToUpdate, true) == 0)
                    {
                        bFoundField = true;
                        t = dc.DataType;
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
                        // Only the MainData table gets a new String column for an unknown field.
                        // This comparison is case-sensitive, so any other spelling returns true
                        // without changes.
                        if (String.Compare(this.iTableName, "MainData", false) == 0)
                        {
                            DataColumn dc = new DataColumn();
                            dc.DataType = Type.GetType("System.String");
                            dc.ColumnName = iFieldToUpdate;
                            dc.ReadOnly = false;
                            dc.Unique = false;
                            dt.Columns.Add(dc);
                        }
                        else
                            return true;
                    }
                }

                // An empty filter selects every row. A filter that matches no rows leaves drs
                // empty, so no update is needed and the method returns true.
                DataRow[] drs = dt.Select(this.iFilter);
                if (drs == null)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("Record not found in table " + iTableName + " in file " + Filename);
                    }
                    return false;
                }
                bool bNeedsUpdate = false;
                foreach (DataRow dr in drs)
                {
                    // A null cell is compared as an empty string. Values are compared as text
                    // after conversion, ignoring case, so "abc" and "ABC" count as equal. The
                    // first row that differs is enough to trigger an update of all matched rows.
                    object valorg = dr.IsNull(this.iFieldToUpdate) ? String.Empty : Convert.ChangeType(dr[this.iFieldToUpdate], t);
                    object valnew = Convert.ChangeType(this.iNewValueString, t);
                    if (String.Compare(valorg.ToString(), valnew.ToString(), true) != 0)
                    {
                        bNeedsUpdate = true;
                        break;
                    }
                    // since size is case sensitive then check if they are equal but with different cases
                    if (String.Compare(this.iTableName, "MainData", true) == 0 &&
                        String.Compare(this.iFieldToUpdate, "size", true) == 0 &&
                        String.Compare(valorg.ToString(), valnew.ToString(), false) != 0)
                    {
                        bNeedsUpdate = true;
                        break;
                    }

                }
                if (bNeedsUpdate)
                {
                    // The lock check and check-out happen only when a change is needed, so a file
                    // already up to date is never checked out.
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
                        // Every matched row is set, including rows that already held the value.
                        foreach (DataRow dr in drs)
                        {
                            dr[this.iFieldToUpdate] = Convert.ChangeType(this.iNewValueString, t);
                        }
                        file.Dirty = ToolboxDirtyFlags.tbUpdateData;
                        if (file.Save() != ErrorEnums.eOk)
                        {
                            LogError("Failed to save file " + Filename);
                            // A failed save checks the file back in before reporting failure; a
                            // failed final check-in only produces a warning.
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
                LogException(ex, string.Empty);
                return false;
            }
            return true;
        }
    }
}
