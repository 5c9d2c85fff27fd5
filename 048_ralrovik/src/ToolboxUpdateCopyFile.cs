/*
 * Copies one file to a destination path as a queued toolbox update. The copy goes through the PDM
 * vault when the update manager has a valid PDM connection, and through the file system otherwise.
 * ProcessUpdate reports success as a bool and sends every failure, exceptions included, through
 * the base class's logging.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
using System.IO;

namespace ralrovik
{
    [Serializable()]
    public class ToolboxUpdateCopyFile : ToolboxUpdate
    {
        /// <summary>
        /// The source path goes to the base class and is read back through Filename. The
        /// destination is kept here and exposed by DestinationFilename.
        /// </summary>
        public ToolboxUpdateCopyFile(string sSourceFile, string sDestinationFile)
            : base(sSourceFile)
        {
            iDestinationFile = sDestinationFile;
        }
        private string iDestinationFile;

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                if (!File.Exists(this.Filename))
                {
                    LogError("Could not find file " + Filename);
                    return false;
                }
                // With PDM, a failed copy stops the update, but a failed check-in only logs a
                // warning and the method still returns true.
                if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
                {
                    if (!updateManager.PdmUtils.MakeCopyOfFile(this.Filename, this.iDestinationFile))
                    {
                        LogError("PDM Failed to copy file '" + Filename + "' to '" +
                            this.iDestinationFile + "'");
                        return false;
                    }
                    // check it in
                    if (!updateManager.CheckInFile(this.iDestinationFile))
                    {
                        LogWarning("PDM Failed to check in file " + Filename);
                    }
                }
                else
                {
                    // Without PDM, the destination folder is created if needed. An existing
                    // destination file is left as it is, so running the update again does not
                    // overwrite it and still succeeds.
                    if (!Directory.Exists(Path.GetDirectoryName(this.iDestinationFile)))
                        Directory.CreateDirectory(Path.GetDirectoryName(this.iDestinationFile));
                    if (!File.Exists(this.iDestinationFile))
                    {
                        File.Copy(this.Filename, this.iDestinationFile);
                        File.SetAttributes(this.Filename, FileAttributes.ReadOnly);
                    }

                }
                    

            }
            catch (Exception ex)
            {
                LogException(ex, " copying file '" + Filename + "' to '" + this.iDestinationFile + "'");
                return false;
            }
            return true;
        }
        
        public string DestinationFilename
        {
            get { return this.iDestinationFile; }
            
        }
    }
}
