/*
 * Keeps a toolbox part library as a tree rooted in a RootToolboxDirectory and caches that tree in
 * a binary index file inside the part folder. Initialize must run first. It refreshes files from
 * the vault when PDMUtils is valid and loads the index through ToolboxTypesBinder, which may check
 * it against the .sldprt files on disk. When the load fails, it rebuilds the tree from the folder
 * and writes a new index. Lookups, copies and directory queries then work on the in-memory tree.
 * Save or SaveIndex write it back, checking the index out and in when PDMUtils is valid. PDMUtils
 * and the Document Manager application are static, so all instances share them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;


using SolidWorks.Interop.sldworks;

namespace sldtoolboxdata
{
    [Guid("1C7F8609-EB86-4a6b-8338-B9E2D80C14EE")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ToolboxLibrary : ToolboxItemBase, IToolboxLibrary
    {
        #region Private variables
        /// <summary>
        /// Root of the in-memory library tree. It is null until Initialize loads or builds it, and
        /// most lookups go through iIsLibraryValid before using it.
        /// </summary>
        RootToolboxDirectory iToolboxDirectory;

        /// <summary>
        /// Set only after Initialize finds the part folder. iIsLibraryValid refuses lookups while
        /// it is false.
        /// </summary>
        bool iValid;

        /// <summary>
        /// Set through EpdmGetLatestOnInitialize. When true and the index cannot be loaded,
        /// Initialize fetches the whole part folder from the vault before rebuilding.
        /// </summary>
        bool iEpdmGetLatestOnInitialize;
        /// <summary>
        /// True between a successful EpdmCheckOutIndexFile and the check-in in iSaveIndex, so
        /// repeated saves check the index out only once.
        /// </summary>
        bool iCheckedOutIndexFile;

        /// <summary>
        /// Subscribers of OnLibraryDataChanged. Initialize hooks this delegate onto the root
        /// directory, so handlers must be added before Initialize to be forwarded.
        /// </summary>
        LibraryDataChangeHandler OnLibraryDataChangedEventHandler;

        /// <summary>
        /// Static, so every ToolboxLibrary shares one PDM helper. Initialize creates it only while
        /// it is null.
        /// </summary>
        static PDMWEToolBoxUtils iPDMUtils;

        // To validate index file with the folder contents we need the modified
        // time of the index file.
        FileInfo iFileInfoIndex;

        /// <summary>
        /// Full path of ToolboxFiles.index inside the part folder. Initialize sets it, and the
        /// index load and save methods use it.
        /// </summary>
        string iIndexFile;

        // Document manager
        static SolidWorks.Interop.swdocumentmgr.ISwDMApplication iDocManagerApp;
        #endregion

        #region Initialization methods
        /// <summary>
        /// Initialize the toollbox library, this means loading the indx file
        /// containing the library data
        /// </summary>
        /// <param name="sPartFolder"></param>
        /// <returns></returns>
        public ErrorEnums Initialize(
            string sPartFolder)
        {
            // rc is only passed to the PDM calls. The method's own results are the literals
            // returned below.
            ErrorEnums rc = ErrorEnums.eOk;


            iIndexFile = sPartFolder + "\\ToolboxFiles.index";
            iIndexFile = StringUtil.RemoveSequentialSlashes(iIndexFile);

            // PDMUtils is static, so only the first Initialize in the process creates it, using
            // that call's part folder.
            if (PDMUtils == null)
            {
                PDMUtils = PDMWEInit.InitToPDMWE(sPartFolder, ref rc);
            }


            // Verify part root folder exists
            if (!Directory.Exists(sPartFolder))
            {
                // Returning here leaves iValid false, so later lookups return null.
                return ErrorEnums.eInvalidFolder;
            }

            iValid = true;

            // iLoadIndex returns false when the index is missing, unreadable or fails Validate.
            // Any of these makes Initialize rebuild the tree from disk.
            if (!iLoadIndex(sPartFolder))
            {
                System.Diagnostics.Stopwatch watch1 = new System.Diagnostics.Stopwatch();
                watch1.Start();


                // If there is no index file or the root folder for parts is different to what 
                // is in the index file, create a new one.

                if (PDMUtils != null && PDMUtils.IsValid())
                {
                    rc = ErrorEnums.eOk;
                    // With EpdmGetLatestOnInitialize set, the whole folder is fetched from the
                    // vault first so the rebuild sees the current files. A failed fetch returns
                    // before any tree is built.
                    if (iEpdmGetLatestOnInitialize)
                    {
                        if (!PDMUtils.GetLatestFolder(sPartFolder, 0, 0, ref rc))
                        {
                         return   ErrorEnums.eErrPDMWEFailedGetRootFolder;
                        }
                    }
                }

                // Builds a fresh tree for sPartFolder, replacing any tree loaded earlier.
                iToolboxDirectory = new RootToolboxDirectory(sPartFolder);

                watch1.Stop();

                // Save the index file.  
                SaveIndex();
            }
            else
            {
                // Resest the Rootfolder name variable to the new value
                iToolboxDirectory.RootFolderName = sPartFolder;
            }

            // This is needed for sg_child updates
            this.Children.Add(iToolboxDirectory);

            // Only handlers subscribed before this point are attached to the root directory's
            // change event. Later subscribers are stored in the delegate but not forwarded.
            if (OnLibraryDataChangedEventHandler != null)
            {
                iToolboxDirectory.OnToolboxItemDataChanged += new ToolboxItemChangedHandler(OnLibraryDataChangedEventHandler);
            }

            // PDM errors gathered in rc are not passed on. A loaded or rebuilt library returns
            // eOk.
            return ErrorEnums.eOk;
        }

        bool iLoadIndex(string sPartFolder)
        {
            // In a vault the index is refreshed first. When GetLatestFile reports bRefresh, the
            // whole part folder is refreshed too, so the files match the new index.
            if (PDMUtils != null && PDMUtils.IsValid())
            {
                ErrorEnums re = ErrorEnums.eOk;
                bool bRefresh = false;
                if (PDMUtils.GetLatestFile(iIndexFile, ref bRefresh, ref re))
                {
                    if (bRefresh)
                    {
                        PDMUtils.GetLatestFolder(sPartFolder, 0, 0, ref re);
                    }
                }
            }

            // No index file means the caller must rebuild.
            if (!File.Exists(iIndexFile))
                return false;

            if (iToolboxDirectory != null && iFileInfoIndex != null)
            {
                // we already have the index loaded, just verify the index file
                // has not changed
                FileInfo fInfo = new FileInfo(iIndexFile);
                // An index already loaded is reused when the file's last write time equals the one
                // recorded at the last load or save. This lets repeated Initialize calls skip
                // deserializing.
                if (fInfo.LastWriteTime.CompareTo(iFileInfoIndex.LastWriteTime) == 0)
                {
                    // The index file has not changed since the last time
                    // we loaded it.
                    // We have already loaded it do not load it again
                    return true;
                }
            }

            IFormatter formatter = new BinaryFormatter();
            // The binder limits which types the stream may create. A refused type throws and is
            // caught below.
            formatter.Binder = new ToolboxTypesBinder();

            try
            {
                // Open the file containing the data that we want to deserialize.
                using (Stream stream = new FileStream(iIndexFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Deserialize the root directory from the file and 
                    // assign the reference to our local variable.
                    iToolboxDirectory = (RootToolboxDirectory)formatter.Deserialize(stream);
                    stream.Close();
                }

                // Recorded before Validate because iNeedsValidation measures the index age from
                // this FileInfo.
                iFileInfoIndex = new FileInfo(iIndexFile);

                if (Validate() == false)
                {
                    return false;
                }
                return iToolboxDirectory != null;
            }
            catch (Exception)
            {
                // make sure we return false
            }

            // Any exception, including a failed cast to RootToolboxDirectory, ends here and asks
            // for a rebuild.
            return false;
        }

        /// <summary>
        /// Walks the tree depth first and fails at the first ToolboxFile whose Filename no longer
        /// exists. Directories holding no files pass.
        /// </summary>
        bool iValidate(ToolboxItemBase tib)
        {
            foreach (ToolboxItemBase item in tib.Children)
            {
                if (item is ToolboxDirectory)
                {
                    // If it's a directory call the function recursively
                    if (iValidate(item) == false)
                    {
                        return false;
                    }
                }
                else if (item is ToolboxFile)
                {
                    ToolboxFile titb = item as ToolboxFile;

                    // verify the file exists
                    if (File.Exists(titb.Filename) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds every .sldprt under sFolder to listFiles as a lowercased full path, subfolders
        /// before the folder's own files. Names starting with ~ are left out. Example:
        /// C:\TB\A\Nut.sldprt is added as c:\tb\a\nut.sldprt.
        /// </summary>
        void iGetDiskFiles(string sFolder, ref List<string> listFiles)
        {
            DirectoryInfo di = new DirectoryInfo(sFolder);
            FileInfo[] files = di.GetFiles("*.sldprt");
            DirectoryInfo[] dirs = di.GetDirectories();

            if (dirs != null)
            {
                foreach (DirectoryInfo fi in dirs)
                    iGetDiskFiles(fi.FullName, ref listFiles);
            }

            if (files != null)
            {
                foreach (FileInfo fi2 in files)
                {
                    // Skip temporary mirrored files
                    if (fi2.Name.StartsWith("~"))
                        continue;

                    listFiles.Add(fi2.FullName.ToLower());
                }
            }
        }

        /// <summary>
        /// Decides whether Validate must scan the disk. Outside a vault it returns true only when
        /// the index was written more than five minutes ago and the IndexValidation registry time
        /// is missing or more than five minutes old. Example: an index written 10 minutes ago with
        /// a last validation 3 minutes ago gives false. The same index with no registry value gives
        /// true. A registry value that does not parse also gives false.
        /// </summary>
        bool iNeedsValidation()
        {
            // There is no need to validate if we are in a PDM Vault
            if (PDMUtils != null && PDMUtils.IsValid())
                return false;

            // Do not validate if the index was written or validated recently
            TimeSpan span;
            TbReg reg;
            string val;

            DateTime dt = DateTime.Now;
            // Reads iFileInfoIndex, so callers must have set it first.
            span = dt.Subtract(iFileInfoIndex.LastWriteTime);
            if (span.TotalMinutes > 5)
            {
                reg = new TbReg("Solidworks Toolbox Browser");
                val = string.Empty;
                if (reg.GetStringValue("IndexValidation", ref val))
                {
                    DateTime dt1;
                    if (DateTime.TryParse(val,
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dt1))
                    {
                        span = DateTime.Now.Subtract(dt1);
                        if (span.TotalMinutes > 5)
                            return true;
                    }
                }
                else
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Compares the tree with the .sldprt files under its FullPath when iNeedsValidation asks
        /// for it. Otherwise it reports true without touching the disk.
        /// </summary>
        public bool Validate()
        {
            bool bValid = true;
            System.Diagnostics.Stopwatch watch2 = new System.Diagnostics.Stopwatch();
            watch2.Start();

            // First verify if the validation has been performed recently
            if (iNeedsValidation())
            {
                List<string> diskFiles = new List<string>();
                iGetDiskFiles(iToolboxDirectory.FullPath, ref diskFiles);
                bValid = iToolboxDirectory.ValidateFileList(diskFiles);

                // Mark the we performed a validaton
                if (bValid)
                {
                    TbReg reg = new TbReg("Solidworks Toolbox Browser");
                    reg.SetValue("IndexValidation", DateTime.Now.ToString());
                }
            }
            watch2.Stop();

            return bValid;
        }
        #endregion

        #region SaveChanges methods

        /// <summary>
        /// Verify we need to save the index file. 
        /// If we need to save it we do it
        /// </summary>
        /// <returns></returns>
        public ErrorEnums SaveIndex()
        {
            // Verify there are changes to the library
            if (iToolboxDirectory.Dirty != ToolboxDirtyFlags.None ||
                !File.Exists(iIndexFile))
            {
                // A missing index file is written even when nothing is dirty, so a fresh folder
                // gets one.
                return iSaveIndex();
            }

            return ErrorEnums.eOk;
        }

        /// <summary>
        /// Adds one for each ToolboxFile at or below item, plus DeletedItemCount for each child
        /// that is a RootToolboxDirectory. The item passed in does not add its own
        /// DeletedItemCount. Example: a root with two files and a folder holding one file gives 3.
        /// </summary>
        void iGetFileCount(ToolboxItemBase item, ref int nFiles)
        {
            if (item.Children != null)
            {
                foreach (ToolboxItemBase tib in item.Children)
                {
                    if (tib is RootToolboxDirectory)
                    {
                        RootToolboxDirectory tbd = tib as RootToolboxDirectory;
                        nFiles += tbd.DeletedItemCount;
                    }
                    iGetFileCount(tib, ref nFiles);
                }
            }

            if (item is ToolboxFile)
                nFiles++;
        }

        /// <summary>
        /// Recounts on every read by walking the whole tree.
        /// </summary>
        public int FileCount
        {
            get
            {
                // Calculate how many files there are in the library
                int nFiles = 0;
                iGetFileCount(iToolboxDirectory, ref nFiles);
                return nFiles;
            }
        }

        /// <summary>
        /// Same walk as iGetFileCount, but a ToolboxFile counts only when its Dirty flags are not
        /// None. Deleted items of nested roots count as dirty.
        /// </summary>
        void iGetDirtyCount(ToolboxItemBase item, ref int nDirtyFiles)
        {
            if (item.Children != null)
            {
                foreach (ToolboxItemBase tib in item.Children)
                {
                    if (tib is RootToolboxDirectory)
                    {
                        RootToolboxDirectory tbd = tib as RootToolboxDirectory;
                        nDirtyFiles += tbd.DeletedItemCount;
                    }
                    iGetDirtyCount(tib, ref nDirtyFiles);
                }
            }

            // If the item is a file and it's dirty then add one
            if (item is ToolboxFile && item.Dirty != ToolboxDirtyFlags.None)
                nDirtyFiles++;
        }

        /// <summary>
        /// Fills the two lists in step, so index i of iDirtyFiles is the Filename of iFileObj[i].
        /// Children are visited before their parent, and only files whose NeedsWritableFile is true
        /// are added.
        /// </summary>
        void iGetDirtyFiles(
            ToolboxItemBase item,
            List<string> iDirtyFiles,
            List<ToolboxFile> iFileObj)
        {
            if (item.Children != null)
            {
                foreach (ToolboxItemBase tib in item.Children)
                {
                    iGetDirtyFiles(tib, iDirtyFiles, iFileObj);
                }
            }

            // If the item is a file that needs to be writable then add it
            if (item is ToolboxFile)
            {
                ToolboxFile titb = (ToolboxFile)(item);
                if (titb.NeedsWritableFile())
                {
                    iDirtyFiles.Add(titb.Filename);
                    iFileObj.Add(titb);
                }
            }
        }

        public int DirtyFileCount
        {
            get
            {
                // Calculate how many dirty files there are in the library
                int nDirtyFiles = 0;
                iGetDirtyCount(iToolboxDirectory, ref nDirtyFiles);
                return nDirtyFiles;
            }
        }


        /// <summary>
        /// Makes the index file writable through PDMUtils before it is overwritten. Once it
        /// succeeds, further calls return eOk at once until iSaveIndex checks the file in and
        /// clears iCheckedOutIndexFile. A file that is not in the vault is marked as checked out
        /// without a PDM call. Outside a vault nothing happens.
        /// </summary>
        public ErrorEnums EpdmCheckOutIndexFile()
        {
            ErrorEnums rc = ErrorEnums.eOk;
            // Verify if we already checked out the file
            if (iCheckedOutIndexFile)
                return ErrorEnums.eOk;

            if (PDMUtils != null && PDMUtils.IsValid())
            {
                if (PDMUtils.IsFileInVault(iIndexFile))
                {
                    if (!PDMUtils.GetLatestFile(iIndexFile, 0, 2, ref rc))
                    {
                        return ErrorEnums.eErrPDMWECheckOutFileFailed;
                    }
                }
                iCheckedOutIndexFile = true;
            }

            return ErrorEnums.eOk;
        }

        /// <summary>
        /// Saves the tree and then the index. If the tree save fails, the index is still written,
        /// but its result is dropped and the tree's error is returned.
        /// </summary>
        public override ErrorEnums Save(BackgroundWorker workerThread)
        {
            ErrorEnums rc = ErrorEnums.eOk;

            if (iToolboxDirectory != null)
            {
                rc = iToolboxDirectory.Save(workerThread);

                if (rc == ErrorEnums.eOk)
                {
                    rc = iSaveIndex();
                }
                else
                {
                    // Finally save the index file
                    iSaveIndex();
                }
            }

            return rc;
        }

        /// <summary>
        /// Serializes the root tree into the index file, replacing any old contents.
        /// </summary>
        ErrorEnums iSaveIndex()
        {
            // Save the index
            bool bExist = System.IO.File.Exists(iIndexFile);
            IFormatter formatter = new BinaryFormatter();

            try
            {
                // Only an existing file needs checking out. A failed check-out stops before the
                // file is touched.
                if (bExist)
                {
                   ErrorEnums res = EpdmCheckOutIndexFile();
                    if (res != ErrorEnums.eOk)
                        return res;

                }

                // Create the index file.
                using (Stream stream = new
                FileStream(iIndexFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // Serialize the root directory to the file.
                    formatter.Serialize(stream, iToolboxDirectory);
                    stream.Close();

                    // Refreshing the recorded FileInfo lets iLoadIndex see that the file on disk
                    // is the one this library wrote and skip reloading it.
                    iFileInfoIndex = new FileInfo(iIndexFile);
                }
                ErrorEnums rc;
                // Add/Checkin in PDM Web includes
                if (PDMUtils != null && PDMUtils.IsValid())
                {
                    // A new index is added to the vault before the check-in. An existing one was
                    // checked out above.
                    if (!bExist)
                    {
                        if (!PDMUtils.AddAFile(iIndexFile))
                            return ErrorEnums.eErrPDMWEAddFileFailed;
                    }
                    rc = ErrorEnums.eOk;
                    PDMUtils.CheckInFile(iIndexFile, true, 0, false, null, ref rc);
                    // Cleared so the next save checks the file out again.
                    iCheckedOutIndexFile = false;
                }

            }
            catch (System.Exception e)
            {
                // The exception text is kept in ErrorMessage for the caller, and only the code is
                // returned.
                ErrorMessage = e.Message;
                return ErrorEnums.eExceptionCaught;
            }

            return ErrorEnums.eOk;
        }
        #endregion

        #region Directory methods

        /// <summary>
        /// Private function to find a directory based on the full pathname
        /// </summary>
        /// <param name="theDir"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        ToolboxDirectory iGetDirectory(ToolboxDirectory theDir, string sPath)
        {
            ToolboxDirectory tbd;

            // Depth first: each child directory is compared, ignoring case, before its subtree is
            // searched, and the first match wins.
            foreach (ToolboxItemBase tib in theDir.Children)
            {
                if (tib is ToolboxDirectory)
                {
                    tbd = tib as ToolboxDirectory;
                    if (string.Compare(tbd.FullPath, sPath, true) == 0)
                        return tbd;

                    ToolboxDirectory tbd1 = iGetDirectory(tbd, sPath);
                    if (tbd1 != null)
                        return tbd1;
                }
            }

            return null;
        }
        #endregion

        #region GetFiles methods
        /// <summary>
        /// Both paths get a trailing backslash before the root comparison, so C:\TB and C:\TB\ both
        /// return the root. Deeper directories are matched by iGetDirectory against the
        /// slash-terminated sPath, with their FullPath used as stored.
        /// </summary>
        public IToolboxDirectory GetDirectory(string sPath)
        {
            if (iToolboxDirectory == null)
                return null;

            if (!sPath.EndsWith("\\"))
                sPath += "\\";

            string sPath2 = iToolboxDirectory.FullPath;
            if (!sPath2.EndsWith("\\"))
                sPath2 += "\\";

            if (string.Compare(sPath, sPath2, true) == 0)
                return iToolboxDirectory;

            return iGetDirectory(iToolboxDirectory, sPath);
        }

        #endregion

        #region FileLoad methods
        /// <summary>
        /// Loads one file into the manager for the sake 
        /// of adding properties.
        /// </summary>
        /// <param name="sFilename"></param>
        /// <param name="bIgnorePath"></param>
        /// <returns>ToolboxFile</returns>
        public ToolboxFile LoadByFileName(
            string sFilename, bool bIgnorePath)
        {
            if (!iIsLibraryValid())
                return null;

            string sSearch;

            // With bIgnorePath only the name is searched, so C:\Other\nut.sldprt becomes
            // nut.sldprt and a file in another folder can still be found.
            if (bIgnorePath)
                sSearch = System.IO.Path.GetFileName(sFilename);
            else
                sSearch = sFilename;

            return iToolboxDirectory.FindToolboxFileByFilename(sSearch, bIgnorePath);
        }

        /// <summary>
        /// Tries the exact path first and falls back to the name alone.
        /// </summary>
        public IToolboxFile LoadByFileName(
            string sFilename)
        {
            IToolboxFile retVal = LoadByFileName(sFilename, false);
            if (retVal == null)
                retVal = LoadByFileName(sFilename, true);

            return retVal;
        }

        public IToolboxFile LoadByPartNumberID(string sPartNumberID)
        {
            if (!iIsLibraryValid())
                return null;

            System.Diagnostics.Stopwatch watch1 = new System.Diagnostics.Stopwatch();
            watch1.Start();

            ToolboxFile tbif = iToolboxDirectory.FindToolboxFileByPartNumberID(sPartNumberID);

            watch1.Stop();
            // SaveIndex writes only when the tree is dirty or the index is missing, so a lookup
            // that changed nothing writes no file.
            SaveIndex();

            return tbif;
        }
        #endregion

        /// <summary>
        /// Copies a library file under sDestinationBaseFolder, keeping its folder's path relative
        /// to the library root. Example: if the source folder's RelativePath is Bolts\Hex and the
        /// base is D:\Copy, a directory for D:\Copy\Bolts\Hex is created and the copy pasted there.
        /// The new PartNumberID comes back in sNewPartNumberID.
        /// </summary>
        public ErrorEnums CopyFileTo(
            string sPartNumberID,
            string sDestinationBaseFolder,
            ref string sNewPartNumberID
            )
        {
            ToolboxFile titbase = iToolboxDirectory.FindToolboxFileByPartNumberID(sPartNumberID);
            if (titbase == null)
                return ErrorEnums.eFailedToFindFile;

            ToolboxDirectory tbdBase = titbase.Parent as ToolboxDirectory;
            string sRelPathBase = tbdBase.RelativePath;

            string sDest = sDestinationBaseFolder + "\\" + sRelPathBase;
            ToolboxDirectory tbd = iToolboxDirectory.CreateDirectory(sDest);
            ToolboxFile tibNew = tbd.PasteItem(titbase, sDestinationBaseFolder, false) as ToolboxFile;
            sNewPartNumberID = tibNew.PartNumberID;

            return ErrorEnums.eOk;
        }

        /// <summary>
        /// Each call builds a new ToolboxDirectory over the root with the given filter.
        /// </summary>
        public IToolboxDirectory GetFilteredDirectory(FileFilter eFilter)
        {
            return new ToolboxDirectory(iToolboxDirectory, eFilter);
        }

        #region Properties
        public IToolboxDirectory IToolboxDirectory
        {
            get { return iToolboxDirectory; }
        }

        public ToolboxDirectory ToolboxDirectory
        {
            get { return iToolboxDirectory; }
        }

        /// <summary>
        /// Read only by Initialize, so it must be set before Initialize to take effect.
        /// </summary>
        public bool EpdmGetLatestOnInitialize
        {
            set { iEpdmGetLatestOnInitialize = value; }
        }

        /// <summary>
        /// False while no tree is loaded.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (iToolboxDirectory == null)
                    return false;

                return iToolboxDirectory.Dirty != ToolboxDirtyFlags.None;
            }
        }

        /// <summary>
        /// Private function to tell if the library is valid
        /// before all the API calls
        /// </summary>
        /// <returns></returns>
        bool iIsLibraryValid()
        {
            // True only after Initialize has found the folder and while a tree is loaded.
            if (iValid == false)
                return false;

            if (iToolboxDirectory == null)
                return false;

            return true;
        }

        /// <summary>
        /// Debug purposes!!
        /// </summary>
        void iDumpLibrary()
        {

        }

        void iDumpItem(ToolboxItemBase tib)
        {
            if (tib is ToolboxDirectory)
            {
                ToolboxDirectory tbd = tib as ToolboxDirectory;
                foreach (ToolboxItemBase child in tbd.Children)
                {
                    iDumpItem(child);
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// A Document Manager application that the caller already opened, used instead of one
        /// opened here.
        /// </summary>
        public void setDocManager(SolidWorks.Interop.swdocumentmgr.ISwDMApplication docManager)
        {
            // The field is static, so the application given here serves all instances and
            // DocManagerApp will not open its own.
            iDocManagerApp = docManager;
        }

        /// <summary>
        /// True when the part folder has an index file.
        /// </summary>
        public bool CheckIndexFile(string sPartFolder)
        {
            // Builds the same path as Initialize but only checks that the file exists. It neither
            // loads nor changes this library.
            return File.Exists(StringUtil.RemoveSequentialSlashes(sPartFolder + "\\ToolboxFiles.index"));
        }

        /// <summary>
        /// The library file with that part number id, or null.
        /// </summary>
        public ToolboxFile FindToolboxByPartNumberID(string sPartNumberID)
        {
            if (!iIsLibraryValid())
                return null;
            return iToolboxDirectory.FindToolboxFileByPartNumberID(sPartNumberID);
        }

        public static SolidWorks.Interop.swdocumentmgr.ISwDMApplication DocManagerApp
        {
            get
            {
                // Opened lazily on the first read unless setDocManager already supplied one. The
                // same object is returned afterwards.
                if (iDocManagerApp == null)
                {
                    SolidWorks.Interop.swdocumentmgr.SwDMClassFactory clsFact = new SolidWorks.Interop.swdocumentmgr.SwDMClassFactory();
                    iDocManagerApp = clsFact.GetApplication("YOUR_DOCUMENT_MANAGER_LICENSE_KEY");
                }

                return iDocManagerApp;
            }
        }

        /// <summary>
        /// The static setter lets a caller supply or replace the shared PDM helper. Initialize then
        /// keeps it instead of creating one.
        /// </summary>
        static public PDMWEToolBoxUtils PDMUtils
        {
            get
            {
                return iPDMUtils;
            }
            set
            {
                iPDMUtils = value;
            }
        }
        #endregion

        #region Events handlers

        public delegate void LibraryDataChangeHandler();
        /// <summary>
        /// Custom accessors store subscribers in OnLibraryDataChangedEventHandler, the delegate
        /// that Initialize attaches to the root directory.
        /// </summary>
        public event LibraryDataChangeHandler OnLibraryDataChanged
        {
            add
            {
                OnLibraryDataChangedEventHandler += value;
            }
            remove
            {
                OnLibraryDataChangedEventHandler -= value;
            }
        }
        #endregion

        #region Not implemented mandatory methods and properties for abstract classes

        public override string Title
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override bool Enabled
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override Nullable<bool> TriStateEnabled
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override System.Collections.ObjectModel.ObservableCollection<CustomPropertyApplication> CustomProperties
        {
            get { throw new NotImplementedException(); }
        }

        public override int Color
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        #endregion
    }

    /// <summary>
    /// Admits only the types a saved index or custom property list holds: this library's own
    /// types, the List and ObservableCollection they keep, primitives, strings and Guids. Any
    /// other type named in the stream is refused.
    /// </summary>
    internal class ToolboxTypesBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves each type name the stream carries. The assembly resolver returns the library
        /// assembly already loaded when the names match and loads any other by name. Assembly.Load
        /// throws for an assembly it cannot find, which iLoadIndex catches as a failed load.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            System.Reflection.Assembly own = typeof(ToolboxItemBase).Assembly;
            // Our own assembly is taken whatever version wrote the file.
            Type t = Type.GetType(typeName + ", " + assemblyName,
                an => an.Name == own.GetName().Name ? own : System.Reflection.Assembly.Load(an), null);
            if (t == null || !iAllowed(t))
                throw new SerializationException("Unexpected type " + typeName + " in toolbox data.");
            return t;
        }

        /// <summary>
        /// Arrays are judged by their element type, and generic types by their definition and each
        /// argument, recursively. The DeclaringType test lets through types nested in
        /// ObservableCollection&lt;&gt;. Example: List&lt;string&gt; and int[] pass, while
        /// Dictionary&lt;string, int&gt; fails at its definition.
        /// </summary>
        static bool iAllowed(Type t)
        {
            if (t.IsArray)
                return iAllowed(t.GetElementType());
            if (t.IsGenericType)
            {
                Type def = t.GetGenericTypeDefinition();
                if (def != typeof(List<>) && def != typeof(System.Collections.ObjectModel.ObservableCollection<>)
                    && def.DeclaringType != typeof(System.Collections.ObjectModel.ObservableCollection<>))
                    return false;
                foreach (Type arg in t.GetGenericArguments())
                {
                    if (!iAllowed(arg))
                        return false;
                }
                return true;
            }
            return t.Assembly == typeof(ToolboxItemBase).Assembly || t.IsPrimitive || t == typeof(string) || t == typeof(Guid);
        }
    }
}
