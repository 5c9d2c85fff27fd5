/*
 * Replaces the dataset stored in a part file with the one this update holds. The file must exist,
 * not be locked and be checked out through the update manager. The dataset is then written through
 * ToolboxStorage inside a MakeFileWritable scope, and the file is checked back in. Any failure
 * before the write completes is logged and gives false.
 */
using System;
using System.Data;
using System.IO;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Writes a dataset built from the browser database into a part file, in place of the one the
    /// file holds. Filename is the part file.
    /// </summary>
    [Serializable()]
    public class ToolboxUpdateReplaceDataset : ToolboxUpdate
    {
        private DataSet iDataSet;

        public ToolboxUpdateReplaceDataset(DataSet dsNewDataSet, string sTargetFilename)
            : base(sTargetFilename)
        {
            iDataSet = dsNewDataSet;
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                if (!File.Exists(Filename))
                {
                    LogError("Could not find file " + Filename);
                    return false;
                }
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
                using (new MakeFileWritable(Filename))
                {
                    ToolboxStorage storage = new ToolboxStorage(Filename);
                    if (storage.WriteDataset(ref iDataSet) != ErrorEnums.eOk)
                    {
                        LogError("Failed to save the dataset of " + Filename + ", " + storage.ErrorMessage);
                        // Checks the file back in before returning, so that a failed write does
                        // not leave it checked out; the result of this check-in is not looked at.
                        updateManager.CheckInFile(Filename);
                        return false;
                    }
                }
                // Reached only after a successful write, so a failed check-in logs a warning but
                // still returns true.
                if (!updateManager.CheckInFile(Filename))
                {
                    LogWarning("PDM Failed to check in file " + Filename);
                }
            }
            catch (Exception ex)
            {
                LogException(ex, " replacing the dataset of " + Filename);
                return false;
            }
            return true;
        }
    }
}
