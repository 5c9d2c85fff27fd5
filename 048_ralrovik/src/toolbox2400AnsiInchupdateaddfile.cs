/*
 * Extracts one part file from ansi_inch.zip in the installation media folder into the toolbox
 * browser folder. ProcessUpdate first checks that the media folder, the browser folder and the zip
 * exist. It then opens the archive and looks for a .sldprt entry whose full name equals the
 * destination path, ignoring case. A missing target is copied, marked read-only and, when PDM is
 * available, added to the vault and checked in. An existing target is left alone unless its path
 * names the hex head tapping screw part, which is always overwritten. If no matching entry is
 * found, an error is logged and false is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using sldtoolboxdata;
using Xceed.FileSystem;
using Xceed.Zip;

namespace ralrovik
{
    [Serializable]
    public class toolbox2400AnsiInchupdateaddfile : ToolboxUpdate
    {
        /// <summary>
        /// Archive-relative path of the part. It is both the entry name matched in the zip and the
        /// suffix appended to the browser folder.
        /// </summary>
        string iDestinationFile;
        public toolbox2400AnsiInchupdateaddfile(string sDestinationFile, string partNumerId) : base(sDestinationFile)
        {
           iDestinationFile = sDestinationFile;
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                string toolboxPath = updateManager.ToolboxFolder;
                string zipFile = updateManager.ZipFileFolder;
                string zipFileName = "ansi_inch.zip";


                if (!Directory.Exists(zipFile))
                {
                    LogError("Could not find Zip Directory " + zipFile);
                    return false;
                }

                // Appends browser with exactly one separator, so C:\tb and C:\tb\ both give
                // C:\tb\browser.
                if (toolboxPath.EndsWith("\\"))
                {
                    toolboxPath += "browser";
                }
                else
                {
                    toolboxPath += "\\browser";
                }

                if (!Directory.Exists(toolboxPath))
                {
                    LogError("Could not find Toolbox Directory " + toolboxPath);
                    return false;
                }

                // Path.Combine supplies the separator, so the media folder may or may not end with
                // one.
                if (!File.Exists(Path.Combine(zipFile, zipFileName)))
                {
                    LogError("Could not find Zip   " + zipFile);
                    return false;
                }


                // This is the registered key for the Xceed Zip for .NET Professional Edition.  This assembly must be registered
                // for use with the  HASP
                Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";

                ZipArchive zipArchive = new ZipArchive(new DiskFile(Path.Combine(zipFile, zipFileName)));
                // this is a list of the 3D documents for this zip file
                AbstractFile[] partDocumentList = zipArchive.GetFiles(true, "*.sldprt");


                bool bFoundFile = false;


                foreach (AbstractFile fi in partDocumentList)
                {
                   if (fi.FullName.Equals(iDestinationFile, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // No separator is added here, so iDestinationFile has to start with one.
                        // For example, C:\tb\browser plus \ansi inch\x.sldprt gives
                        // C:\tb\browser\ansi inch\x.sldprt.
                        string sToolboxFile2Create = toolboxPath + (iDestinationFile);
                        
                        // The copy targets a folder, so missing folders along the path are created
                        // first.
                        if (!Directory.Exists(Path.GetDirectoryName(sToolboxFile2Create)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(sToolboxFile2Create));
                        }
                        DiskFolder destinationFolder = new DiskFolder(Path.GetDirectoryName(sToolboxFile2Create));

                        // New file branch: the copy does not overwrite, and every outcome breaks
                        // out of the loop.
                        if (!File.Exists(sToolboxFile2Create))
                        {
                            try
                            {
                                fi.CopyTo(destinationFolder, false);
                                File.SetAttributes(sToolboxFile2Create, FileAttributes.ReadOnly);

                                // Determine if PDM.  if so, add/check in.
                                if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
                                {
                                    // check if it's added to PDM
                                    if (!updateManager.PdmUtils.IsFileInVault(sToolboxFile2Create))
                                    {
                                        // Only files not yet in the vault are added and checked
                                        // in; files already in the vault are not touched by PDM
                                        // here.
                                        updateManager.PdmUtils.AddAFile(sToolboxFile2Create);
                                        ErrorEnums err = ErrorEnums.eOk;
                                        updateManager.PdmUtils.CheckInFile(sToolboxFile2Create, true, 0, false, null, ref err);
                                    }
                                }
                            }
                            catch (ItemAlreadyExistsException)
                            {
                                // An item that already exists at the target counts as found, so no
                                // error is reported.
                                bFoundFile = true;
                                break;
                            }
                            catch (Exception ex)
                            {
                                // Any other failure is logged and breaks without setting
                                // bFoundFile. As a result, the "Could not find file" error below
                                // is also logged and false is returned.
                                LogException(ex, " extracting zip file " + Filename);
                                break;
                            }

                            bFoundFile = true;
                            break;
                        }
                        // this part file is always replaced with the copy from the zip file
                        if (sToolboxFile2Create.Contains("hex head tapping screw_ai.sldprt"))
                        {
                            try
                            {
                                // With PDM, the file is checked out, overwritten and checked back
                                // in. A failed check-out ends the update with false; a failed or
                                // non-eOk check-in only warns.
                                if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
                                {
                                    ErrorEnums err = ErrorEnums.eOk;

                                    if (!updateManager.CheckOutFile(sToolboxFile2Create))
                                    {
                                        LogError("PDM failed to check out '" + Filename);
                                        return false;
                                    }

                                        fi.CopyTo(destinationFolder, true); // overwrite
                                        if (!updateManager.PdmUtils.CheckInFile(sToolboxFile2Create, true, 0, false, null, ref err) || err != ErrorEnums.eOk)
                                        {
                                            LogWarning("Failed to check in " + sToolboxFile2Create);
                                        }
                                    
                                }
                                else
                                {
                                    // now write to local file
                                    try
                                    {
                                        // in case file has been marked read-only or not writable, remove these attributes so the file can be copied over.
                                        File.SetAttributes(sToolboxFile2Create, FileAttributes.Normal);
                                        fi.CopyTo(destinationFolder,true); // overwrite
                                    }
                                    catch (Exception ex)
                                    {
                                        LogException(ex, " extracting zip file " + Filename);
                                        return false;
                                    }

                                    // Read-only is restored after the overwrite, matching the
                                    // attribute given to newly created files.
                                    File.SetAttributes(sToolboxFile2Create, FileAttributes.ReadOnly);
                                }
                               
                            }
                            catch (Exception ex)
                            {
                                LogException(ex, " extracting zip file " + Filename);
                                break;
                            }
                        }

                        // Reached for an existing file whether or not it was replaced. A failure
                        // inside the replacement breaks before this line, so bFoundFile stays
                        // false.
                        bFoundFile = true;
                        break;
                    }
                }

                // Also true when the loop exited after a logged copy failure, so that case ends
                // with false too.
                if (!bFoundFile)
                {
                    LogError("Could not find file " + iDestinationFile);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any other exception, such as a failure opening the archive, is logged with both
                // names and returns false.
                LogException(ex, " copying file '" + Filename + "'" + " to '" + iDestinationFile + "'");
                return false;
            }

            return true;
        }

        #region Public interface
        /// <summary>
        /// Gets destination filename.
        /// </summary>
        public string DestinationFilename
        {
            get { return iDestinationFile; }
        }
        #endregion
    }
}
