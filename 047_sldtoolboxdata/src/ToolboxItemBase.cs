/*
 * Holds the shared state and behaviour of a node in a toolbox tree: a parent link, a lazily
 * created child collection, merged dirty flags and per-node error text. Derived node types supply
 * title, enabled state, colour, custom properties, saving, cloning and child validation; the base
 * methods here call those overrides. AddChild, RemoveChild and PasteItem keep Parent and Children
 * in step and raise PropertyChanged for "Children". Setting Dirty walks up the Parent chain,
 * marking each ancestor ChildDirty and firing OnToolboxItemDataChanged at every level. Root,
 * Standard and HasChild all work by walking these parent or child links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Runtime.CompilerServices;

namespace sldtoolboxdata
{
    /// <summary>
    /// Parent and children are serialized fields, so serializing one node also reaches the nodes
    /// linked to it. Fields marked NonSerialized come back with default values: event handlers,
    /// error text, dirty flags, configurable items and custom property applications.
    /// </summary>
    [Serializable]
    public abstract class ToolboxItemBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at -1 and only changes through the PdmID setter.
        /// </summary>
        private int iPdmID = -1;
        [NonSerialized]
        private CustomPropertyApplications iCustPropApplications;
        [NonSerialized]
        protected ToolboxDirtyFlags iDirtyFlag;
        private ToolboxItemBase iParent;
        private ObservableCollection<ToolboxItemBase> iChildren;
        [NonSerialized]
        private List<ConfigurableItemBase> iConfigurableItems;
        [NonSerialized]
        private string iErrorMsg;

        protected bool isCut;



        public abstract string Title { get; set; }

        public abstract bool Enabled { get; set; }

        public abstract bool? TriStateEnabled { get; set; }

        public abstract ObservableCollection<CustomPropertyApplication> CustomProperties { get; }

        public abstract ErrorEnums Save(BackgroundWorker workerThread);

        public delegate void ToolboxItemChangedHandler();
        [NonSerialized]
        private ToolboxItemChangedHandler iToolboxItemChanged;

        [NonSerialized]
        private PropertyChangedEventHandler iPropertyChanged;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ToolboxItemBase()
        {
        }

        /// <summary>
        /// Sets the parent link before adding the item, so handlers reacting to the collection
        /// change already see the new Parent. The node is then treated as a ToolboxDirectory so its
        /// enabled state is refreshed.
        /// </summary>
        public void AddChild(ToolboxItemBase itemToAdd)
        {

            itemToAdd.Parent = this;
            Children.Add(itemToAdd);
            ToolboxDirectory td = this as ToolboxDirectory;

            td.RefreshEnabled();
            OnPropertyChanged("Children");

        }





        /// <summary>
        /// Only takes the item out of Children. Its Parent field still points here, and PasteItem
        /// relies on that.
        /// </summary>
        public void RemoveChild(ToolboxItemBase itemToRemove)
        {
            Children.Remove(itemToRemove);
            OnPropertyChanged("Children");
        }

        /// <summary>
        /// Searches depth first and compares references. It only descends into ToolboxDirectory
        /// children and returns false when there are no children.
        /// </summary>
        public bool HasChild(ToolboxItemBase childToFind)
        {
            if(Children != null)
            {
                foreach(ToolboxItemBase item in Children)
                {
                    if (item == childToFind)
                        return true;
                    else if (item is ToolboxDirectory)
                    {
                        ToolboxDirectory td = (ToolboxDirectory)item;
                        if (td.HasChild(childToFind))
                            return true;
                    }
                }
            }
            return false;
        }



        #region Properties

        /// <summary>
        /// Created on first read, so this getter never returns null.
        /// </summary>
        public ObservableCollection<ToolboxItemBase> Children
        {
            get
            {
                if (iChildren == null)
                {
                    iChildren = new ObservableCollection<ToolboxItemBase>();
                }
                return iChildren;
            }
        }

        public ToolboxItemBase Parent
        {
            get
            {
                return iParent;
            }
            set
            {
                iParent = value;
            }
        }



        /// <summary>
        /// A new flag replaces the value only when the node is clean. Otherwise it is OR-ed into
        /// the existing flags.
        /// </summary>
        public ToolboxDirtyFlags Dirty
        {
            get
            {
                return iDirtyFlag;
            }
            set
            {
                // Clearing returns early. No ancestor is touched and no change event fires, so
                // each node has to be cleared on its own.
                if (value == ToolboxDirtyFlags.NoChanges)
                {
                    iDirtyFlag = value;
                    return;
                }
                else
                {
                    if (iDirtyFlag == ToolboxDirtyFlags.NoChanges)
                        iDirtyFlag = value;
                    else if (value == ToolboxDirtyFlags.FileCopied || value == ToolboxDirtyFlags.FileMoved)
                    {
                        // A copy or move made on a node that is already dirty removes any pending
                        // RequiresDirectoryRefresh before the new flag is added.
                        iDirtyFlag &= ~ToolboxDirtyFlags.RequiresDirectoryRefresh;
                        iDirtyFlag |= value;
                    }
                    else
                        iDirtyFlag |= value;
                }
                // Runs recursively. Each ancestor gets ChildDirty through this same setter, so the
                // whole chain up to the root is marked and each level fires its own change event.
                if(Parent != null)
                {
                    Parent.Dirty = ToolboxDirtyFlags.ChildDirty;
                }
                if(iToolboxItemChanged != null)
                {
                    iToolboxItemChanged();
                }
            }

        }


        /// <summary>
        /// The Color of the ToolboxItem
        /// </summary>
        public abstract int Color
        {
            get;
            set;
        }
        /// <summary>
        /// Configurable Items if any.
        /// </summary>
        public List<ConfigurableItemBase> ConfigurableItems
        {
            // Builds the list only when HasConfigurableItems is true. If it is false, the getter
            // returns null and checks again on the next read.
            get
            {
                if (iConfigurableItems == null)
                {
                    if (HasConfigurableItems())
                    {
                        iConfigurableItems = new List<ConfigurableItemBase>();
                        InitConfigurableItems();
                    }
                }
                return iConfigurableItems;
            }
        }

        /// <summary>
        /// Returns the Root node.
        /// </summary>
        public ToolboxItemBase Root
        {
            // Follows Parent links until one is null. A node with no parent is its own root.
            get
            {
                ToolboxItemBase keepSearching = this;
                while (keepSearching.Parent != null)
                {
                    keepSearching = keepSearching.Parent;
                }
                return keepSearching;
            }
        }

        /// <summary>
        /// Returns the Root node of this node's Standard.
        /// </summary>
        public ToolboxItemBase Standard
        {
            // Returns the ancestor just below the root on this node's path. For Root > A > B > C,
            // C gives A, A gives A, and the root gives itself.
            get
            {
                ToolboxItemBase Root = this.Root;
                ToolboxItemBase keepSearching = this;
                while (keepSearching.Parent != null && keepSearching.Parent != Root)
                {
                    keepSearching = keepSearching.Parent;
                }
                return keepSearching;
            }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Pastes an item under this node. With bCut, the same instance is moved out of its current
        /// parent, or put back there if ValidateNewChild rejects it. Otherwise a clone made for this
        /// node with sFileSuffix is added. The item or the clone is returned either way, whether or
        /// not ValidateNewChild accepted it.
        /// </summary>
        public ToolboxItemBase PasteItem(ToolboxItemBase itemToPaste, String sFileSuffix, bool bCut)
        {
            if (bCut)
            {
                // Lets the item record its current location before it leaves its old folder.
                itemToPaste.SavePath();
                // The old position is kept so that a rejected item can go back to the same slot.
                int nIndex = itemToPaste.Parent.Children.IndexOf(itemToPaste);
                itemToPaste.Parent.RemoveChild(itemToPaste);
                // RemoveChild left Parent unchanged, so this is still the old folder.
                ToolboxDirectory oldParent = itemToPaste.Parent as ToolboxDirectory;
                oldParent.RefreshEnabled();
                if (ValidateNewChild(itemToPaste))
                {
                    // AddChild re-points Parent to this node. Files and folders then receive
                    // different move flags, and those flags also mark every new ancestor
                    // ChildDirty.
                    AddChild(itemToPaste);
                    if (itemToPaste is ToolboxFile)
                    {
                        itemToPaste.Dirty = ToolboxDirtyFlags.FileMoved;
                    }
                    else if (itemToPaste is ToolboxDirectory)
                    {
                        itemToPaste.Dirty = ToolboxDirtyFlags.FolderMoved;
                    }
                }
                else
                {
                    // Not accepted here, so the item goes back to its place in the old folder.
                    oldParent.Children.Insert(nIndex, itemToPaste);
                    oldParent.RefreshEnabled();
                }
                return itemToPaste;
            }
            else
            {
                // A copy never changes the source. Only the clone, built for this node with the
                // suffix, is validated and added.
                ToolboxItemBase tmp = itemToPaste.Clone(this as ToolboxDirectory, sFileSuffix);
                if (ValidateNewChild(tmp))
                {
                    AddChild(tmp);

                    // The second assignment goes through the same merge rules in Dirty, so
                    // IsToolboxPart is combined with the existing flags.
                    tmp.Dirty = ToolboxDirtyFlags.FileCopied;
                    tmp.Dirty = ToolboxDirtyFlags.IsToolboxPart;
                }
                return tmp;
            }
        }



        /// <summary>
        /// Dump the item to a disk file.
        /// </summary>
        public virtual void Dump(TextWriter tw)
        {
        }

        public virtual void SavePath()
        {
        }


        /// <summary>
        /// A bool determining if this item, containing child items, are locked or not.
        /// </summary>
        public virtual bool IsLocked(ref String lockedFiles, bool bDirtyOnly)
        {
            // Base nodes report no locks and leave lockedFiles untouched.
            return false;
        }

        /// <summary>
        /// Cloning declaration so all derived classes can implement it.
        /// </summary>
        public virtual ToolboxItemBase Clone(ToolboxDirectory destinationFolder, string sFileSuffix)
        {
            return null;
        }

        public int PdmID
        {
            get
            {
                return iPdmID;
            }
            set
            {
                iPdmID = value;
            }
        }

        public bool IsCut
        {
            get
            {
                return isCut;
            }
            set
            {
                isCut = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return iErrorMsg;
            }
            set
            {
                iErrorMsg = value;
            }
        }

        /// <summary>
        /// Joins the messages of this node and all its descendants in pre-order, with no separator
        /// between them. It returns an empty string when none are set.
        /// </summary>
        public string ErrorMessages
        {
            get
            {
                string sErrorMessage = string.Empty;
                iGetErrorMessages(this, ref sErrorMessage);
                
                return sErrorMessage;
            }
        }

        /// <summary>
        /// Recurses through tib.Children. Each node's own message is appended before any of its
        /// children's messages.
        /// </summary>
        private void iGetErrorMessages(ToolboxItemBase tib, ref string sErrorMessage)
        {
            if(!string.IsNullOrEmpty(tib.ErrorMessage))
            {
                sErrorMessage += tib.ErrorMessage;
            }
            if(Children != null)
            {
                foreach(ToolboxItemBase itms in tib.Children)
                {
                    iGetErrorMessages(itms, ref sErrorMessage);
                }
            }
        }

        public CustomPropertyApplications CustomPropertyApplications
        {
            get
            {
                return iCustPropApplications;
            }
            set
            {
                iCustPropApplications = value;
            }
        }


        /// <summary>
        /// Configurable Item generation.
        /// </summary>
        public virtual void InitConfigurableItems()
        {
        }

        /// <summary>
        /// Check to see if this node can have a tbItem as a child.
        /// </summary>
        public virtual bool ValidateNewChild(ToolboxItemBase tbItem)
        {
            // The base answer is false, so PasteItem on a node that does not override this never
            // adds anything. A cut item then goes back to its old folder.
            return false;
        }

        public virtual bool HasConfigurableItems()
        {
            return false;
        }

        /// <summary>
        /// The base type has no custom properties to apply, so it reports failure. Only overrides
        /// can succeed.
        /// </summary>
        public virtual ErrorEnums ApplyCustomProperty(CustomPropertyDefinition cpDef)
        {
            return ErrorEnums.eFailedToApplyCustomProperty;
        }

        public virtual ErrorEnums RemoveCustomProperty(CustomPropertyDefinition cpDef, bool bDelete)
        {
            return ErrorEnums.eFailedToApplyCustomProperty;
        }


        public virtual ErrorEnums UpdateCustomProperty(CustomPropertyDefinition cpDef, bool isInEdit)
        {
            return ErrorEnums.eFailedToApplyCustomProperty;
        }

        public virtual void RefreshCustomProperties()
        {

        }

        public virtual void RefreshCustomPropertiesDataSet()
        {

        }

        public virtual void ApplyGlobalDataTable(string sTableName, ToolboxFile source)
        {

        }

        #endregion Methods

        /// <summary>
        /// Both accessors lock on the instance while they change the delegate. The delegate itself
        /// is invoked from the Dirty setter.
        /// </summary>
        public event ToolboxItemChangedHandler OnToolboxItemDataChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { iToolboxItemChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { iToolboxItemChanged -= value; }
        }





        /// <summary>
        /// Subscribers are stored in a non-serialized field, so a deserialized node starts with no
        /// PropertyChanged listeners.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { iPropertyChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { iPropertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string info)
        {
            // Notifies subscribers of a property change for the INotifyPropertyChanged implementation
            if (iPropertyChanged != null)
            {
                iPropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
