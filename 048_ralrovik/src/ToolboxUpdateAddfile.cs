/*
 * Extracts one .sldprt part from the iso.zip archive in the update manager's zip folder into the
 * browser subfolder of the toolbox folder, unless the target file already exists. ProcessUpdate
 * checks three things in turn: the zip folder, the toolbox browser folder and the archive. It
 * returns false with a logged error at the first one that is missing. It copies the archive entry
 * whose full name equals the stored destination name, ignoring case, and marks the copy read-only.
 * When the manager's PdmUtils is present and valid and the file is not yet in the vault, it adds
 * and checks in the file. Any exception is logged and gives false.
 */
using System;
using System.IO;
using Xceed.FileSystem;
using Xceed.Zip;

namespace ralrovik
{
    [Serializable]
    public class ToolboxUpdateAddfile : ToolboxUpdate
    {
        /// <summary>
        /// This one name is used two ways: it is matched against archive entry names and appended
        /// to the browser folder path. So it has to be the entry's full name as stored inside the
        /// archive.
        /// </summary>
        private string iDestinationFile;

        public ToolboxUpdateAddfile(string sDestinationFile, string partNumerId) : base(sDestinationFile)
        {
            iDestinationFile = sDestinationFile;
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                string sToolBoxDir = updateManager.ToolboxFolder;
                string sZipDir = updateManager.ZipFileFolder;
                string sZipFilename = "iso.zip";

                if (!Directory.Exists(sZipDir))
                {
                    LogError("Could not find Zip Directory " + sZipDir);
                    return false;
                }

                // Appends browser with exactly one backslash, so "C:\tb" and "C:\tb\" both become
                // "C:\tb\browser".
                if (sToolBoxDir.EndsWith("\\"))
                {
                    sToolBoxDir += "browser";
                }
                else
                {
                    sToolBoxDir += "\\browser";
                }

                if (!Directory.Exists(sToolBoxDir))
                {
                    LogError("Could not find Toolbox Directory " + sToolBoxDir);
                    return false;
                }

                // Only a file named iso.zip in the zip folder is used; the error message logs the
                // folder, not the archive name.
                if (!System.IO.File.Exists(Path.Combine(sZipDir, sZipFilename)))
                {
                    LogError("Could not find Zip   " + sZipDir);
                    return false;
                }

                // The license is assigned before the first zip object is created below.
                Xceed.Zip.Licenser.LicenseKey = "<XCEED-ZIP-LICENSE-KEY>";

                // GetFiles(true, "*.sldprt") lists entries recursively through the archive's
                // folders, so only .sldprt entries can ever be matched.
                AbstractFile[] files = ((AbstractFolder)new Xceed.Zip.ZipArchive(new DiskFile(Path.Combine(sZipDir, sZipFilename)))).GetFiles(true, "*.sldprt");
                bool bFoundFile = false;
                foreach (AbstractFile file in files)
                {
                    // The match ignores case under the current culture. The loop ends at the first
                    // matching entry, whatever the outcome of the copy.
                    if (file.FullName.Equals(iDestinationFile, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The path is built by plain concatenation with no separator added, so it
                        // is the browser folder followed directly by the entry name.
                        string sDestinationFile = sToolBoxDir + iDestinationFile;
                        if (!Directory.Exists(Path.GetDirectoryName(sDestinationFile)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(sDestinationFile));
                        }

                        DiskFolder dskFolder = new DiskFolder(Path.GetDirectoryName(sDestinationFile));
                        // An existing file is left as it is and counts as found; it is not
                        // overwritten, made read-only or checked in.
                        if (!System.IO.File.Exists(sDestinationFile))
                        {
                            try
                            {
                                // CopyTo with false does not replace an existing target. If the
                                // target appears between the existence check and the copy, the
                                // library's ItemAlreadyExistsException is caught and counted as
                                // found.
                                file.CopyTo(dskFolder, false);
                                System.IO.File.SetAttributes(sDestinationFile, System.IO.FileAttributes.ReadOnly);
                                if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
                                {
                                    // Adding and checking in happen only for files the vault does
                                    // not already hold.
                                    if (!updateManager.PdmUtils.IsFileInVault(sDestinationFile))
                                    {
                                        // check in the file
                                        updateManager.PdmUtils.AddAFile(sDestinationFile);
                                        sldtoolboxdata.ErrorEnums nErrorCode = sldtoolboxdata.ErrorEnums.eOk;
                                        updateManager.PdmUtils.CheckInFile(sDestinationFile, true, 0, false, null, ref nErrorCode);
                                    }
                                }
                                bFoundFile = true;
                            }
                            catch (Xceed.FileSystem.ItemAlreadyExistsException)
                            {
                                bFoundFile = true;
                            }
                            catch (Exception ex)
                            {
                                // On any other copy error bFoundFile stays false, so after the
                                // break the method also logs the could-not-find error and returns
                                // false.
                                LogException(ex, " extracting zip file " + Filename);
                            }

                            break;
                        }
                        else
                        {
                            bFoundFile = true;
                            break;
                            // File ok don't overwrite
                        }
                    }
                }

                // Reached with bFoundFile false when no entry matched or when the copy failed with
                // a general exception.
                if (!bFoundFile)
                {
                    LogError("Could not find file " + iDestinationFile);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogException(ex, " copying file '" + Filename + "' to '" + iDestinationFile + "'");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the archive entry name, not the full disk path built inside ProcessUpdate.
        /// </summary>
        public string DestinationFilename
        {
            get
            {
                return iDestinationFile;
            }
        }
    }
}
