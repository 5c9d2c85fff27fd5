/*
 * Deletes one file. The delete goes through the PDM vault when a valid PDM connection reports the
 * file's status, and through the disk otherwise. A file that does not exist is logged but counts
 * as success, so the update can be run again.
 */
using System;
using System.IO;
using sldtoolboxdata;

namespace ralrovik
{
    [Serializable()]
    public class ToolboxUpdateDeleteFile : ToolboxUpdate
    {
        public 
            ToolboxUpdateDeleteFile(string sFilename)
            : base(sFilename)
        {
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            if (!File.Exists(this.Filename))
            {
                updateManager.LogError("ToolboxUpdateDeleteFile, could not find " + Filename);
                return true;
            }
            ErrorEnums error = ErrorEnums.eOk;
            if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
            {
                bool b_is_checked_in = false;
                bool b_checked_out_by_user = false;
                int locking_id_user = 0;
                // The vault path is taken only when GetFileStatus succeeds and sets
                // b_is_checked_in. In every other case execution falls through to the plain disk
                // delete below.
                if (updateManager.PdmUtils.GetFileStatus(this.Filename, 0, ref b_is_checked_in,
                    ref b_checked_out_by_user, ref locking_id_user, ref error))
                {
                    if (b_is_checked_in)
                    {
                        // try to delete it
                        if (b_checked_out_by_user)
                        {
                            // When b_checked_out_by_user is set, the delete goes ahead only if
                            // locking_id_user equals the current PDM user ID; otherwise the update
                            // fails.
                            if (updateManager.PdmUtils.UserID != locking_id_user)
                            {
                                updateManager.LogError("Error: file is checked out by another user: " + Filename);
                                LogError("Error: file is checked out by another user: " + Filename);
                                return false;
                            }
                        }
                        if (!updateManager.PdmUtils.DeleteFile(this.Filename, ref error))
                        {
                            string msg = "Failed to delete from PDM vault: " + this.Filename + ", " + error.ToString();
                            updateManager.LogError(msg);
                            LogError(msg);
                            return false;
                        }
                        return true;
                    }

                }
            }

            // Errors here are logged both to the update manager and to this update's own status,
            // as in the PDM branch.
            try
            {
                if (File.Exists(this.Filename))
                    File.Delete(this.Filename);
            }
            catch (Exception ex)
            {
                updateManager.LogError("Failed to delete " + Filename + ", " + ex.Message);
                LogError("Failed to delete " + Filename + ", " + ex.Message);
                return false;
            }
            return true;
        }
    }
}
