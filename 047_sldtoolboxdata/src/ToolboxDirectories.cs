/*
 * Groups root toolbox directories and extends the root directory with deferred work that other
 * code triggers later. ToolboxDirectories keeps a lazily created list of roots and searches them
 * in order for a part number. RootToolboxDirectory queues custom property definitions that are not
 * yet applied, and queues items marked for deletion. ProcessDeletedItems first clears file
 * attributes on the queued items, then deletes each one, reporting progress per item, and finally
 * empties the queue. Deletes go through ToolboxLibrary.PDMUtils when it is non-null and IsValid()
 * returns true; otherwise System.IO is used directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace sldtoolboxdata
{
    #region ToolboxDirectories
    /// <summary>
    /// Holds a list of root ToolboxDirectory
    /// </summary>
    [Guid("548D0655-3E58-438f-B46E-66164189B24B")]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class ToolboxDirectories : IToolboxDirectories, IEnumerable
    {
        #region Private variables
        /// <summary>
        /// Created by the first Add; while null, every reader here treats the collection as empty.
        /// </summary>
        List<ToolboxDirectory> iDirectories;
        #endregion

        #region Methods
        internal void Add(ToolboxDirectory directory)
        {
            if (iDirectories == null)
                iDirectories = new List<ToolboxDirectory>();

            iDirectories.Add(directory);
        }

        /// <summary>
        /// Returns the first match in insertion order, so an earlier root wins over a later one
        /// holding the same part number; returns null when nothing was added or no directory
        /// matches.
        /// </summary>
        public ToolboxFile FindToolboxFile(string sPartNumberID)
        {
            if (iDirectories == null)
                return null;

            ToolboxFile foundFile = null;

            foreach (ToolboxDirectory tDir in iDirectories)
            {
                foundFile = tDir.FindToolboxFileByPartNumberID(sPartNumberID);
                if (foundFile != null)
                    break;
            }

            return foundFile;
        }

        public override string ToString()
        {
            int countDir = 0;

            if (iDirectories != null)
                countDir = iDirectories.Count;

            return countDir + " directories";
        }

        /// <summary>
        /// An empty enumerator is returned when nothing was added, so foreach over an empty
        /// collection never sees a null.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            if (iDirectories != null)
                return iDirectories.GetEnumerator();
            else
                return Enumerable.Empty<ToolboxDirectory>().GetEnumerator();
        }
        #endregion

        #region Properties
        public int ElementCount
        {
            get
            {
                return iDirectories == null ? 0 : iDirectories.Count;
            }
        }

        /// <summary>
        /// The list is indexed directly, so callers must have added at least one directory and keep
        /// nWhichOne between 0 and ElementCount - 1.
        /// </summary>
        public IToolboxDirectory GetElement(int nWhichOne)
        {
            return iDirectories[nWhichOne];
        } 
        #endregion
    }
    #endregion

    #region Class RootToolboxDirectory
    /// <summary>
    /// Holds the ToolboxDirectories
    /// </summary>
    [Serializable]
    public class RootToolboxDirectory : ToolboxDirectory
    {
        #region Variables
        CustomPropertyDefinitions iUnappliedCustomProperties;
        /// <summary>
        /// Excluded from serialization, so after deserialization the queue is null, which
        /// DeletedItemCount and ProcessDeletedItems treat as empty.
        /// </summary>
        [NonSerialized]
        List<ToolboxItemBase> iItemsToDelete;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for ToolboxDirectory
        /// </summary>
        public RootToolboxDirectory(string sFolder) : base(sFolder, null, true)
        {
        }
        #endregion

        #region Methods and function
        /// <summary>
        /// Ignores cpDef when iFindProperty returns true for itemContext, or when the same
        /// definition is already queued (compared with ==); only a real addition sets Dirty and
        /// raises PropertyChanged.
        /// </summary>
        public void AddUnappliedCustomProperty(ToolboxItemBase itemContext, CustomPropertyDefinition cpDef)
        {
            if (iFindProperty(this, itemContext, cpDef))
                return;

            if (iUnappliedCustomProperties == null)
                iUnappliedCustomProperties = new CustomPropertyDefinitions();

            if (iUnappliedCustomProperties.Items != null)
            {
                foreach (CustomPropertyDefinition existingProp in iUnappliedCustomProperties)
                {
                    if (existingProp == cpDef)
                        return;
                }
            }

            iUnappliedCustomProperties.AddCustomProperty(cpDef);

            Dirty = ToolboxDirtyFlags.CustomProperties;
            OnPropertyChanged("CustomProperties");
        }

        /// <summary>
        /// Does nothing when no unapplied list exists; unlike add and remove, it sets Dirty but
        /// raises no PropertyChanged.
        /// </summary>
        public void UpdateUnappliedCustomProperty(CustomPropertyDefinition cpDef)
        {
            if (iUnappliedCustomProperties == null || iUnappliedCustomProperties.Items == null)
                return;

            // Update the custom property
            iUnappliedCustomProperties.UpdateCustomProperty(cpDef);

            Dirty = ToolboxDirtyFlags.CustomProperties;

        }

        public void RemoveUnappliedCustomProperty(CustomPropertyDefinition cpDef)
        {
            iRemoveUnappliedCustomProperty(cpDef);
            Dirty = ToolboxDirtyFlags.CustomProperties;

            OnPropertyChanged("CustomProperties");
        }

        /// <summary>
        /// Sets the list back to null once its last entry is removed, so UnappliedCustomProperties
        /// returns null rather than an empty collection.
        /// </summary>
        void iRemoveUnappliedCustomProperty(CustomPropertyDefinition cpDef)
        {
            if (iUnappliedCustomProperties == null)
                return;

            iUnappliedCustomProperties.RemoveCustomProperty(cpDef);

            if (iUnappliedCustomProperties.Items.Count == 0)
                iUnappliedCustomProperties = null;
        }

        /// <summary>
        /// Drops the definition from the unapplied queue first, so a deleted definition cannot be
        /// applied later, then removes it through the base class with true as the second argument.
        /// </summary>
        public void DeleteCustomProperty(CustomPropertyDefinition cpDef)
        {
            // Remove it from the unapplied list in case it's there.
            iRemoveUnappliedCustomProperty(cpDef);

            Dirty = ToolboxDirtyFlags.CustomProperties;
            RemoveCustomProperty(cpDef, true);
        }

        /// <summary>
        /// Only records the item and marks the root dirty; nothing on disk changes until
        /// ProcessDeletedItems runs.
        /// </summary>
        public void AddDeletedToolboxItem(ToolboxItemBase tib)
        {
            Dirty = ToolboxDirtyFlags.FileDeleted;

            if (iItemsToDelete == null)
                iItemsToDelete = new List<ToolboxItemBase>();

            iItemsToDelete.Add(tib);
        }

        /// <summary>
        /// Keeps going after a failure and returns the last non-eOk code. For example, results eOk,
        /// eFailedToDeleteFile, eOk give eFailedToDeleteFile.
        /// </summary>
        public ErrorEnums resetDeleteditems()
        {
            ErrorEnums e = ErrorEnums.eOk;
            ErrorEnums res = ErrorEnums.eOk;
            if (iItemsToDelete != null)
            {
                foreach (ToolboxItemBase tib in iItemsToDelete)
                {
                    res = iresetDeleteditems(tib);
                    if (res != ErrorEnums.eOk)
                        e = res;
                }
            }
            return e;
        }

        /// <summary>
        /// Sets attributes to Normal, clearing flags such as read-only that would make the later
        /// delete fail; any exception becomes eFailedToDeleteFile.
        /// </summary>
        public ErrorEnums iresetFileAttribute(string fileName)
        {
            ErrorEnums error = ErrorEnums.eOk;
            try
            {
                System.IO.File.SetAttributes(fileName, System.IO.FileAttributes.Normal);
            }
            catch (System.Exception)
            {
                error = ErrorEnums.eFailedToDeleteFile;
            }

            return error;
        }

        /// <summary>
        /// For a directory, e takes only the result from files directly under tib, and the last one
        /// wins; the results of recursive calls into subdirectories are not kept.
        /// </summary>
        public ErrorEnums iresetDeleteditems(ToolboxItemBase tib)
        {
            ErrorEnums e = ErrorEnums.eOk;
            if (tib is ToolboxDirectory)
            {
                foreach (ToolboxItemBase item in tib.Children)
                {
                    if (item is ToolboxDirectory)
                    {
                        iresetDeleteditems(item);
                    }
                    else if (item is ToolboxFile)
                    {
                        ToolboxFile tbFile = item as ToolboxFile;
                        string fileName = tbFile.Filename;
                        if (System.IO.File.Exists(fileName))
                        {
                            e = iresetFileAttribute(fileName);
                        }
                    }
                }
            }
            else if (tib is ToolboxFile)
            {
                ToolboxFile tbFile = tib as ToolboxFile;
                string fileName = tbFile.Filename;
                if (System.IO.File.Exists(fileName))
                {
                    e = iresetFileAttribute(fileName);
                }
            }
            return e;
        }

        /// <summary>
        /// Clears attributes for every queued item before deleting any of them. The reset result is
        /// the starting value of e, and a later delete failure overwrites it. The queue is set to
        /// null even after errors, so failed items are not retried. workerThread must be non-null
        /// when items are queued; BackgroundWorker.ReportProgress throws InvalidOperationException
        /// unless WorkerReportsProgress is true.
        /// </summary>
        public ErrorEnums ProcessDeletedItems(System.ComponentModel.BackgroundWorker workerThread)
        {
            ErrorEnums e = ErrorEnums.eOk;
            e = resetDeleteditems();
            if (iItemsToDelete != null)
            {
                ErrorEnums res = ErrorEnums.eOk;

                foreach (ToolboxItemBase tib in iItemsToDelete)
                {
                    res = iProcessDeletedItem(tib);

                    if (res != ErrorEnums.eOk)
                        e = res;

                    workerThread.ReportProgress(0);
                }
            }
            iItemsToDelete = null;

            return e;
        }

        /// <summary>
        /// A directory's path is rebuilt from its parent's FullPath plus its Title. For example,
        /// parent "C:\Toolbox" and title "ansi" give "C:\Toolbox\ansi". The parent must be a
        /// ToolboxDirectory. Any exception, including one from deleteDirectory, becomes
        /// eFailedToDeleteFile; a PDM file delete reports its result through e.
        /// </summary>
        ErrorEnums iProcessDeletedItem(ToolboxItemBase tib)
        {
            ErrorEnums e = ErrorEnums.eOk;
            try
            {

                if (tib is ToolboxDirectory)
                {
                    ToolboxDirectory parentDir = tib.Parent as ToolboxDirectory;

                    string tibPath = parentDir.FullPath;

                    if (!tibPath.EndsWith("\\"))
                        tibPath += "\\";

                    tibPath += tib.Title;

                    if (System.IO.Directory.Exists(tibPath))
                    {
                        deleteDirectory(tibPath);
                    }
                }
                else if (tib is ToolboxFile)
                {
                    ToolboxFile titb = tib as ToolboxFile;
                    if (System.IO.File.Exists(titb.Filename))
                    {
                        if (ToolboxLibrary.PDMUtils != null && ToolboxLibrary.PDMUtils.IsValid())
                        {
                            ToolboxLibrary.PDMUtils.DeleteFile(titb.Filename, ref e);
                        }
                        else
                        {
                            System.IO.File.Delete(titb.Filename);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                return ErrorEnums.eFailedToDeleteFile;
            }


            return e;
        }

        /// <summary>
        /// Works depth-first: files, then subdirectories, then the directory itself. The order
        /// matters because Directory.Delete with false throws IOException on a non-empty directory.
        /// Errors that PDM file deletes write into error are not returned, and exceptions propagate
        /// to the caller.
        /// </summary>
        public void deleteDirectory(string target_dir)
        {
            string[] files = System.IO.Directory.GetFiles(target_dir);
            string[] dirs = System.IO.Directory.GetDirectories(target_dir);
            ErrorEnums error = ErrorEnums.eOk;

            foreach (string file in files)
            {
                if (System.IO.File.Exists(file))
                {
                    if (ToolboxLibrary.PDMUtils != null && ToolboxLibrary.PDMUtils.IsValid())
                    {
                        ToolboxLibrary.PDMUtils.DeleteFile(file, ref error);
                    }
                    else
                    {
                        System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                        System.IO.File.Delete(file);
                    }
                }
            }

            foreach (string dir in dirs)
            {
                if (System.IO.Directory.Exists(dir))
                {
                    deleteDirectory(dir);
                }
            }

            if (System.IO.Directory.Exists(target_dir))
            {
                if (ToolboxLibrary.PDMUtils != null && ToolboxLibrary.PDMUtils.IsValid())
                {
                    ToolboxLibrary.PDMUtils.DeleteDirectory(target_dir);
                }
                else
                {
                    System.IO.Directory.Delete(target_dir, false);
                }
            }
        }

        #endregion

        #region Properties
        public int DeletedItemCount
        {
            get
            {
                if (iItemsToDelete == null)
                    return 0;

                return iItemsToDelete.Count;
            }
        }

        /// <summary>
        /// Write-only; it replaces the folder held in the base class field iFolder.
        /// </summary>
        public string RootFolderName
        {
            set
            {
                this.iFolder = value;
            }
        }
        #endregion

        // File validation
        List<string> iSolidWorksFiles;

        /// <summary>
        /// Stored lower-cased so that ValidateFileList can compare without regard to case;
        /// duplicates are kept.
        /// </summary>
        public void AddSolidworksFile(string sFilename)
        {
            if (iSolidWorksFiles == null)
                iSolidWorksFiles = new List<string>();

            iSolidWorksFiles.Add(sFilename.ToLower());
        }

        /// <summary>
        /// Returns true only when listFiles holds the same names as the stored list, with the same
        /// number of each, in any order. Entries in listFiles must already be lower-case, and the
        /// caller's list is emptied or partly consumed. Example: stored {"a.sldprt","b.sldprt"}
        /// against {"b.sldprt","a.sldprt"} gives true; against {"a.sldprt","a.sldprt"} removing
        /// "b.sldprt" fails, so it gives false. With nothing stored, the result is false even for
        /// an empty listFiles.
        /// </summary>
        public bool ValidateFileList(List<string> listFiles)
        {
            if (iSolidWorksFiles == null)
                return false;

            if (listFiles.Count != iSolidWorksFiles.Count)
                return false;

            foreach (string sFile in iSolidWorksFiles)
            {
                if (listFiles.Remove(sFile) == false)
                    return false;
            }

            if (listFiles.Count > 0)
                return false;

            return true;

        }

        /// <summary>
        /// Null when nothing is queued.
        /// </summary>
        public CustomPropertyDefinitions UnappliedCustomProperties
        {
            get { return iUnappliedCustomProperties; }
        }
    }
    #endregion
}
