/*
 * Runs one move step for the update manager. It checks that the source exists. It clears an
 * existing destination only when Overwrite is set and the manager checks that file out. It then
 * moves the file through the manager's vault utilities when they are valid, or on disk otherwise.
 * Each failure is logged and returned as false instead of thrown.
 */
using System;
using System.IO;

namespace ralrovik
{
    /// <summary>
    /// Moves one file to a destination; Filename holds the source path. An existing destination
    /// is replaced only when Overwrite is set.
    /// </summary>
    [Serializable()]
    public class ToolboxUpdateMoveFile : ToolboxUpdate
    {
        /// <summary>
        /// Set once by the constructor, with no setter; it is read back through
        /// DestinationFilename.
        /// </summary>
        private string iDestinationFile;
        /// <summary>
        /// False by default, so an existing destination stops the move unless Overwrite is set
        /// before ProcessUpdate runs.
        /// </summary>
        private bool iOverwrite;

        public ToolboxUpdateMoveFile(string sSourceFile, string sDestinationFile)
            : base(sSourceFile)
        {
            iDestinationFile = sDestinationFile;
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                if (!File.Exists(this.Filename))
                {
                    LogError("Could not find file " + Filename);
                    return false;
                }
                if (File.Exists(this.iDestinationFile))
                {
                    if (!iOverwrite)
                    {
                        LogError("Destination file already exists: " + iDestinationFile);
                        return false;
                    }
                    // The destination is checked out before anything is deleted, so a failed
                    // check-out leaves both files untouched.
                    if (!updateManager.CheckOutFile(this.iDestinationFile))
                    {
                        LogError("PDM failed to check out '" + iDestinationFile);
                        return false;
                    }
                    // Clears read-only and other attributes first, because File.Delete refuses a
                    // read-only file.
                    File.SetAttributes(this.iDestinationFile, FileAttributes.Normal);
                    // Removing the old file here keeps the move below from colliding with an
                    // existing target.
                    File.Delete(this.iDestinationFile);
                }
                // With a valid vault, the vault moves the file; otherwise it is moved on disk.
                if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
                {
                    if (!updateManager.PdmUtils.MoveFile(this.Filename, this.iDestinationFile))
                    {
                        LogError("PDM Failed to move file '" + Filename + "' to '" + iDestinationFile + "'");
                        return false;
                    }
                }
                else
                {
                    // Only the on-disk branch creates the destination folder.
                    if (!Directory.Exists(Path.GetDirectoryName(this.iDestinationFile)))
                        Directory.CreateDirectory(Path.GetDirectoryName(this.iDestinationFile));
                    File.Move(this.Filename, this.iDestinationFile);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the checks, the delete or the move all end here as false. If the
                // destination was already deleted and the move then failed, the result is still
                // only false.
                LogException(ex, " moving file '" + Filename + "' to '" + this.iDestinationFile + "'");
                return false;
            }
            return true;
        }

        public string DestinationFilename
        {
            get { return this.iDestinationFile; }
        }

        public bool Overwrite
        {
            get { return iOverwrite; }
            set { iOverwrite = value; }
        }
    }
}
