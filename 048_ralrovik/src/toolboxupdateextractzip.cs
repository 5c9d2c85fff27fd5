/*
 * Extracts *.sldprt files from a zip archive into a destination folder, using the Xceed zip
 * library. The constructors list the matching entries up front, either all of them or those ending
 * with one name, and keep that list in the serialized update. ProcessUpdate works through the list
 * and removes each entry once it is extracted, already on disk or rejected. It saves the owning
 * update file after each handled entry, so an interrupted run resumes with only the entries still
 * left. UpdateCount reports how many entries remain.
 */
using System;
using System.Collections.Generic;
using Xceed.Zip;
using Xceed.FileSystem;
using System.IO;

namespace ralrovik
{
    [Serializable()]
    class ToolboxUpdateExtractZip : ToolboxUpdate
    {
        private string iDestinationFolder;
        private List<string> iFilesToUnzip;
        private int iNumberOfFiles;

        /// <summary>
        /// This form takes every *.sldprt entry. The three-argument form keeps only entries whose
        /// full name ends with sFileToExtract, ignoring case.
        /// </summary>
        public ToolboxUpdateExtractZip(string sZipFile, string sDestinationFolder)
            : base(sZipFile)
        { iInitialize(sZipFile, String.Empty, sDestinationFolder); }

        public ToolboxUpdateExtractZip(string sZipFile, string sFileToExtract, string sDestinationFolder) :
            base(sZipFile)
        { iInitialize(sZipFile, sFileToExtract, sDestinationFolder); }

        private void iInitialize(string sZipFile, string sFileToExtract, string sDestinationFolder)
        {
            this.iDestinationFolder = sDestinationFolder;
            // A trailing backslash lets entry names be appended directly. For example, "C:\tb"
            // becomes "C:\tb\", and entry "a\b.sldprt" resolves to "C:\tb\a\b.sldprt".
            if (!iDestinationFolder.EndsWith(@"\"))
                iDestinationFolder += @"\";
            Xceed.Zip.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
            ZipArchive zip = new ZipArchive(new DiskFile(sZipFile));
            AbstractFile[] files = zip.GetFiles(true, "*.sldprt");
            bool bAdd = false;
            // iFilesToUnzip stays null when no entry matches, which ProcessUpdate treats as
            // nothing to do.
            if (files != null)
            {
                iNumberOfFiles = files.GetLength(0);
                foreach (AbstractFile file in files)
                {
                    bAdd = false;
                    if (String.IsNullOrEmpty(sFileToExtract))
                        bAdd = true;
                    else if (file.FullName.EndsWith(sFileToExtract, StringComparison.InvariantCultureIgnoreCase))
                        bAdd = true;
                    if (bAdd)
                    {
                        if (iFilesToUnzip == null)
                            iFilesToUnzip = new List<string>();
                        iFilesToUnzip.Add(file.FullName);
                    }
                }
            }

        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            bool bRet = true;
            // A null list means nothing to extract, so the update succeeds.
            if (this.iFilesToUnzip == null)
                return true;
            if (!Directory.Exists(this.iDestinationFolder))
            {
                try
                {
                    Directory.CreateDirectory(this.iDestinationFolder);
                }
                catch (Exception ex)
                {
                    LogError("Failed to create installation folder: " + iDestinationFolder);
                    LogError(ex.Message);
                    return false;
                }
            }
            Xceed.Zip.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
            ZipArchive zip = new ZipArchive(new DiskFile(Filename));
            if (iFilesToUnzip == null)
                iBuildFileList(zip);
            // The list is walked from the end so that RemoveAt(i) does not shift entries not yet
            // visited.
            for (int i = this.iFilesToUnzip.Count - 1; i >= 0; i--)
            {
                string extractedFile = iDestinationFolder + iFilesToUnzip[i];
                // An entry that resolves outside the destination folder is logged, dropped from
                // the list and makes the result false, but the remaining entries are still
                // processed.
                if (!iIsInsideDestinationFolder(extractedFile))
                {
                    LogError("Invalid entry path " + iFilesToUnzip[i] + " in zip file " + Filename);
                    bRet = false;
                    this.iFilesToUnzip.RemoveAt(i);
                }
                else if (!File.Exists(extractedFile))
                {
                    // The entry is copied into the folder for its own subpath, and the extracted
                    // file is marked read-only. An ItemAlreadyExistsException is swallowed and
                    // leaves newFile null, so that entry is reported as a failure and stays in the
                    // list.
                    AbstractFile fileInzip = zip.GetFile(iFilesToUnzip[i]);
                    DiskFolder destinationFolder = new DiskFolder(Path.GetDirectoryName(extractedFile));
                    FileSystemItem newFile = null;
                    try {
                        newFile = fileInzip.CopyTo(destinationFolder, false);
                        File.SetAttributes(extractedFile, FileAttributes.ReadOnly);
                        
                        
                    }
                    catch (ItemAlreadyExistsException)
                    {  
                    }
                    catch (Exception ex)
                    {
                        LogException(ex, " extracting zip file " + Filename);
                        // On any other exception, continue skips the save and progress increment
                        // below, and the entry stays in the list for a later run.
                        continue;
                    }
                    if (newFile != null)
                        iFilesToUnzip.RemoveAt(i);
                    else
                    {
                        LogError("Failed to extract " + iFilesToUnzip[i]);
                        bRet = false;
                    }
                }
                else
                {
                    // A file already on disk counts as done and is removed without extracting.
                    this.iFilesToUnzip.RemoveAt(i);
                }
                // Saving the owning update file after each entry stores the shrinking list, and
                // IncrementUpdateItem moves the batch's progress counter forward by one entry.
                updateManager.CurrentUpdateFile.Save(updateManager);
                updateManager.CurrentUpdateFile.IncrementUpdateItem();
            }

            return bRet;
        }

        /// <summary>
        /// Counts the entries still left to extract, or 0 when the list is null, so a resumed
        /// update reports only what remains.
        /// </summary>
        public override int UpdateCount
        {
            get
            {
                int iRet = 0;
                if (iFilesToUnzip != null)
                    iRet = iFilesToUnzip.Count;
                return iRet;
            }
        }
        /// <summary>
        /// Both paths are resolved, and the base keeps its trailing separator (the platform's, as
        /// GetFullPath gives it) so "C:\tb2\x" does not count as inside "C:\tb\". Any path error
        /// counts as outside.
        /// </summary>
        private bool iIsInsideDestinationFolder(string path)
        {
            try
            {
                string baseFull = Path.GetFullPath(this.iDestinationFolder);
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseFull += Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void iBuildFileList(ZipArchive zip)
        {
            AbstractFile[] files = zip.GetFiles(true, "*.sldprt");
            if (files != null)
            {
                foreach (AbstractFile file in files)
                {
                    if (this.iFilesToUnzip == null)
                        this.iFilesToUnzip = new List<string>();
                    this.iFilesToUnzip.Add(file.FullName);
                }

            }

        }
        
    }
}
