using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using sldtoolboxdata;

namespace ContentBase
{
    /// <summary>
    /// A node of the browser tree: top node, standards list, standard, category, subcategory,
    /// fastener. Each node knows its database, the custom property manager and the string
    /// delegates; IsDirty marks the node's own record, NeedsSave a change somewhere below it.
    /// </summary>
    public abstract class DisplayObjectBase : INotifyPropertyChanged
    {
        protected string _name;
        protected bool _enabled = true;
        protected bool _needs_save;
        private bool _dirty;
        private DisplayObjectBase _parent;
        private ObservableCollection<DisplayObjectBase> _children;
        private List<ConfigurableItemBase> _configurable_items;
        private DbDatabase _database;
        private CustomPropertyManager _custom_property_manager;
        private TranslateStringDelegate _translate_string;
        private ResourceStringDelegate _resource_string = delegate(ResourceStrings e) { return e.ToString(); };

        public abstract void InitConfigurableItems();

        public virtual bool Save()
        {
            return true;
        }

        /// <summary>
        /// Writes the node's problems to sw; true when it has none.
        /// </summary>
        public virtual bool Test(System.IO.StreamWriter sw)
        {
            bool bResult = true;
            foreach (DisplayObjectBase child in Children)
            {
                if (!child.Test(sw))
                    bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Saves the children when something below changed.
        /// </summary>
        protected bool SaveChildren()
        {
            bool bResult = true;
            if (_needs_save)
            {
                foreach (DisplayObjectBase child in Children)
                {
                    if (!child.Save())
                        bResult = false;
                }
                _needs_save = false;
            }
            return bResult;
        }

        /// <summary>
        /// Writes a changed Enabled flag to the node's row of table (the row whose keyColumn is
        /// key). The node counts as saved even when the write fails; false tells of the failure.
        /// </summary>
        protected bool SaveEnabled(string table, string keyColumn, string key)
        {
            if (!IsDirty)
                return true;
            string sErr = "";
            bool bResult = Database.ExecuteSQL("update [" + table + "] set [enabled]=? where [" + keyColumn + "]=?", ref sErr, Enabled, key ?? "");
            IsDirty = false;
            return bResult;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    IsDirty = true;
                    OnPropertyChanged("Enabled");
                }
            }
        }

        public bool IsDirty
        {
            get { return _dirty; }
            set
            {
                _dirty = value;
                if (value)
                {
                    for (DisplayObjectBase dob = Parent; dob != null; dob = dob.Parent)
                        dob.NeedsSave = true;
                }
            }
        }

        public bool NeedsSave
        {
            get { return _needs_save; }
            set { _needs_save = value; }
        }

        public DisplayObjectBase Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public ObservableCollection<DisplayObjectBase> Children
        {
            get
            {
                if (_children == null)
                    _children = new ObservableCollection<DisplayObjectBase>();
                return _children;
            }
        }

        /// <summary>
        /// The enabled children, or null when none is enabled.
        /// </summary>
        public List<DisplayObjectBase> EnabledChildren
        {
            get
            {
                List<DisplayObjectBase> enabled = null;
                foreach (DisplayObjectBase child in Children)
                {
                    if (child.Enabled)
                    {
                        if (enabled == null)
                            enabled = new List<DisplayObjectBase>();
                        enabled.Add(child);
                    }
                }
                return enabled;
            }
        }

        public DbDatabase Database
        {
            get { return _database; }
            set { _database = value; }
        }

        public CustomPropertyManager CustomPropertyManager
        {
            get { return _custom_property_manager; }
            set { _custom_property_manager = value; }
        }

        public TranslateStringDelegate TranslateString
        {
            get { return _translate_string; }
            set { _translate_string = value; }
        }

        /// <summary>
        /// Without a resource table the key's name stands for the text.
        /// </summary>
        public ResourceStringDelegate ResourceString
        {
            get { return _resource_string; }
            set { _resource_string = value; }
        }

        public List<ConfigurableItemBase> ConfigurableItems
        {
            get
            {
                if (_configurable_items == null)
                    InitConfigurableItems();
                return _configurable_items;
            }
        }

        internal void AddConfigurableItem(ConfigurableItemBase item)
        {
            if (_configurable_items == null)
                _configurable_items = new List<ConfigurableItemBase>();
            _configurable_items.Add(item);
        }

        /// <summary>
        /// The custom properties offered for this node; null without a manager or definitions.
        /// </summary>
        public List<ToolboxCustomPropertyListItem> CustomProperties
        {
            get
            {
                if (_custom_property_manager == null)
                    return null;
                return _custom_property_manager.AllCustomPropertiesForTreeItem(this);
            }
        }

        public virtual bool SupportsCustomProperties
        {
            get { return Parent != null && Parent.SupportsCustomProperties; }
        }

        public virtual bool HasSmartFasteners
        {
            get { return false; }
        }

        public virtual bool IsStandards
        {
            get { return false; }
        }

        public virtual bool IsStandard
        {
            get { return false; }
        }

        public virtual bool IsCategory
        {
            get { return false; }
        }

        public virtual bool IsSubcategory
        {
            get { return false; }
        }

        public virtual bool IsFastener
        {
            get { return false; }
        }

        /// <summary>
        /// This node or the nearest node above it of the kind asked for.
        /// </summary>
        public Standard Standard
        {
            get { return iFind<Standard>(); }
        }

        public Category Category
        {
            get { return iFind<Category>(); }
        }

        public Subcategory Subcategory
        {
            get { return iFind<Subcategory>(); }
        }

        public Fastener Fastener
        {
            get { return iFind<Fastener>(); }
        }

        private T iFind<T>() where T : DisplayObjectBase
        {
            for (DisplayObjectBase dob = this; dob != null; dob = dob.Parent)
            {
                if (dob is T)
                    return (T)dob;
            }
            return null;
        }

        /// <summary>
        /// Gives a new child this node's database, manager and delegates.
        /// </summary>
        protected void AddChild(DisplayObjectBase child)
        {
            child.Parent = this;
            child.Database = _database;
            child.CustomPropertyManager = _custom_property_manager;
            child.TranslateString = _translate_string;
            child.ResourceString = _resource_string;
            Children.Add(child);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
