/*
 * Builds a view-model tree over the toolbox library for picking a smart fastener. Directory nodes
 * wrap directories whose HasSmartFastenersFiles is true, and file nodes wrap smart fastener files
 * that are not user parts. Setting a file node's IsSelected to true passes the file up through
 * ProcessSelection until it reaches a directory with a subscribed handler. SetSelectedItem
 * searches the tree by part number ID to preselect a file and expand every directory above it.
 */
using System.Collections.Generic;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Holds the wrapped toolbox item and the directory node that contains it. The root node's
    /// parent is null.
    /// </summary>
    public class ToolboxItemSelectionBase
    {
        private ToolboxDirectorySelection iParent;
        private sldtoolboxdata.ToolboxItemBase iToolboxItem;

        public ToolboxItemSelectionBase(sldtoolboxdata.ToolboxItemBase tib, ToolboxDirectorySelection parent)
        {
            iToolboxItem = tib;
            iParent = parent;
        }

        public string Title
        {
            get { return iToolboxItem.Title; }
        }

        public sldtoolboxdata.ToolboxItemBase ToolboxItem
        {
            get { return iToolboxItem; }
        }

        public ToolboxDirectorySelection Parent
        {
            get { return iParent; }
        }
    }

    public class ToolboxFileSelection : ToolboxItemSelectionBase
    {
        private bool iSelected;
        public ToolboxFileSelection(sldtoolboxdata.ToolboxFile tf, ToolboxDirectorySelection parent)
            : base(tf, parent)
        {
            
        }

        public bool IsSelected
        {
            get { return iSelected; }
            set
            {
                // Only a change from unselected to selected reports the file. Clearing the flag,
                // or setting the value it already has, reports nothing.
                if (iSelected != value)
                {
                    iSelected = value;
                    if (iSelected)
                    {
                        Parent.ProcessSelection(ToolboxItem as sldtoolboxdata.ToolboxFile);
                    }
                }
            }
        }

        public string PartNumberID
        {
            get
            {
                sldtoolboxdata.ToolboxFile tfSelection = ToolboxItem as sldtoolboxdata.ToolboxFile;
                // The cast always succeeds, because the only constructor takes a ToolboxFile.
                return tfSelection.PartNumberID;       
            }
        }
    }

    public class ToolboxDirectorySelection : ToolboxItemSelectionBase
    {

        #region Events
        public delegate void SmartFastenerChangedHandler(sldtoolboxdata.ToolboxFile SmartFastenerSelected);
        /// <summary>
        /// Private backing field for the event; subscribers are added through
        /// OnSmartFastenerChanged.
        /// </summary>
        private event SmartFastenerChangedHandler iSmartFastenerChanged;
        #endregion

        List<ToolboxItemSelectionBase> iChildren;
        private bool iExpanded;

        public ToolboxDirectorySelection(sldtoolboxdata.ToolboxDirectory td, ToolboxDirectorySelection parent)
            : base(td, parent)
        {
            // iChildren stays null when the directory has no children list, so the Children
            // property can return null.
            if (td.Children != null)
            {
                if (iChildren == null)
                {
                    iChildren = new List<ToolboxItemSelectionBase>();
                }

                foreach (sldtoolboxdata.ToolboxItemBase tib in td.Children)
                {
                    if (tib is sldtoolboxdata.ToolboxDirectory)
                    {
                        sldtoolboxdata.ToolboxDirectory tdir = tib as sldtoolboxdata.ToolboxDirectory;
                        // Directories are kept only when HasSmartFastenersFiles is true; the
                        // others are left out along with everything under them.
                        if (tdir.HasSmartFastenersFiles)
                        {
                            iChildren.Add(new ToolboxDirectorySelection(tdir, this));
                        }
                    }
                    else if (tib is sldtoolboxdata.ToolboxFile)
                    {
                        sldtoolboxdata.ToolboxFile tfile = tib as sldtoolboxdata.ToolboxFile;
                        if (!tfile.IsUserPart && tfile.IsSmartFastener)
                        {
                            iChildren.Add(new ToolboxFileSelection(tfile, this));
                        }
                    }
                }
            }
            // Only the root node starts expanded.
            if (parent == null)
            {
                IsExpanded = true;
            }
        }

        /// <summary>
        /// Expand the tree so the node is visible and select the specfifed node using the ParNumberID       
        /// </summary>
        /// <param name="sPartNumberID"></param>
        public void SetSelectedItem(string sPartNumberID)
        {
            // Searches depth first. The break ends only the scan of the directory that holds the
            // match; enclosing directories go on with their remaining children.
            if (Children != null)
            {
                foreach (ToolboxItemSelectionBase item in Children)
                {
                    if (item is ToolboxDirectorySelection)
                    {
                         ToolboxDirectorySelection tds = item as ToolboxDirectorySelection;
                         tds.SetSelectedItem(sPartNumberID);
                    }

                    else if (item is ToolboxFileSelection)
                    {
                        ToolboxFileSelection tfs = item as ToolboxFileSelection;
                        if (tfs.PartNumberID == sPartNumberID)
                        {
                            // Setting IsSelected passes the file through ProcessSelection, so the
                            // subscriber is also notified of this preselected file.
                            tfs.IsSelected = true;
                            ToolboxDirectorySelection tds = tfs.Parent;
                            // Walks from the file's directory up to the root, expanding each
                            // directory so the selected node is visible.
                            while (tds != null)
                            {
                                tds.IsExpanded = true;
                                tds = tds.Parent;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public List<ToolboxItemSelectionBase> Children
        {
            get { return iChildren; }
        }

        public void ProcessSelection(sldtoolboxdata.ToolboxFile selectedItem)
        {
            // A node with its own subscriber handles the selection; otherwise the selection goes
            // to the parent. At a root with no subscriber, the selection is dropped.
            if (iSmartFastenerChanged != null)
            {
                iSmartFastenerChanged(selectedItem);
            }
            else
            {
                if (Parent != null)
                {
                    Parent.ProcessSelection(selectedItem);
                }
            }
        }

        public bool IsExpanded
        {
            get { return iExpanded; }
            set { iExpanded = value; }
        }

        #region Events
        public event SmartFastenerChangedHandler OnSmartFastenerChanged
        {
            add { iSmartFastenerChanged += value; }
            remove { iSmartFastenerChanged -= value; }
        }
        #endregion

    }
}
