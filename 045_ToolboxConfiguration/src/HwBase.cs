/*
 * Models a tree of hardware nodes for a configuration UI: each node holds a database handle, a
 * parent link, lazily created children and configurable items, and it raises property-change
 * notifications. Enable state moves in both directions. Setting TriStateEnabled pushes the value
 * down to every descendant and walks up the parent chain, enabling all ancestors or disabling them
 * while their other children are already disabled. Changing Enabled marks the node dirty, which
 * sets NeedsSave, and a true NeedsSave climbs to every ancestor; Save recurses into the children
 * and then clears the flag.
 */
using System.Collections.Generic;

using System.Collections.ObjectModel;

using sldtoolboxdata;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace ToolboxConfiguration
{
    public abstract class HwBase : INotifyPropertyChanged
    {
        #region Fields
        ObservableCollection<HwBase> iChildren = null;
        List<ConfigurableItemBase> iConfigurableItems = null;

        DbDatabase iDatabase;

        string iName = null;

        /// <summary>
        /// Public field, so writing it directly skips the dirty flag and the change notification
        /// that the Enabled setter gives.
        /// </summary>
        public bool iEnabled = true;

        bool iNeedsSave = false;

        bool iDirty = false;

        bool iSelected = false;

        HwBase iParent = null;
        bool iProtected = true;
        #endregion

        #region Constructor/Destructor

        public HwBase(DbDatabase db, HwBase parent)
        {
            iDatabase = db;
            iParent = parent;
        }

        #endregion

        /// <summary>
        /// Subclasses fill the item list here, normally through AddConfigurableItem; the
        /// ConfigurableItems getter calls it on first access.
        /// </summary>
        public abstract void InitConfigurableItems();

        public string Name
        {
            get { return iName; }
            set { iName = value; }
        }
        public bool Enabled
        {
            set
            {
                // Only a real change marks the node dirty and notifies, so repeated EnableChildren
                // passes over an unchanged subtree cost no saves.
                if (value != iEnabled)
                {
                    iEnabled = value;
                    // IsDirty also sets NeedsSave, which propagates true up to the root.
                    IsDirty = true;
                    OnPropertyChanged("Enabled");

                }
            }
            get { return iEnabled; }
        }
        public ObservableCollection<HwBase> Children
        {
            get
            {
                if (iChildren == null)
                {
                    iChildren = new ObservableCollection<HwBase>();
                }
                return iChildren;
            }
        }

        /// <summary>
        /// Depth-first search that returns true as soon as any descendant at any depth is enabled.
        /// </summary>
        internal bool HasEnabledChild
        {
            get
            {
                if (Children == null)
                {
                    return false;
                }

                foreach (HwBase comp in Children)
                {
                    if (comp.Enabled)
                    {
                        return true;
                    }
                    if (comp.HasEnabledChild)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Mirror of HasEnabledChild: true if any descendant at any depth is disabled.
        /// </summary>
        internal bool HasADisabledChild
        {
            get
            {
                if (Children == null)
                {
                    return false;
                }

                foreach (HwBase comp in Children)
                {
                    if (comp.Enabled == false)
                    {
                        return true;
                    }
                    if (comp.HasADisabledChild)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Post-order: descendants are set before the node itself.
        /// </summary>
        internal void EnableChildren(HwBase dob, bool enabled)
        {
            if (dob.Children == null)
            {
                return;
            }

            foreach (HwBase child in dob.Children)
            {
                EnableChildren(child, enabled);
            }
            dob.Enabled = enabled;
        }

        public bool IsSelected
        {
            get { return iSelected; }
            set
            {
                iSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// Derived from the whole subtree: a disabled node with an enabled grandchild reads null,
        /// an enabled node with every descendant enabled reads true, and a disabled node with no
        /// enabled descendant reads false.
        /// </summary>
        public bool? TriStateEnabled
        {
            get
            {
                bool? ret = Enabled;
                if (ret == false)
                {
                    if (HasEnabledChild)
                    {
                        ret = null;
                    }
                    else
                    {
                        return ret;
                    }
                }
                else
                {
                    if (HasADisabledChild)
                    {
                        ret = null;
                    }
                }
                return ret;
            }
            set
            {
                // Assigning null changes nothing.
                if (value.HasValue)
                {
                    if ((bool)value == true)
                    {
                        // Enabling a node enables every ancestor up to the root.
                        for (HwBase dob = Parent; dob != null; dob = dob.Parent)
                        {
                            dob.Enabled = true;
                        }
                    }
                    else
                    {
                        // Disabling climbs while each ancestor's other children already match the
                        // value. For example, if a parent's children are A and B, B is disabled
                        // and A is set false, the parent is disabled and its own parent is checked
                        // next. Any sibling that is still enabled stops the climb.
                        for (HwBase dob = Parent; dob != null; dob = dob.Parent)
                        {
                            bool disable = true;
                            foreach (HwBase dobsib in dob.Children)
                            {
                                // At higher levels this never matches, so the ancestor disabled
                                // one step below counts as a matching sibling.
                                if (dobsib != this)
                                {
                                    if (dobsib.Enabled != value)
                                    {
                                        disable = false;
                                        break;
                                    }
                                }
                            }
                            if (disable == false)
                            {
                                break;
                            }
                            else
                            {
                                dob.Enabled = (bool)value;
                            }
                        }
                    }

                    if (Parent != null)
                    {
                        // With several siblings selected, the same value is applied to each other
                        // selected sibling's whole subtree.
                        if (IsSelected)
                        {
                            foreach (HwBase dob in Parent.Children)
                            {
                                if (dob != this)
                                {
                                    if (dob.IsSelected)
                                    {
                                        EnableChildren(dob, (bool)value);
                                        RaiseTriStateChanged(dob);
                                    }
                                }
                            }
                        }
                    }

                    // Set after the ancestors so this node's own change and its dirty flag come
                    // last.
                    Enabled = (bool)value;

                    foreach (HwBase dob in Children)
                    {
                        EnableChildren(dob, Enabled);
                    }
                    // Ancestors' tri-state values depend on this subtree, so each ancestor is told
                    // to re-read them.
                    for (HwBase dob = Parent; dob != null; dob = dob.Parent)
                    {
                        dob.OnPropertyChanged("TriStateEnabled");
                    }
                    RaiseTriStateChanged(this);
                }
            }
        }

        /// <summary>
        /// Raises TriStateEnabled on the node and then recursively on every descendant.
        /// </summary>
        private void RaiseTriStateChanged(HwBase dob)
        {
            dob.OnPropertyChanged("TriStateEnabled");
            foreach (HwBase child in dob.Children)
            {
                RaiseTriStateChanged(child);
            }
        }

        public bool IsDirty
        {
            get { return iDirty; }
            set { 
                // NeedsSave follows IsDirty in both directions, but clearing it only resets this
                // node, not its ancestors.
                iDirty = value;
                NeedsSave = value;
            }
        }

        public bool Protected
        {
            get { return iProtected; }
            set { iProtected = value; }
        }

        public virtual bool NeedsSave
        {
            get
            {
                return iNeedsSave;
            }
            set {
                iNeedsSave = value;
                // Only true propagates upward; setting false stays local, so a parent keeps
                // NeedsSave until its own Save runs.
                if (value && Parent != null)
                {
                    Parent.NeedsSave = value;
                }
            }
         }
        
        /// <summary>
        /// Every child is saved even after one fails, and NeedsSave is cleared whatever the result;
        /// the return value is false if any child failed.
        /// </summary>
        public virtual bool Save()
        {
            bool success = true;
            if (iChildren != null)
            {
                foreach (HwBase dob in iChildren)
                {
                    if (dob.Save() == false)
                    {
                        success = false;
                    }
                }
            }

            NeedsSave = false;
            return success;
        }

        public tbConfigureApp App
        {
            // Null when the running application is not a tbConfigureApp.
            get { return System.Windows.Application.Current as tbConfigureApp; }
        }

        public DbDatabase Database
        {
            get { return iDatabase; }
        }

        public HwBase Parent
        {
            get { return iParent; }
            set { iParent = value; }
        }

        public List<ConfigurableItemBase> ConfigurableItems
        {
            get {
                // Lazy: items are built on first read; if InitConfigurableItems adds nothing, the
                // getter returns null.
                if (iConfigurableItems == null)
                {
                    InitConfigurableItems();
                }
                return iConfigurableItems; }
        }

        internal void AddConfigurableItem(ConfigurableItemBase item)
        {
            // Creates the list on the first add, so items may be added before the getter is ever
            // read.
            if (iConfigurableItems == null)
            {
                iConfigurableItems = new List<ConfigurableItemBase>();
            }
            iConfigurableItems.Add(item);
        }

        /// <summary>
        /// Base nodes report false; subclasses may override.
        /// </summary>
        public virtual bool IsStandard
        {
            get { return false; }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
