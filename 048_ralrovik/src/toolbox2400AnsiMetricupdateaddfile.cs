/*
 * Extracts one part file from ansi_metric.zip in the installation media folder into the toolbox
 * browser folder, unless the file is already there. After checking that the media folder, browser
 * folder and zip exist, it scans the archive's .sldprt entries for one whose full name equals the
 * destination path, ignoring case. A new file is copied without overwrite, made read-only and,
 * when PDM is available, added to the vault and checked in. An existing file is never replaced and
 * still counts as found.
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
    public class toolbox2400AnsiMetricupdateaddfile : ToolboxUpdate
    {
        /// <summary>
        /// Archive-relative path of the part, used both to match the zip entry and as the suffix of
        /// the browser folder path.
        /// </summary>
        string iDestinationFile;
        public toolbox2400AnsiMetricupdateaddfile(string sDestinationFile, string partNumerId) : base(sDestinationFile)
        {
           iDestinationFile = sDestinationFile;
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                string toolboxPath = updateManager.ToolboxFolder;
                string zipFile = updateManager.ZipFileFolder;
                string zipFileName = "ansi_metric.zip";


                if (!Directory.Exists(zipFile))
                {
                    LogError("Could not find Zip Directory " + zipFile);
                    return false;
                }

                // Appends browser with exactly one separator, whichever way ToolboxFolder ends.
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

                // Path.Combine supplies the separator between the media folder and the zip name.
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
                    // Matching ignores case, so an entry named \ANSI Metric\X.SLDPRT matches \ansi
                    // metric\x.sldprt.
                    if (fi.FullName.Equals(iDestinationFile, StringComparison.CurrentCultureIgnoreCase))
                   {
                        // Plain concatenation adds no separator, so iDestinationFile has to start
                        // with one.
                        string sToolboxFile2Create = toolboxPath + (iDestinationFile);

                        if (!Directory.Exists(Path.GetDirectoryName(sToolboxFile2Create)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(sToolboxFile2Create));
                        }
                        DiskFolder destinationFolder = new DiskFolder(Path.GetDirectoryName(sToolboxFile2Create));

                        // Only a missing file is extracted; the copy is called with overwrite
                        // false.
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
                                        // Files already in the vault are left alone; new ones are
                                        // added and then checked in.
                                        updateManager.PdmUtils.AddAFile(sToolboxFile2Create);
                                        ErrorEnums err = ErrorEnums.eOk;
                                        updateManager.PdmUtils.CheckInFile(sToolboxFile2Create, true, 0, false, null, ref err);
                                    }
                                }
                            }
                            catch (ItemAlreadyExistsException)
                            {
                                // A target that appears during the copy still counts as found.
                                bFoundFile = true;
                                break;
                            }
                            catch (Exception ex)
                            {
                                // Breaks without setting bFoundFile, so the not-found error below
                                // is logged as well and false is returned.
                                LogException(ex, " extracting zip file " + Filename);
                                break;
                            }

                            bFoundFile = true;
                            break;
                        }
                        else
                        {
                            // An existing file needs no work and counts as success.
                            bFoundFile = true;
                            break;
                        }
                   }
                }

                // False when no entry matched or when the copy failed.
                if (!bFoundFile)
                {
                    LogError("Could not find file " + iDestinationFile);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Covers failures outside the loop's own handlers, such as opening the archive.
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
