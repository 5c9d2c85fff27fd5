/*
 * Represents one folder in an in-memory tree of toolbox items whose children are ToolboxFile
 * entries and nested ToolboxDirectory nodes. A folder is built in one of three ways: by scanning a
 * disk folder for .sldprt files, by deep-copying another folder, or as a filtered view that keeps
 * only files of one component kind. Edits are recorded in dirty flags and in a pending name
 * (iNewFolder) kept beside the on-disk name (iFolder). Save then turns an add, rename or move into
 * a vault call when the shared ToolboxLibrary.PDMUtils is valid, or into a System.IO call
 * otherwise, before saving dirty children. Most queries, such as enabled state, color, part-number
 * lookup and custom properties, recurse depth-first through Children, and SavePath must run before
 * a move so Save knows the old location.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;

namespace sldtoolboxdata
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Summary description for ToolboxDirectory.
    /// </summary>
    [GuidAttribute("7EDFA2D4-19CD-4fb4-A6BF-282404D847E0")]
    [Serializable]
	[ClassInterface(ClassInterfaceType.None)]
    public class ToolboxDirectory : ToolboxItemBase, IToolboxDirectory, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Selection state for the UI. It is marked NonSerialized, so it is not written with the
        /// rest of the tree and comes back at its default after deserialization.
        /// </summary>
        [NonSerialized]
        private bool iSelected;
        /// <summary>
        /// Full path recorded by SavePath before a move. The move branch of Save uses it as the
        /// source and empties it afterwards. Not serialized.
        /// </summary>
        [NonSerialized]
        private string iOrigFullPath;
        /// <summary>
        /// On-disk folder name. For a folder with no parent it holds the whole path, which is also
        /// what FullPath returns. For any other folder it holds only the last segment and changes
        /// only when Save completes an add or a rename.
        /// </summary>
        protected string iFolder;
        /// <summary>
        /// Pending name. Title returns it whenever iFolder is not a rooted path, and the Title
        /// setter writes it, so it can differ from iFolder until Save renames the folder on disk.
        /// </summary>
        private string  iNewFolder;

        /// <summary>
        /// Constructor that makes a deep copy of the copyFrom 'ToolboxDirectory', otherwise it is like a new ToolboxDirectory.
        /// </summary>
        /// <param name="copyFrom">The ToolboxDirectory to be copied</param>
        public ToolboxDirectory( ToolboxDirectory copyFrom, ToolboxDirectory newParent, string sFileSuffix)
        {
            this.iFolder = copyFrom.FolderName;
            // Title is assigned before Parent. Because checkValidName needs Parent, the copy is
            // not rejected for clashing with a folder already in the destination.
            this.Title = copyFrom.Title;
            this.Parent = newParent;
            // Marks the copy as a new folder. Save tests FolderAdded before FolderRenamed, so the
            // add branch runs even if the Title assignment above also flagged a rename.
            this.Dirty = ToolboxDirtyFlags.FolderAdded;
            foreach (ToolboxItemBase tib in copyFrom.Children)
            {
                // Each child clones itself into this folder with the same suffix. A child whose
                // Clone returns null is left out of the copy, and Parent is set again on each
                // clone before it is added.
                ToolboxItemBase tibClone = tib.Clone(this, sFileSuffix);
                if (tibClone != null)
                {
                    tibClone.Parent = this;
                    this.Children.Add(tibClone);
                }
            }
        }
        /// <summary>
        /// Creates a folder that will be made on the next Save. sFolder is a full path when parent
        /// is null; otherwise its last segment becomes the folder name.
        /// </summary>
        public ToolboxDirectory(string sFolder, ToolboxDirectory parent)
        {
            // Parent must be set before the name check below, because checkValidName looks for
            // clashes among the parent's child folders.
            this.Parent = parent;
            
            // adjust the name if it's not valid
            string sNewFolder, sBaseNewFolder;
            int nextName;

            // A new folder named "New Folder" that clashes with a sibling folder gets the first
            // free numbered name. Example: with siblings "New Folder" and "New Folder1", the check
            // fails at 1, passes at 2, and sFolder becomes "...\New Folder2". If 1 to 9999 are all
            // taken, sFolder stays unchanged. The test needs a backslash before the name.
            if (sFolder.EndsWith(@"\New Folder") && this.checkValidName("New Folder"))
            {
                sBaseNewFolder = "New Folder";
                for (nextName = 1; nextName < 10000; nextName++)
                {
                    sNewFolder = sBaseNewFolder + nextName.ToString();
                    if (!this.checkValidName(sNewFolder))
                    {
                        sFolder += nextName.ToString();
                        break;
                    }
                }
            }
            // DirectoryInfo is used only for Name, the last path segment. Constructing it does not
            // require the folder to exist.
            DirectoryInfo di = new DirectoryInfo(sFolder);

            // if parent is null, sFolder is a full path
            if(parent==null)
            {
                this.iFolder = sFolder;
            }
            else
            {
                // The chained assignment runs right to left, so the Title setter executes first,
                // while iFolder and iNewFolder are still unset. Afterwards both fields hold the
                // last path segment, so Title and the on-disk name agree.
                this.iFolder = this.iNewFolder = this.Title = di.Name;
            }
            // Assigns the base field iDirtyFlag directly rather than going through the Dirty
            // property. FolderAdded makes Save create the folder.
            this.iDirtyFlag = ToolboxDirtyFlags.FolderAdded;
        }
        /// <summary>
        /// Wraps an existing folder. With bLoadChildren true it scans the disk subtree at once;
        /// with false, as CreateDirectory uses it, it starts empty. Unlike the two-argument
        /// constructor it does no "New Folder" renaming. It flags FolderAdded only on the
        /// subfolders it creates, and FileAdded on itself once its file list is read.
        /// </summary>
        public ToolboxDirectory(string sFolder, ToolboxDirectory parent, bool bLoadChildren)
        {

            this.Parent = parent;

            DirectoryInfo di = new DirectoryInfo(sFolder);
            
            
            if(parent==null)
            {
                this.iFolder = sFolder;
            }
            else
            {
                // Same right-to-left chain as in the two-argument constructor: all three end up as
                // the last path segment.
                this.iFolder = this.iNewFolder = this.Title = di.Name;
            }

            if (bLoadChildren)
            {
                // Any exception during the scan is swallowed. The subtree is kept as far as it was
                // read, and the constructor still returns.
                try
                {
                    FileInfo[] fi = this.GetFiles(di);
                    // Subfolders are built recursively, with the same flag, and attached before
                    // any file, so Children lists folders first and files after them.
                    DirectoryInfo[] dir = this.iGetDirectories(di);
                    if (dir != null)
                    {
                        foreach (DirectoryInfo subdir in dir)
                        {
                            ToolboxDirectory newSub = new ToolboxDirectory(subdir.FullName, this, bLoadChildren);
                            this.Children.Add(newSub);
                            // Each scanned subfolder is flagged FolderAdded after it is attached.
                            newSub.Dirty = ToolboxDirtyFlags.FolderAdded;
                        }
                    }
                    if (fi != null)
                    {
                        foreach (FileInfo fileInfo in fi)
                        {
                            // Names starting with "~" are skipped; they are never registered or
                            // loaded.
                            if (!fileInfo.Name.StartsWith(@"~"))
                            {
                                ToolboxFile newFile = new ToolboxFile();
                                newFile.Parent = this;
                                // When the root is a RootToolboxDirectory, the lower-cased full
                                // path is registered with it before Load runs. A file is therefore
                                // registered even if it then fails to load or has no dataset.
                                RootToolboxDirectory rootDirectory = this.Root as RootToolboxDirectory;
                                if (rootDirectory != null)
                                {
                                    rootDirectory.AddSolidworksFile(fileInfo.FullName.ToLower());
                                }
                                ErrorEnums eLoad = newFile.Load(fileInfo.FullName, false);
                                // Only files that load with eOk and report a dataset become
                                // children.
                                if (eLoad == ErrorEnums.eOk && newFile.HasDataset)
                                {
                                    this.Children.Add(newFile);
                                }
                            }
                        }
                        // Set whenever the file list was read, even if it was empty or every file
                        // in it was skipped.
                        this.Dirty = ToolboxDirtyFlags.FileAdded;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Builds a filtered view. A folder is recreated recursively only when some file below
        /// matches the filter. Matching files are the same ToolboxFile instances as in tdSource,
        /// not copies, and their Parent is not changed. No Parent or dirty flag is set on the view,
        /// and a filter value not tested here yields an empty folder.
        /// </summary>
        public ToolboxDirectory(ToolboxDirectory tdSource, FileFilter eFilter)
        {
            this.Title = tdSource.Title;
            foreach (ToolboxItemBase tibChild in tdSource.Children)
            {
                if (tibChild is ToolboxDirectory)
                {
                    ToolboxDirectory dirChild = tibChild as ToolboxDirectory;
                    // Each filter value pairs one recursive Has...Files property on folders with
                    // the matching Is... property on files. A folder therefore appears only if the
                    // same test keeps at least one file somewhere inside it.
                    if (eFilter == FileFilter.eSmartFasteners && dirChild.HasSmartFastenersFiles)
                    {
                        this.Children.Add(new ToolboxDirectory(dirChild, eFilter));
                    }
                    else if (eFilter == FileFilter.eTopStackComponents && dirChild.HasTopStackComponentsFiles)
                    {
                        this.Children.Add(new ToolboxDirectory(dirChild, eFilter));
                    }
                    else if (eFilter == FileFilter.eBottomStackComponents && dirChild.HasBottomStackComponentsFiles)
                    {
                        this.Children.Add(new ToolboxDirectory(dirChild, eFilter));
                    }
                    else if (eFilter == FileFilter.eStackComponents && dirChild.HasStackComponentsFiles)
                    {
                        this.Children.Add(new ToolboxDirectory(dirChild, eFilter));
                    }
                }
                if (tibChild is ToolboxFile)
                {
                    ToolboxFile fileChild = tibChild as ToolboxFile;
                    if (eFilter == FileFilter.eSmartFasteners && fileChild.IsSmartFastener)
                    {
                        this.Children.Add(fileChild);
                    }
                    else if (eFilter == FileFilter.eTopStackComponents && fileChild.IsTopStackComponent)
                    {
                        this.Children.Add(fileChild);
                    }
                    else if (eFilter == FileFilter.eBottomStackComponents && fileChild.IsBottomStackComponent)
                    {
                        this.Children.Add(fileChild);
                    }
                    else if (eFilter == FileFilter.eStackComponents && fileChild.IsStackComponent)
                    {
                        this.Children.Add(fileChild);
                    }
                }
            }
        }
        /// <summary>
        /// Asks the vault to fetch the latest version of direct child files that are missing from
        /// local disk. Subfolders are not visited.
        /// </summary>
        public ErrorEnums GetLatestFiles()
        {
            ErrorEnums eRet = ErrorEnums.eOk;

            // first get the list of files that aren't in the local cache
            if (ToolboxLibrary.PDMUtils == null)
            {
                // The shared PDMUtils is created lazily on first use, and eRet receives any code
                // the init reports.
                ToolboxLibrary.PDMUtils = PDMWEInit.InitToPDMWE("", ref eRet);
            }
            // When the vault link is not valid the method returns eOk, whatever the init wrote
            // into eRet.
            if (!ToolboxLibrary.PDMUtils.IsValid())
            {
                // if this isn't valid, we know we don't need to do anything about getting latest
                // but we don't want to show an error, so just return ok
                return ErrorEnums.eOk;
            }
            // Stays null when every file exists locally, which skips the vault call entirely.
            List<string> uncachedFiles = null;
            foreach (ToolboxItemBase tib in this.Children)
            {
                if (tib is ToolboxFile)
                {
                    ToolboxFile tf = tib as ToolboxFile;
                    // File.Exists on the file's stored Filename decides whether it counts as
                    // cached locally.
                    if (!File.Exists(tf.Filename))
                    {
                        if (uncachedFiles == null)
                        {
                            uncachedFiles = new List<string>();
                        }
                        uncachedFiles.Add(tf.Filename);
                    }
                }
            }
            if (uncachedFiles != null)
            {
                if (ToolboxLibrary.PDMUtils == null)
                {
                    ToolboxLibrary.PDMUtils = PDMWEInit.InitToPDMWE("", ref eRet);
                }
                if (ToolboxLibrary.PDMUtils.IsValid())
                {
                    // The list is passed by ref with two zero arguments, and the result code
                    // reaches the caller through eRet.
                    ToolboxLibrary.PDMUtils.GetLatestFileList(ref uncachedFiles, 0, 0, ref eRet);
                }
            }
            return eRet;
        }

        /// <summary>
        /// Finds or creates the folder chain for a relative path, one segment per level, and
        /// returns the deepest folder. Example: "A\B\C" takes child "A" with rest "B\C\", then "B"
        /// with rest "C\", then "C" with an empty rest, where that folder is returned.
        /// </summary>
        public ToolboxDirectory CreateDirectory(string sDirectoryName)
        {
            // we expect to get sDirectoryName with only a relative path
            string[] folderName = sDirectoryName.Split('\\');
            string childName = string.Empty;
            if (folderName.Length > 1)
            {
                childName = folderName[0];
                sDirectoryName = string.Empty;
                // Empty segments from doubled or trailing backslashes are dropped, and each kept
                // segment is followed by a backslash.
                for (int t = 1; t < folderName.Length; t++)
                {
                    if (!string.IsNullOrEmpty(folderName[t]))
                    {
                        sDirectoryName += folderName[t];
                        sDirectoryName += "\\";
                    }
                }
            }
            else
            {
                childName = sDirectoryName;
                sDirectoryName = string.Empty;
            }

            if (this.Children != null)
            {
                foreach (ToolboxItemBase tib in this.Children)
                {
                    // The title match is case-sensitive. "bolts" does not find an existing
                    // "Bolts", so a new folder is added beside it.
                    if (tib is ToolboxDirectory && string.Compare(tib.Title, childName) == 0)
                    {
                        ToolboxDirectory tibChild = tib as ToolboxDirectory;
                        if (string.IsNullOrEmpty(sDirectoryName))
                        {
                            return tibChild;
                        }
                       return tibChild.CreateDirectory(sDirectoryName);
                    }
                }
            }
            // New folders are made in memory only, with bLoadChildren false so the disk is not
            // scanned. FolderAdded makes the next Save create them.
            ToolboxDirectory newChild = new ToolboxDirectory(childName, this, false);
            newChild.Dirty = ToolboxDirtyFlags.FolderAdded;
            this.Children.Add(newChild);
            if(string.IsNullOrEmpty(sDirectoryName))
            {
                return newChild;
            }
            else
            {
                return newChild.CreateDirectory(sDirectoryName);
            }
        }
        #region IToolboxDirectory Members

        /// <summary>
        /// Always succeeds.
        /// </summary>
        public bool GetTitle(out string sTitle)
        {
            sTitle = this.Title;
            return true;
        }

        /// <summary>
        /// Returns null, not an empty collection, when there are no direct file children. Files
        /// inside subfolders are not included.
        /// </summary>
        public IToolboxFiles ToolboxFiles
        {
            get
            {
                ToolboxFiles tfs = null;
                if (this.Children != null)
                {
                    foreach (ToolboxItemBase tib in this.Children)
                    {
                        if (tib is ToolboxFile)
                        {
                            if (tfs == null)
                            {
                                tfs = new ToolboxFiles();
                            }
                            tfs.Add(tib as ToolboxFile);
                        }
                    }
                }
                return tfs;
            }
        }
        public IToolboxDirectory ParentDirectory
        {
            get { return (IToolboxDirectory)this.Parent; }
        }
        /// <summary>
        /// Same pattern as ToolboxFiles: direct subfolders only, and null when there are none.
        /// </summary>
        public IToolboxDirectories Directories
        {
            get
            {
                ToolboxDirectories tfs = null;
                if (this.Children != null)
                {
                    foreach (ToolboxItemBase tib in this.Children)
                    {
                        if (tib is ToolboxDirectory)
                        {
                            if (tfs == null)
                            {
                                tfs = new ToolboxDirectories();
                            }
                            tfs.Add(tib as ToolboxDirectory);
                        }
                    }
                }
                return tfs;
            }
        }
        /// <summary>
        /// Returns false exactly when Directories is null, that is, when there are no direct
        /// subfolders.
        /// </summary>
        public bool GetDirectories(out IToolboxDirectories toolboxDirectories)
        {
            toolboxDirectories = this.Directories;
            if (toolboxDirectories != null)
            {
                return true;
            }
            return false;
        }
        public bool GetToolboxFiles(out IToolboxFiles toolboxFiles)
        {
            toolboxFiles = this.ToolboxFiles;
            if (toolboxFiles != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// False when the folder has no parent, as for the top node.
        /// </summary>
        public bool GetParentDirectory(out IToolboxDirectory parentDirectory)
        {
            parentDirectory = this.ParentDirectory;
            if (parentDirectory != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Depth-first search in child order. A subfolder is searched completely when reached, so a
        /// match there wins over a later file at this level. The comparison ignores case and uses
        /// ShortFilename with bIgnorePath, otherwise the stored Filename. Returns null when nothing
        /// matches.
        /// </summary>
        public ToolboxFile FindToolboxFileByFilename(string sFilename, bool bIgnorePath)
        {
            ToolboxFile foundToolboxFile = null;
            foreach (ToolboxItemBase tib in this.Children)
            {
                if (tib is ToolboxDirectory)
                {
                    ToolboxDirectory tibDir = tib as ToolboxDirectory;
                    foundToolboxFile = tibDir.FindToolboxFileByFilename(sFilename, bIgnorePath);
                    if (foundToolboxFile != null) return foundToolboxFile;
                }
                if (tib is ToolboxFile)
                {
                    ToolboxFile tibFile = tib as ToolboxFile;
                    string sTarget = bIgnorePath ? tibFile.ShortFilename : tibFile.Filename;
                    if (string.Compare(sTarget, sFilename, true) == 0)
                    {
                        return tibFile;
                    }
                }

            }
            return null;
        }
        /// <summary>
        /// Same depth-first order as FindToolboxFileByFilename, comparing PartNumberID
        /// case-insensitively; the first match wins.
        /// </summary>
        public ToolboxFile FindToolboxFileByPartNumberID(string sPartNumberID)
        {
            ToolboxFile foundToolboxFile = null;
            foreach (ToolboxItemBase tib in this.Children)
            {
                if (tib is ToolboxDirectory)
                {
                    ToolboxDirectory tibDir = tib as ToolboxDirectory;
                    foundToolboxFile = tibDir.FindToolboxFileByPartNumberID(sPartNumberID);
                    if (foundToolboxFile != null) return foundToolboxFile;
                }
                if (tib is ToolboxFile)
                {
                    ToolboxFile tibFile = tib as ToolboxFile;
                    if (string.Compare(tibFile.PartNumberID, sPartNumberID, true) == 0)
                    {
                        return tibFile;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True as soon as anything in the subtree is disabled. A folder's Enabled is
        /// HasEnabledFiles, so a folder with no enabled file below, including an empty one, counts
        /// as disabled here.
        /// </summary>
        public bool HasADisabledChild()
        {
            if (!this.Enabled)
            {
                return true;
            }
            if(this.Children == null)
            {
                return false;
            }
            foreach (ToolboxItemBase tib in this.Children)
            {
                if (tib is ToolboxDirectory)
                {
                    ToolboxDirectory tibDir = tib as ToolboxDirectory;
                    if (tibDir.HasADisabledChild()) return true;
                }
                if (tib is ToolboxFile)
                {
                    ToolboxFile tibFile = tib as ToolboxFile;
                    if(!tibFile.Enabled)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// True when at least one file anywhere below is enabled; an empty folder gives false.
        /// </summary>
        public bool HasEnabledFiles
        {
            get
            {
                if (this.Children == null)
                {
                    return false;
                }
                foreach (ToolboxItemBase tib in this.Children)
                {
                    if (tib is ToolboxDirectory)
                    {
                        ToolboxDirectory tibDir = tib as ToolboxDirectory;
                        if (tibDir.HasEnabledFiles) return true;
                    }
                    if (tib is ToolboxFile)
                    {
                        ToolboxFile tibFile = tib as ToolboxFile;
                        if (tibFile.Enabled)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Unlike FindToolboxFileByPartNumberID, this reads the ID through GetPartNumberID. It
        /// compares only when that call reports success, and the match ignores case.
        /// </summary>
        public bool HasPartNumberId(string inPartNumberID)
        {
            if (this.Children == null)
            {
                return false;
            }

            foreach (ToolboxItemBase tib in this.Children)
            {
                if (tib is ToolboxDirectory)
                {
                    ToolboxDirectory tibDir = tib as ToolboxDirectory;
                    if (tibDir.HasPartNumberId(inPartNumberID)) return true;
                }
                if (tib is ToolboxFile)
                {
                    string sPartNumberId = string.Empty;
                    ToolboxFile tibFile = tib as ToolboxFile;
                    if (tibFile.GetPartNumberID(out sPartNumberId))
                    {
                        if (String.Compare(inPartNumberID, sPartNumberId, true) == 0)
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The four Has...Files properties share one shape: depth-first, returning true at the
        /// first matching file anywhere below. The filtering constructor uses them to decide which
        /// subfolders to keep.
        /// </summary>
        public bool HasSmartFastenersFiles
        {
            get
            {
                if (this.Children == null)
                {
                    return false;
                }
                foreach (ToolboxItemBase tib in this.Children)
                {
                    if (tib is ToolboxDirectory)
                    {
                        ToolboxDirectory tibDir = tib as ToolboxDirectory;
                        if (tibDir.HasSmartFastenersFiles) return true;
                    }
                    if (tib is ToolboxFile)
                    {
                        ToolboxFile tibFile = tib as ToolboxFile;
                        if (tibFile.IsSmartFastener)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        public bool HasTopStackComponentsFiles
        {
            get
            {
                if (this.Children == null)
                {
                    return false;
                }
                foreach (ToolboxItemBase tib in this.Children)
                {
                    if (tib is ToolboxDirectory)
                    {
                        ToolboxDirectory tibDir = tib as ToolboxDirectory;
                        if (tibDir.HasTopStackComponentsFiles) return true;
                    }
                    if (tib is ToolboxFile)
                    {
                        ToolboxFile tibFile = tib as ToolboxFile;
                        if (tibFile.IsTopStackComponent)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        public bool HasBottomStackComponentsFiles
        {
            get
            {
                if (this.Children == null)
                {
                    return false;
                }
                foreach (ToolboxItemBase tib in this.Children)
                {
                    if (tib is ToolboxDirectory)
                    {
                        ToolboxDirectory tibDir = tib as ToolboxDirectory;
                        if (tibDir.HasBottomStackComponentsFiles) return true;
                    }
                    if (tib is ToolboxFile)
                    {
                        ToolboxFile tibFile = tib as ToolboxFile;
                        if (tibFile.IsBottomStackComponent)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// IsStackComponent is its own file property here, separate from the top and bottom tests
        /// above.
        /// </summary>
        public bool HasStackComponentsFiles
        {
            get
            {
                if (this.Children == null)
                {
                    return false;
                }
                foreach (ToolboxItemBase tib in this.Children)
                {
                    if (tib is ToolboxDirectory)
                    {
                        ToolboxDirectory tibDir = tib as ToolboxDirectory;
                        if (tibDir.HasStackComponentsFiles) return true;
                    }
                    if (tib is ToolboxFile)
                    {
                        ToolboxFile tibFile = tib as ToolboxFile;
                        if (tibFile.IsStackComponent)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Drives a three-state check box. The setter ignores null completely. True or false goes
        /// to each direct child's Enabled, which for a subfolder pushes on down, and then both
        /// properties are announced.
        /// </summary>
        public override bool? TriStateEnabled
        {
            set
            {
                if (value != null)
                {
                    if (this.Children != null)
                    {
                        foreach (ToolboxItemBase tib in Children)
                        {
                            tib.Enabled = (bool)value;
                        }
                    }
                    this.OnPropertyChanged("TriStateEnabled");
                    this.OnPropertyChanged("Enabled");
                }
            }
            get
            {
                // Results: no children gives true. Enabled false means no file below is enabled,
                // giving false. Enabled true gives null when something below is disabled, else
                // true. Example: one enabled and one disabled file yield null.
                bool? retVal = Enabled;
                if (this.Children == null || this.Children.Count == 0)
                {
                    return true;
                }
                if (retVal == false || retVal == null)
                {
                    if (HasEnabledFiles)
                    {
                        return null;
                    }
                    else
                    {
                        return retVal;
                    }
                }
                else 
                {
                    if (this.HasADisabledChild())
                    {
                        return null;
                    }
                    else
                    {
                        return retVal;
                    }
                }
            }
        }

        /// <summary>
        /// Case-sensitive match of a title against every direct child, files and folders alike.
        /// </summary>
        private bool iFindChildName(string sName)
        {
            foreach(ToolboxItemBase tib in Children)
            {
                if(string.Compare(sName, tib.Title) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Makes tibItem's title unique among direct children by trying Title, then Title1, Title2
        /// and so on. Example: with "Bolt" and "Bolt1" present, t=1 tries "Bolt1", t=2 tries
        /// "Bolt2", and t=3 sets "Bolt2". After t=9999 the loop ends, so if "Bolt" through
        /// "Bolt9998" all exist it returns false and the title is unchanged.
        /// </summary>
        public override bool ValidateNewChild(ToolboxItemBase tibItem)
        {
            if(tibItem == null) return false;
            // With no child list there is nothing to clash with, so the item is accepted
            // unchanged.
            if(Children == null)
            {
                return true;
            }
            bool bOk = false;
            string sOrigName = tibItem.Title;
            for(int t = 1; t < 10000; t++)
            {
                if(iFindChildName(sOrigName))
                {
                    sOrigName = tibItem.Title + t.ToString();
                }
                else
                {
                    tibItem.Title = sOrigName;
                    bOk = true;
                    break;
                }
            }
            return bOk;
        }

        /// <summary>
        /// Builds the path from this folder's Title plus each ancestor's on-disk name, ending with
        /// a backslash. Example: top "C:\Toolbox", child "Bolts" and this Title "Hex" give
        /// "C:\Toolbox\Bolts\Hex\". A pending rename changes Title but not iFolder, so a renamed
        /// folder's own FullPath shows the new name while its children's still use the old one
        /// until Save.
        /// </summary>
        public string FullPath
        {
            get
            {
                // The top node returns its stored path as given, with no trailing backslash added.
                if (this.Parent == null)
                {
                    return iFolder; //already full filename
                }

                string returnPath = Title;
                ToolboxDirectory tDir = this.Parent as ToolboxDirectory;
                while (tDir != null)
                {
                    string folderPath = tDir.FolderName;
                    if (!folderPath.EndsWith(@"\"))
                    {
                        folderPath += @"\";
                    }
                    returnPath = folderPath + returnPath;
                    tDir = tDir.Parent as ToolboxDirectory;
                }
                if (!returnPath.EndsWith(@"\"))
                {
                    returnPath += @"\";
                }
                return returnPath;
            }
        }
        /// <summary>
        /// Same walk as FullPath, but it stops at the first ancestor whose parent is a
        /// RootToolboxDirectory, leaving that ancestor and everything above it out. Example: Root,
        /// then "Toolbox", then "Bolts", then this "Hex" gives "Bolts\Hex\".
        /// </summary>
        public string RelativePath
        {
            get
            {
                string returnPath = Title;
                ToolboxDirectory tDir = this.Parent as ToolboxDirectory;
                while (tDir != null)
                {
                    if (tDir.IsRootFolder)
                    {
                        break;
                    }
                    string folderPath = tDir.FolderName;
                    if (!folderPath.EndsWith(@"\"))
                    {
                        folderPath += @"\";
                    }
                    returnPath = folderPath + returnPath;
                    tDir = tDir.Parent as ToolboxDirectory;
                }
                if (!returnPath.EndsWith(@"\"))
                {
                    returnPath += @"\";
                }
                return returnPath;
            }
        }
        /// <summary>
        /// Always true, so folders are offered as configurable.
        /// </summary>
        public override bool HasConfigurableItems()
        {
            return true;
        }

        // notify that the properties have changed
        public override void RefreshCustomProperties()
        {
            this.OnPropertyChanged("CustomProperties");
        }

        // notify this item and its parents that the enabled state may have changed
        public void RefreshEnabled()
        {
            this.OnPropertyChanged("TriStateEnabled");
            // Walks up through every ancestor folder so each one recomputes its tri-state box
            // after a change below.
            if (this.Parent != null && this.Parent is ToolboxDirectory)
            {
                ToolboxDirectory tPar = this.Parent as ToolboxDirectory;
                tPar.RefreshEnabled();
            }
        }

        // save off the path that we'll be using to update our location after load
        public override void SavePath()
        {
            // Records this folder's current FullPath as OrigFullPath and calls SavePath on every
            // file at any depth below. It must run before the folder is moved, because Save's move
            // branch reads OrigFullPath as the source.
            iSavePath(this);

        }
        private void iSavePath(ToolboxItemBase tib)
        {
            this.iOrigFullPath = this.FullPath;
            if (tib.Children != null)
            {
                foreach (ToolboxItemBase child in tib.Children)
                {
                    if (child is ToolboxDirectory)
                    {
                        this.iSavePath(child);
                    }
                    else if (child is ToolboxFile)
                    {
                        ToolboxFile savedFile = child as ToolboxFile;
                        savedFile.SavePath();
                    }
                }
            }
        }

        #region Locking
        /// <summary>
        /// Depth-first search that returns true at the first locked file, so later files are not
        /// examined. With bOnlyCheckDirty, files whose Dirty is None are skipped, while subfolders
        /// are always descended into.
        /// </summary>
        public override bool IsLocked(ref string lockedFiles, bool bOnlyCheckDirty)
        {
            return iHasLockedChildren(this, bOnlyCheckDirty, ref lockedFiles);
        }

        protected bool iHasLockedChildren(ToolboxItemBase tib, bool bOnlyCheckDirty, ref string lockedFiles)
        {
            if (tib.Children != null)
            {
                foreach (ToolboxItemBase child in tib.Children)
                {
                    if (child is ToolboxDirectory)
                    {
                        if (iHasLockedChildren(child, bOnlyCheckDirty, ref lockedFiles))
                        {
                            return true;
                        }
                    }
                    else if (child is ToolboxFile)
                    {
                        ToolboxFile tf = child as ToolboxFile;
                        if (bOnlyCheckDirty == false || tf.Dirty != ToolboxDirtyFlags.None)
                        {
                            if (tf.IsLocked(ref lockedFiles, bOnlyCheckDirty))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion Locking

        // check in the item and any of its children
        private void iCheckInChildren(ToolboxItemBase tibItem)
        {
            // Runs after a vault rename or move in Save. Each file at any depth has ResetPath
            // called before its Filename is passed to CheckInFile. The error code from each
            // check-in is not examined.
            if (tibItem.Children != null)
            {
                foreach (ToolboxItemBase tib in tibItem.Children)
                {
                    if (tib is ToolboxDirectory)
                    {
                        iCheckInChildren(tib);
                    }
                    else if (tib is ToolboxFile)
                    {
                        ToolboxFile tf = tib as ToolboxFile;
                        tf.ResetPath();
                        ErrorEnums eErr = ErrorEnums.eOk;
                        ToolboxLibrary.PDMUtils.CheckInFile(tf.Filename, true, 0, false, null, ref eErr);

                    }
                }
            }
        }

        // create, rename or move the folder, then save the children
        public override ErrorEnums Save(System.ComponentModel.BackgroundWorker workerThread)
        {
            ErrorEnums eErr = ErrorEnums.eOk;
            // Only one of add, rename or move runs per Save, tested in that order. The children
            // are saved afterwards whichever branch ran.
            if ((this.Dirty & ToolboxDirtyFlags.FolderAdded) == ToolboxDirtyFlags.FolderAdded)
            {
                // add the path
                try
                {
                    // With a valid vault link the folder is obtained through GetVaultFolder with
                    // true. Otherwise Directory.CreateDirectory makes it and any missing parents,
                    // and does nothing if it already exists.
                    if (ToolboxLibrary.PDMUtils != null && ToolboxLibrary.PDMUtils.IsValid())
                    {
                        ToolboxLibrary.PDMUtils.GetVaultFolder(this.FullPath, true);
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(FullPath);
                    }
                    // The pending name becomes the on-disk name only after creation, so children's
                    // FullPath resolves under it from here on.
                    this.iFolder = this.iNewFolder;
                }
                catch (Exception)
                {
                    // Returns at once, skipping the children and leaving the dirty flags set, so a
                    // later Save tries the add again.
                    return ErrorEnums.eFailedToCreateFolder;
                }
            }
            else if ((this.Dirty & ToolboxDirtyFlags.FolderRenamed) == ToolboxDirtyFlags.FolderRenamed)
            {
                // rename the path
                try
                {
                    // The old path is the parent's FullPath plus iFolder, which still holds the
                    // old name. Example: parent "C:\Toolbox\Bolts\" with iFolder "Hex" and
                    // iNewFolder "Hexagon" renames "C:\Toolbox\Bolts\Hex" to "Hexagon".
                    ToolboxDirectory pDir = this.Parent as ToolboxDirectory;

                    if (ToolboxLibrary.PDMUtils != null && ToolboxLibrary.PDMUtils.IsValid())
                    {
                        ToolboxLibrary.PDMUtils.RenameFolder(Path.Combine(pDir.FullPath, this.iFolder), this.iNewFolder);
                        // iFolder is updated before the check-in, so the folder chain the files
                        // see already carries the new name.
                        this.iFolder = this.iNewFolder;
                        this.iCheckInChildren(this);
                    }
                    else
                    {
                        // This combines the parent's FullPath with the folder names, so a parent
                        // path without a trailing backslash still gives a valid path. It also relies
                        // on iFolder still holding the old name at this point.
                        System.IO.Directory.Move(Path.Combine(pDir.FullPath, this.iFolder), Path.Combine(pDir.FullPath, this.iNewFolder));
                    }
                    this.iFolder = this.iNewFolder;

                }
                catch (Exception e)
                {
                    // On failure the pending name is reset to the on-disk name and Title is
                    // announced, so a bound view shows the old name again. The exception text goes
                    // to ErrorMessage.
                    this.iNewFolder = this.iFolder;
                    this.OnPropertyChanged("Title");
                    this.ErrorMessage = e.Message;
                    return ErrorEnums.eFailedToRenameFile;
                }
            }
            else if ((this.Dirty & ToolboxDirtyFlags.FolderMoved) == ToolboxDirtyFlags.FolderMoved)
            {
                // move the path
                try
                {

                    ToolboxDirectory pDir = this.Parent as ToolboxDirectory;
                    // The vault move takes the old full path recorded by SavePath and the new
                    // parent's FullPath. The file-system move targets the new parent's path plus
                    // iNewFolder.
                    if (ToolboxLibrary.PDMUtils != null && ToolboxLibrary.PDMUtils.IsValid())
                    {
                        ToolboxLibrary.PDMUtils.MoveFolder(this.OrigFullPath, pDir.FullPath);
                        this.iCheckInChildren(this);
                    }
                    else
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(this.OrigFullPath);
                        dirInfo.MoveTo(Path.Combine(pDir.FullPath, this.iNewFolder));
                    }

                    // Emptied after a successful move so the old location is not reused.
                    OrigFullPath = string.Empty;

                }
                catch(Exception e)
                {
                    this.ErrorMessage = e.Message;
                    // On failure the flags stay set and OrigFullPath keeps the old location, so a
                    // later Save can try the move again.
                    return ErrorEnums.eFailedToMoveFolder;
                }
            }
            // Children are saved only when ChildDirty is set. Walking indexes downward means a
            // child removed from Children during its own Save does not make the loop skip the next
            // one. If several fail, eErr ends as the code of the failing child with the lowest
            // index, since that child is visited last.
            if (this.Children != null && (this.Dirty & ToolboxDirtyFlags.ChildDirty) == ToolboxDirtyFlags.ChildDirty)
            {
                for (int i = this.Children.Count - 1; i >= 0; i--)
                {
                    ToolboxItemBase tChild = this.Children[i];
                    ErrorEnums eSaveErr = tChild.Save(workerThread);
                    if (eSaveErr != ErrorEnums.eOk)
                    {
                        eErr = eSaveErr;
                    }
                }
            }
            if (this is RootToolboxDirectory)
            {
                RootToolboxDirectory rtd = this as RootToolboxDirectory;
                // For the root, an earlier child save error is kept; otherwise the result of
                // processing deletions is returned.
                ErrorEnums eDelErr = rtd.ProcessDeletedItems(workerThread);
                if (eErr == ErrorEnums.eOk)
                {
                    eErr = eDelErr;
                }
            }
            // When a child failed to save, this folder stays marked as having dirty children so a
            // later Save retries them. The flags are cleared first, because setting a flag adds to
            // the old ones and a finished add, rename or move must not run again.
            this.Dirty = ToolboxDirtyFlags.None;
            if (eErr != ErrorEnums.eOk)
            {
                this.Dirty = ToolboxDirtyFlags.ChildDirty;
            }
            return eErr;
        }

        /// <summary>
        /// Returns only *.sldprt files at this level. Any exception, such as a missing or
        /// unreadable folder, gives null, which the scanning constructor treats as no files.
        /// </summary>
        private FileInfo[] GetFiles(DirectoryInfo di)
        {
            try
            {
                return di.GetFiles("*.sldprt");
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Same null-on-error contract for the subfolder list.
        /// </summary>
        private DirectoryInfo[] iGetDirectories(DirectoryInfo di)
        {
            try
            {
                return di.GetDirectories();
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Hands the table to every direct child, and subfolders pass it on to theirs, so the call
        /// reaches every item below.
        /// </summary>
        public override void ApplyGlobalDataTable(string sTableName, ToolboxFile source)
        {
            if (Children == null) return;
            foreach (ToolboxItemBase tib in Children)
            {
                tib.ApplyGlobalDataTable(sTableName, source);
            }
        }

        /// <summary>
        /// Every child is updated even after a failure. Example: children returning eOk, then error
        /// E1, then E2 give E2.
        /// </summary>
        public override ErrorEnums UpdateCustomProperty(CustomPropertyDefinition cpDef, bool isInEdit)
        {
            if (Children == null) return ErrorEnums.eOk;

            // keep the last one that wasn't eOk
            ErrorEnums finalRetVal = ErrorEnums.eOk;
            ErrorEnums tempRetVal = ErrorEnums.eOk;
            foreach (ToolboxItemBase theChild in Children)
            {
                tempRetVal = theChild.UpdateCustomProperty(cpDef, isInEdit);
                if (tempRetVal != ErrorEnums.eOk)
                {
                    finalRetVal = tempRetVal;
                }
            }
            return finalRetVal;
        }
        /// <summary>
        /// Same aggregation as UpdateCustomProperty: all children run, and the last non-eOk code is
        /// returned.
        /// </summary>
        public override ErrorEnums ApplyCustomProperty(CustomPropertyDefinition cpDef)
        {
            if (Children == null) return ErrorEnums.eOk;

            // keep the last one that wasn't eOk
            ErrorEnums finalRetVal = ErrorEnums.eOk;
            ErrorEnums tempRetVal = ErrorEnums.eOk;
            foreach (ToolboxItemBase theChild in Children)
            {
                tempRetVal = theChild.ApplyCustomProperty(cpDef);
                if (tempRetVal != ErrorEnums.eOk)
                {
                    finalRetVal = tempRetVal;
                }
            }
            return finalRetVal;
        }

        /// <summary>
        /// Child results are ignored. Only an exception, which also stops the remaining children,
        /// turns the result into eExceptionCaught. CustomProperties is announced only when bDelete
        /// is set.
        /// </summary>
        public override ErrorEnums RemoveCustomProperty(CustomPropertyDefinition cpDef, bool bDelete)
        {
            ErrorEnums retVal = ErrorEnums.eOk;

            try
            {
                if (Children != null)
                {
                    foreach (ToolboxItemBase tempChild in Children)
                    {
                        tempChild.RemoveCustomProperty(cpDef, bDelete);
                    }
                }
                if(bDelete)
                {
                    OnPropertyChanged("CustomProperties");
                }
            }
            catch (Exception)
            {
                retVal = ErrorEnums.eExceptionCaught;
            }
            return retVal;
        }

        /// <summary>
        /// Deep copy through the copying constructor, which marks the copy FolderAdded.
        /// </summary>
        public override ToolboxItemBase Clone(ToolboxDirectory destinationFolder, string sFileSuffix)
        {
            return new ToolboxDirectory(this, destinationFolder, sFileSuffix);
        }

        /// <summary>
        /// Rebuilt on every read. Definitions on files below are added first, and each is marked
        /// tri-state unless every file below has it. The root then adds definitions found elsewhere
        /// in the tree, plus its unapplied ones, and the result replaces
        /// CustomPropertyApplications.
        /// </summary>
        public override ObservableCollection<CustomPropertyApplication> CustomProperties
        {
            get
            {
                // null them out - the file extentions will add a new list
                if (this.CustomPropertyApplications != null)
                {
                    this.CustomPropertyApplications.Release();
                }
                else
                {
                    this.CustomPropertyApplications = new CustomPropertyApplications();
                }

                
                // collect all the custom prop definitions applied to all children files
                CustomPropertyApplications theList = CustomPropertyApplications;
                iGetAppliedCustomProperties(ref theList, this);

                if (theList != null && theList.Items != null)
                {
                    // organize the list so it's in order and such
                    iSetTriStateStatus(ref theList, this);
                }

                // get the rest of the applied properties on peer items from the root item
                ToolboxDirectory theRootItem = this.Root as ToolboxDirectory;
                // this.Root must be a ToolboxDirectory here. The root walks the whole tree but
                // skips this folder's subtree, whose definitions were collected above.
                theRootItem.GetOtherCustomProperties(ref theList, this);

                this.CustomPropertyApplications = theList;

                return (CustomPropertyApplications != null) ? CustomPropertyApplications.Items : null;
            }
        }

        /// <summary>
        /// Recurses through the subtree, always passing the starting folder as theDir, so every
        /// application is recorded against it. Contains keeps a definition found on several files
        /// to one entry. Entries here are added with true, while GetOtherCustomProperties adds with
        /// false.
        /// </summary>
        private void iGetAppliedCustomProperties(ref CustomPropertyApplications theList, ToolboxDirectory theDir)
        {
            // recursively iterate the node and its children
            if (Children != null)
            {
                foreach (ToolboxItemBase itemToken in Children)
                {
                    // visit any child directories
                    if (itemToken is ToolboxDirectory)
                    {
                        ToolboxDirectory itemDir = itemToken as ToolboxDirectory;
                        itemDir.iGetAppliedCustomProperties(ref theList, theDir);
                    }

                    // visit any child files
                    if (itemToken is ToolboxFile)
                    {
                        ToolboxFile itemFile = itemToken as ToolboxFile;

                        if (itemFile.CustomPropertyDefinitions != null && itemFile.CustomPropertyDefinitions.Items != null)
                        {
                            foreach (CustomPropertyDefinition theDef in itemFile.CustomPropertyDefinitions)
                            {
                                if (theList == null)
                                {
                                    theList = new CustomPropertyApplications();
                                }

                                // if the property has already been added, skip this add
                                if (!theList.Contains(theDef))
                                {
                                    theList.AddCustomProperty(theDef, theDir, true);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True when any file in td's subtree, outside itemToIgnore and everything under it, has a
        /// definition equal to cpDef by Equals.
        /// </summary>
        internal bool iFindProperty(ToolboxDirectory td, ToolboxItemBase itemToIgnore, CustomPropertyDefinition cpDef)
        {
            foreach (ToolboxItemBase childTIB in td.Children)
            {
                if (childTIB != itemToIgnore)
                {
                    if (childTIB is ToolboxDirectory)
                    {
                        ToolboxDirectory childTD = childTIB as ToolboxDirectory;
                        if (childTD.iFindProperty(childTD, itemToIgnore, cpDef))
                        {
                            return true;
                        }
                    }
                    if (childTIB is ToolboxFile)
                    {
                        ToolboxFile childTF = childTIB as ToolboxFile;
                        if (childTF.CustomPropertyDefinitions != null && childTF.CustomPropertyDefinitions.Items != null)
                        {
                            foreach (CustomPropertyDefinition def in childTF.CustomPropertyDefinitions)
                            {
                                if (def.Equals(cpDef))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        
        // divine all peer and non-peer applied custom properties and supply them to the input
        internal void GetOtherCustomProperties(ref CustomPropertyApplications theList, ToolboxItemBase itemToExclude)
        {
            // Called on the root with the folder whose list is being built. When the walk reaches
            // that folder, its whole subtree is skipped.
            if (Children == null) return;

            // add applications of 'other' peer items
            if (this != itemToExclude)
            {
                foreach (ToolboxItemBase childItem in Children)
                {
                    if (childItem is ToolboxDirectory)
                    {
                        ToolboxDirectory childDir = childItem as ToolboxDirectory;
                        childDir.GetOtherCustomProperties(ref theList, itemToExclude);
                    }
                    if (childItem is ToolboxFile)
                    {
                        ToolboxFile childFile = childItem as ToolboxFile;

                        if (childFile.CustomPropertyDefinitions != null && childFile.CustomPropertyDefinitions.Items != null)
                        {
                            foreach (CustomPropertyDefinition theDef in childFile.CustomPropertyDefinitions)
                            {
                                if (theList == null)
                                {
                                    theList = new CustomPropertyApplications();
                                }

                                if (!theList.Contains(theDef))
                                {
                                    // we can't pass in a ref to the file's list, because the file needs it for future changes (so put a clone into this dir's root property list)
                                    theList.AddCustomProperty(theDef.Clone() as CustomPropertyDefinition, itemToExclude, false);
                                }
                            }
                        }
                    }
                }
            }

            // add non-peer applications (those in the root's unapplied list)
            RootToolboxDirectory theRootDir = this.Root as RootToolboxDirectory;
            if (theRootDir != null)
            {
                // since the root keeps an eye on all properties, just add it in (no recursion & thought required...if it were in a file somewhere and not in the unapplied list, we would have seen it already)
                if (theRootDir.UnappliedCustomProperties != null)
                {
                    foreach (CustomPropertyDefinition theDef in theRootDir.UnappliedCustomProperties)
                    {
                        if (theList == null)
                        {
                            theList = new CustomPropertyApplications();
                        }

                        theList.AddCustomProperty(theDef, itemToExclude, false);
                    }
                }
            }
        }
        /// <summary>
        /// True only if every file in theDir's subtree has cpDef. A folder with no files at any
        /// depth gives true. Example: file A with the property and file B without it give false.
        /// </summary>
        private bool iPropertyAppliedToAllChildren(CustomPropertyDefinition cpDef, ToolboxDirectory theDir)
        {
            // recursively iterate the node and its children
            foreach (ToolboxItemBase childTIB in theDir.Children)
            {
                // visit any child directories
                if (childTIB is ToolboxDirectory)
                {
                    if (!iPropertyAppliedToAllChildren(cpDef, childTIB as ToolboxDirectory))
                    {
                        return false;
                    }
                }
                // visit any child files
                if (childTIB is ToolboxFile)
                {
                    ToolboxFile childFile = childTIB as ToolboxFile;

                    // just check that the property has already been added
                    if (!childFile.HasCustomProperty(cpDef))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Marks each collected application tri-state when at least one file below lacks its
        /// definition.
        /// </summary>
        private void iSetTriStateStatus(ref CustomPropertyApplications custProps, ToolboxDirectory theDir)
        {
            foreach (CustomPropertyApplication theCustApp in custProps)
            {
                if (!iPropertyAppliedToAllChildren(theCustApp.Definition, theDir))
                {
                    theCustApp.SetTriState();
                }
            }
        }

        // nColor stays -1 if no files are found in the subtree
        // nColor becomes -2 if the files found don't all have the same color
        //                  OR
        // nColor becomes the color shared by all files found
        internal void GetColor(ref int nColor, ref bool bFilesFound)
        {
            // Stops at once when an earlier part of the walk already found a mismatch. Trace:
            // files colored 5 then 5 leave nColor at 5; files colored 5 then 7 turn it to -2 at
            // the second file, and the search ends there.
            if(nColor == -2)
            {
                return;
            }
            // recursively iterate the node and its children
            if (Children != null)
            {
                foreach (ToolboxItemBase childTIB in Children)
                {
                    // visit any child directories
                    if (childTIB is ToolboxDirectory)
                    {
                        ToolboxDirectory childTD = childTIB as ToolboxDirectory;
                        childTD.GetColor(ref nColor, ref bFilesFound);
                        if(nColor == -2)
                        {
                            return;
                        }
                    }

                    // visit any child files
                    if (childTIB is ToolboxFile)
                    {
                        ToolboxFile childTF = childTIB as ToolboxFile;
                        // The first file is taken whatever its color, because bFilesFound is still
                        // false. After that, any different color means a mismatch.
                        if(nColor != childTF.Color)
                        {
                            if(bFilesFound)
                            {
                                nColor = -2; //more than active color...they don't all match
                                return;
                            }
                        }
                        bFilesFound = true;
                        nColor = childTF.Color;
                    }
                }
            }
        }
        /// <summary>
        /// The getter starts from -1 with no files found and returns the result of GetColor. The
        /// setter pushes the value to every file at any depth; the folder keeps no color of its
        /// own.
        /// </summary>
        public override int Color
        {
            get
            {
                int nColor = -1;
                bool bFilesFound = false;
                GetColor(ref nColor, ref bFilesFound);
                return nColor;
            }
            set
            {
                if (Children != null && Children.Count > 0)
                {
                    foreach (ToolboxItemBase childTIB in Children)
                    {
                        // visit any child directories
                        if (childTIB is ToolboxDirectory)
                        {
                            ToolboxDirectory childTD = childTIB as ToolboxDirectory;
                            childTD.Color = value;
                        }
                        // visit any child files
                        if (childTIB is ToolboxFile)
                        {
                            ToolboxFile childTF = childTIB as ToolboxFile;
                            childTF.Color = value;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the on-disk name, or the full path for a folder with no parent. A pending rename
        /// is not reflected until Save.
        /// </summary>
        public override string ToString()
        {
            return iFolder;
        }


        /// <summary>
        /// Registers the two configuration items a folder offers, both bound to this folder.
        /// </summary>
        public override void InitConfigurableItems()
        {
            ConfigurableItems.Add(new CfgItemDirectoryProperties(this));
            ConfigurableItems.Add(new CfgItemColor(this));
        }

        public bool IsSelected
        {
            get { return this.iSelected; }
            set { this.iSelected = value; }
        }

        /// <summary>
        /// Writes nothing for the folder itself. Only files at any depth write to tw, in tree
        /// order.
        /// </summary>
        public override void Dump(System.IO.TextWriter tw)
        {
            if (Children != null && Children.Count > 0)
            {
                foreach (ToolboxItemBase childTIB in Children)
                {
                    // visit any child directories
                    if (childTIB is ToolboxDirectory)
                    {
                        ToolboxDirectory childTD = childTIB as ToolboxDirectory;
                        childTD.Dump(tw);
                    }
                    // visit any child files
                    if (childTIB is ToolboxFile)
                    {
                        ToolboxFile childTF = childTIB as ToolboxFile;
                        childTF.Dump(tw);
                    }
                }
            }
        }
        /// <summary>
        /// Set by SavePath and cleared by a successful move in Save.
        /// </summary>
        public string OrigFullPath
        {
            get { return iOrigFullPath; }
            set { iOrigFullPath = value; }
        }
        /// <summary>
        /// FullPath and RelativePath read this on ancestors, so ancestors contribute their on-disk
        /// names rather than pending ones.
        /// </summary>
        private string FolderName
        {
            get 
            {
                return this.iFolder; 
            }
        }

        /// <summary>
        /// True for folders directly under a RootToolboxDirectory; RelativePath stops at such a
        /// folder.
        /// </summary>
        public bool IsRootFolder
        {
            get
            {
                return this.Parent != null && this.Parent is RootToolboxDirectory;
            }
        }

        public override string Title
        {
            // When iFolder is rooted, as for a folder with no parent, the name is its last
            // segment. Otherwise it is the pending name.
            get
            {
                if (Path.IsPathRooted(iFolder))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(iFolder);
                    return dirInfo.Name;
                }
                return this.iNewFolder;
            }
            set
            {
                // A new name is taken only if it differs from the current Title and from
                // iNewFolder, and no sibling folder already has it ignoring case. This folder is
                // among its parent's children, so a change of case only, such as "bolts" to
                // "Bolts", is refused too. An accepted name flags FolderRenamed for the next Save.
                if (this.Title != value && !this.checkValidName(value) && string.Compare(this.iNewFolder, value) != 0)
                {
                    this.iNewFolder = value;
                    this.OnPropertyChanged("Title");
                    Dirty = ToolboxDirtyFlags.FolderRenamed;
                }
            }
        }

        /// <summary>
        /// Check to see if the name is valid for the parent.
        /// </summary>
        /// <param name="name"></param>
        /// <returns> true if not valid, false if valid</returns>
        public bool checkValidName(string name)
        {
            bool rVal = false;
            // Only folder siblings count, compared after ToLower. File children are ignored, and a
            // folder without a parent never clashes.
            if (this.Parent != null && this.Parent.Children.Count > 0)
            {
                foreach (ToolboxItemBase tib in this.Parent.Children)
                {
                    if (tib is ToolboxDirectory && String.Compare(tib.Title.ToLower(), name.ToLower()) == 0)
                    {
                        rVal = true;
                        break;
                    }
                }
            }
            return rVal;
        }
        /// <summary>
        /// The getter is derived from the files below, so a folder has no enabled state of its own.
        /// The setter passes the value to every direct child, which repeats down the tree for
        /// subfolders, and announces TriStateEnabled rather than Enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return HasEnabledFiles;
            }
            set
            {
                if (this.Children != null)
                {
                    foreach (ToolboxItemBase tib in Children)
                    {
                        tib.Enabled = value;
                    }
                }
                this.OnPropertyChanged("TriStateEnabled");
            }
        }
    }
}
