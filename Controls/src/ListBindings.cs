using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CmdInterface;
using IxreLor;

namespace Controls
{
    /// <summary>
    /// A combo box: the shown item names and the chosen index. ItemValues holds, per item, the
    /// value it stands for in the packet (an int, a type or a string), when the attributes give one.
    /// </summary>
    public class ComboBoxBinding_c : BindingBase_c
    {
        int m_index = -1;
        ObservableCollection<string> m_items = new ObservableCollection<string>();
        List<object> m_itemValues = new List<object>();

        public ObservableCollection<string> Items
        {
            get { return m_items; }
        }

        public List<object> ItemValues
        {
            get { return m_itemValues; }
        }

        public int ComboBoxIndex
        {
            get { return m_index; }
            set { SetField(ref m_index, value, "ComboBoxIndex"); }
        }

        /// <summary>
        /// The packet value of the chosen item: its entry in ItemValues, else its index.
        /// </summary>
        public object SelectedValue
        {
            get { return m_index >= 0 && m_index < m_itemValues.Count ? m_itemValues[m_index] : (object)m_index; }
        }

        public override string ValuePropertyName { get { return "ComboBoxIndex"; } }

        /// <summary>
        /// Reading from the packet selects the item whose value equals the packet value (or, with
        /// no item values, the item of that index).
        /// </summary>
        public override object BoundValue
        {
            get { return SelectedValue; }
            set
            {
                int index = -1;
                for (int i = 0; i < m_itemValues.Count; i++)
                {
                    if (Equals(m_itemValues[i], PacketPath_c.Convert(value, m_itemValues[i] != null ? m_itemValues[i].GetType() : typeof(object))))
                        index = i;
                }
                if (m_itemValues.Count == 0 && value != null)
                    index = (int)PacketPath_c.Convert(value, typeof(int));
                ComboBoxIndex = index;
            }
        }

        protected override object FromText(string text)
        {
            return m_itemValues.Count > 0 ? (object)text : int.Parse(text);
        }

        public override void TransferParameterToRegistry(RegistryEnvironmentKey_c key)
        {
            key.SetValue(Convert.ToString(SelectedValue));
        }

        /// <summary>Replaces the items (and their packet values).</summary>
        public void SetItems(IList<string> names, IList<object> values)
        {
            bool transferring = Transferring;
            Transferring = true;
            m_items.Clear();
            m_itemValues.Clear();
            for (int i = 0; i < names.Count; i++)
            {
                m_items.Add(names[i]);
                m_itemValues.Add(values != null && i < values.Count ? values[i] : names[i]);
            }
            Transferring = transferring;
        }

        public int getItemCount()
        {
            return m_items.Count;
        }
    }

    /// <summary>
    /// A combo box of names each standing for a value (a file name with its extension, say).
    /// </summary>
    public class ComboBoxValueBinding_c : ComboBoxBinding_c
    {
        bool m_dynamicTranslation;

        /// <summary>
        /// Inserts the item at index (appends past the end).
        /// </summary>
        public void AddItemEntry(int index, string name, string value)
        {
            index = Math.Max(0, Math.Min(index, Items.Count));
            Items.Insert(index, Translated(name));
            ItemValues.Insert(index, value);
            if (ComboBoxIndex >= index)
                ComboBoxIndex = ComboBoxIndex + 1;
        }

        public void AddItem(string name)
        {
            AddItemEntry(Items.Count, name, name);
        }

        public void ClearItems()
        {
            Items.Clear();
            ItemValues.Clear();
            ComboBoxIndex = -1;
        }

        /// <summary>
        /// Forgets the values, so every item then stands for its own name.
        /// </summary>
        public void clearValueDictionary()
        {
            for (int i = 0; i < ItemValues.Count; i++)
                ItemValues[i] = Items[i];
        }

        public string getCurrentValue()
        {
            return ComboBoxIndex >= 0 && ComboBoxIndex < ItemValues.Count ? Convert.ToString(ItemValues[ComboBoxIndex]) : "";
        }

        public bool ContainsItem(string name)
        {
            return Items.Contains(name);
        }

        public void RemoveItemString(string name)
        {
            int index = Items.IndexOf(name);
            if (index < 0)
                return;
            Items.RemoveAt(index);
            ItemValues.RemoveAt(index);
            if (ComboBoxIndex == index)
                ComboBoxIndex = -1;
            else if (ComboBoxIndex > index)
                ComboBoxIndex = ComboBoxIndex - 1;
        }

        public string GetItemString(int index)
        {
            return index >= 0 && index < Items.Count ? Items[index] : "";
        }

        /// <summary>
        /// Chooses the item of that name; an unknown name chooses nothing.
        /// </summary>
        public void OnItemSelected(string name)
        {
            int index = Items.IndexOf(name);
            ComboBoxIndex = index >= 0 ? index : Items.IndexOf(Translated(name));
        }

        /// <summary>Looks up a string resource; set by the UI.</summary>
        public Func<string, string> Translate { get; set; }

        /// <summary>
        /// With dynamic translation an item name that is a resource key shows its text.
        /// </summary>
        string Translated(string name)
        {
            string text = m_dynamicTranslation && Translate != null ? Translate(name) : null;
            return text != null && !text.StartsWith("#!") ? text : name;
        }

        /// <summary>
        /// Whether item names added from now on are resource keys to be shown translated.
        /// </summary>
        public void SetDynamicTranslation(bool translate)
        {
            m_dynamicTranslation = translate;
        }

        public bool DynamicTranslation
        {
            get { return m_dynamicTranslation; }
        }

        public void ForceFocus()
        {
            System.Windows.FrameworkElement element = Element;
            if (element != null)
                element.Focus();
        }
    }

    /// <summary>
    /// A selection list: the handles of the selected model objects bound to a wrapper (list)
    /// property of the packet. SelectionListOrder tells the lists of a page apart.
    /// </summary>
    public abstract class SelectionBinding_c : BindingBase_c
    {
        SelectionHandleList_c m_handles = new SelectionHandleList_c();
        SelectionHandle_c m_current;

        public SelectionHandleList_c SelHandles
        {
            get { return m_handles; }
        }

        public int SelectionListOrder { get; set; }

        public SelectionInferenceAttribute SelectionInferenceEngine { get; set; }

        /// <summary>
        /// The selection requirements of the bound wrapper property; set by the UI.
        /// </summary>
        public SelectionList_c SelectionList { get; set; }

        public abstract bool IsMultiple { get; }

        public SelectionHandle_c CurrentSelectedItem
        {
            get { return m_current; }
        }

        public void SetCurrentSelectedItem(SelectionHandle_c handle)
        {
            m_current = handle;
            NotifyPropertyChanged("CurrentSelectedItem");
        }

        public override string ValuePropertyName { get { return "SelHandles"; } }

        public override object BoundValue
        {
            get { return m_handles; }
            set { }
        }

        public override void TransferParameterToRegistry(RegistryEnvironmentKey_c key)
        {
        }

        public override void TransferParameterFromRegistry(RegistryEnvironmentKey_c key)
        {
        }
    }

    public class SingleSelectionBinding_c : SelectionBinding_c
    {
        public override bool IsMultiple { get { return false; } }
    }

    public class MultipleSelectionBinding_c : SelectionBinding_c
    {
        public override bool IsMultiple { get { return true; } }
    }

    /// <summary>
    /// The handles (callouts) shown on each item of a wrapper list: one manipulator entry per
    /// item, made by the UI for the ManipulatorValue attribute.
    /// </summary>
    public class MultipleManipulatorBinding_c : BindingBase_c
    {
        List<ManipulatorEntry_c> m_entries = new List<ManipulatorEntry_c>();

        public List<ManipulatorEntry_c> Entries
        {
            get { return m_entries; }
        }

        /// <summary>
        /// The coupler that shows the entries of each item; set by the UI.
        /// </summary>
        public Dictionary<ManipulatorEntry_c, IManipulatorCoupler> Couplers { get; } = new Dictionary<ManipulatorEntry_c, IManipulatorCoupler>();

        /// <summary>
        /// Shows the text on the callouts of the items whose radius was not set by the user (the
        /// bends the model already had).
        /// </summary>
        public void SetDefaultRadiusOnAllPreMadeBends(string text)
        {
            foreach (ManipulatorEntry_c entry in m_entries)
            {
                PathTarget_c radiusSet = entry.Wrapper != null ? PacketPath_c.Walk(entry.Wrapper, "RadiusSet") : null;
                if (!(entry is DoubleManipulatorEntry_c) || radiusSet == null || radiusSet.Property == null || (bool)radiusSet.Value)
                    continue;
                entry.Value = text;
                IManipulatorCoupler coupler;
                if (Couplers.TryGetValue(entry, out coupler))
                    coupler.ForceManipulatorStringChange(entry.ID, text);
            }
        }

        public override string ValuePropertyName { get { return "Entries"; } }

        public override object BoundValue
        {
            get { return m_entries; }
            set { }
        }

        public override void TransferParameterToRegistry(RegistryEnvironmentKey_c key)
        {
        }

        public override void TransferParameterFromRegistry(RegistryEnvironmentKey_c key)
        {
        }
    }
}
