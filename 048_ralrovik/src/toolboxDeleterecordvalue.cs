/*
 * Deletes the rows that match a filter from a named table in a toolbox file's item dataset, then
 * saves the file. ProcessUpdate loads the file, finds the dataset and the table, and selects the
 * rows. It then checks for a lock, checks the file out, removes the rows inside a writable scope,
 * marks the items dirty, saves and checks in. When iErrorIfNotFound is false, a failed load, a
 * missing dataset or a missing table ends with true and nothing is logged.
 */
using System;
using System.Data;
using sldtoolboxdata;

namespace ralrovik
{
    [Serializable]
    public class toolboxDeleterecordvalue : ToolboxUpdate
    {
        string iTableName;
        string iFilter;
        /// <summary>
        /// When false, a missing file, dataset or table is treated as nothing to do.
        /// </summary>
        bool iErrorIfNotFound = true;

        public toolboxDeleterecordvalue(string sFilename, string sTableName, string sFilter, bool bErrorIfNotFound)
            : base(sFilename)
        {
            iTableName = sTableName;
            iFilter = sFilter;
            iErrorIfNotFound = bErrorIfNotFound;
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                ToolboxFile tfile = new ToolboxFile();

                // Any load result other than eOk is handled as not found.
                ErrorEnums errorCode = tfile.Load(Filename, false);

                if (errorCode != ErrorEnums.eOk)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError(errorCode.ToString() + @" " + Filename);
                        return false;
                    }
                    return true;
                }

                // Fails when the dataset is flagged as absent or when ItemDataSet is null,
                // so the table lookup below always has a dataset.
                if ((!tfile.HasDataset) || (tfile.ItemDataSet == null))
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("No dataset found in file " + Filename);
                        return false;
                    }
                    return true;
                }

                DataTable tbl = tfile.ItemDataSet.Tables[iTableName];
                if (tbl == null)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("Table " + iTableName + " not found in file " + Filename);
                        return false;
                    }
                    return true;
                }

                // The filter uses DataTable.Select expression syntax, for example "ID = '12'". A
                // filter that matches no rows yields an empty array, so the file is still checked
                // out and saved with nothing removed.
                DataRow[] rows = tbl.Select(iFilter);
                // Unlike the checks above, this branch returns false even when iErrorIfNotFound is
                // false.
                if (rows == null)
                {
                    if (iErrorIfNotFound)
                    {
                        LogError("Record not found in table " + iTableName + " in file " + Filename);
                    }
                    return false;
                }

                // The lock is checked only after the rows are found, so files without the table
                // are never tested.
                if (IsLocked())
                {
                    LogError("File " + Filename + " is locked, cannot update");
                    return false;
                }

                // Check out
                if (!updateManager.CheckOutFile(Filename))
                {
                    LogError("PDM failed to check out '" + Filename);
                    return false;
                }

                using (new MakeFileWritable(Filename))
                {
                    // Select returned a separate array, so removing rows from the table does not
                    // change the array being looped over.
                    foreach (DataRow r in rows)
                    {
                        tbl.Rows.Remove(r);
                    }

                    // The items are marked dirty before Save so that the removal is recorded as a
                    // pending change.
                    tfile.Dirty = ToolboxDirtyFlags.ItemsDirty;
                    errorCode = tfile.Save();
                    if (errorCode != ErrorEnums.eOk)
                    {
                        LogError("Failed to save file " + Filename);
                        // On a failed save the file is checked back in before returning false, so
                        // it is not left checked out.
                        updateManager.CheckInFile(Filename);
                        return false;
                    }

                    // Check in
                    if (!updateManager.CheckInFile(Filename))
                    {
                        LogWarning("PDM Failed to check in file " + Filename);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with no extra context text.
                LogException(ex, String.Empty);
                return false;
            }

            return true;
        }
    }
}
