using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using CmdInterface;
using Controls;
using IxreLor;

namespace UiBase
{
    /// <summary>
    /// One property of a UI class (one control of its page): the binding object the property
    /// returns and the attributes on it. The node moves the value between the binding and the
    /// packet along the attribute paths, works out whether the control is active, enabled and
    /// shown for the current packet, and carries the page-side state of selection lists.
    /// </summary>
    public class BindingNode_c
    {
        UserInterface_c m_ui;
        PropertyInfo m_property;
        BindingBase_c m_binding;
        List<UiAttribute> m_attributes = new List<UiAttribute>();
        InactiveState_e m_inactiveState = InactiveState_e.Hide;
        List<KeyValuePair<PacketPathAttribute, PathTarget_c>> m_targets = new List<KeyValuePair<PacketPathAttribute, PathTarget_c>>();
        bool m_active = true;
        bool m_hasFocus;
        List<string> m_itemNames = new List<string>();
        List<object> m_itemValues = new List<object>();

        public BindingNode_c(UserInterface_c ui, PropertyInfo property, BindingBase_c binding)
        {
            m_ui = ui;
            m_property = property;
            m_binding = binding;
            foreach (object attribute in property.GetCustomAttributes(typeof(UiAttribute), true))
                m_attributes.Add((UiAttribute)attribute);

            Autosize = true;
            LBMinHeight = 48.75;
            LBMaxItems_HeightLimit = 8;

            List<string> itemNames = m_itemNames;
            List<object> itemValues = m_itemValues;
            foreach (UiAttribute attribute in m_attributes)
            {
                if (attribute is InactiveStateAttribute)
                    m_inactiveState = ((InactiveStateAttribute)attribute).State;
                else if (attribute is RegistryParameterAttribute)
                    ((RegistryParameterAttribute)attribute).UseSettings = () => m_ui.UseAutoSavedSettings;
                else if (attribute is ModelWrapperAttribute && binding is SelectionBinding_c)
                    ((SelectionBinding_c)binding).SelectionListOrder = ((ModelWrapperAttribute)attribute).SelectionIndex;
                else if (attribute is ModelParameterValueAttribute && binding is RadioValueBinding_c)
                    ((RadioValueBinding_c)binding).Value = ((ModelParameterValueAttribute)attribute).Value;
                else if (attribute is PacketGroupAttribute)
                {
                    PacketGroupAttribute group = (PacketGroupAttribute)attribute;
                    group.GroupNode = ui.RootGroupNode;
                    if (binding is RadioValueBinding_c)
                        ((RadioValueBinding_c)binding).Value = RegistryParameterAttribute.SectionOf(group.PacketType);
                    if (binding is ComboBoxBinding_c)
                    {
                        foreach (Type type in group.PacketTypes())
                        {
                            itemNames.Add(RegistryParameterAttribute.SectionOf(type));
                            itemValues.Add(type);
                        }
                    }
                }
                else if (attribute is ComboBoxItemValueAttribute)
                {
                    ComboBoxItemValueAttribute item = (ComboBoxItemValueAttribute)attribute;
                    int index = Math.Min(item.Index, itemNames.Count);
                    itemNames.Insert(index, item.ResourceKey);
                    itemValues.Insert(index, item.Value);
                }
            }
            if (binding is ComboBoxBinding_c && itemNames.Count > 0)
                ((ComboBoxBinding_c)binding).SetItems(itemNames, itemValues);
            if (binding is StringLookupBinding_c)
                ((StringLookupBinding_c)binding).Lookup = key => m_ui.FindStringResource(key);
            if (binding is ComboBoxValueBinding_c)
                ((ComboBoxValueBinding_c)binding).Translate = key => m_ui.FindStringResource(key);
            binding.ValueChanged += OnValueChanged;
        }

        public PropertyInfo Property
        {
            get { return m_property; }
        }

        public string Name
        {
            get { return m_property.Name; }
        }

        public BindingBase_c Binding
        {
            get { return m_binding; }
        }

        public IList<UiAttribute> Attributes
        {
            get { return m_attributes; }
        }

        /// <summary>
        /// False while none of the node's packet attributes applies to the current packet.
        /// </summary>
        public bool IsActive
        {
            get { return m_active; }
        }

        public T Attribute<T>() where T : UiAttribute
        {
            foreach (UiAttribute attribute in m_attributes)
            {
                if (attribute is T)
                    return (T)attribute;
            }
            return null;
        }

        /// <summary>
        /// The place in the packet of the attribute, as found at the last update (null if it does
        /// not apply).
        /// </summary>
        public PathTarget_c TargetOf(PacketPathAttribute attribute)
        {
            foreach (KeyValuePair<PacketPathAttribute, PathTarget_c> target in m_targets)
            {
                if (target.Key == attribute)
                    return target.Value;
            }
            return null;
        }

        public IEnumerable<KeyValuePair<PacketPathAttribute, PathTarget_c>> Targets
        {
            get { return m_targets; }
        }

        /// <summary>
        /// Radio buttons and combo boxes of a packet group choose the sub packet: they apply
        /// wherever the slot for it exists. A group of controls applies only while the slot holds
        /// its packet type.
        /// </summary>
        bool IsChooser
        {
            get { return m_binding is RadioValueBinding_c || m_binding is ComboBoxBinding_c; }
        }

        /// <summary>
        /// Finds where each attribute applies in the packet, reads the packet values into the
        /// binding and sets its enabled state and visibility.
        /// </summary>
        public void Update(IList<object> bases, bool isCreate)
        {
            m_targets.Clear();
            bool hasActivating = false, hasState = false;
            m_active = false;
            foreach (UiAttribute attribute in m_attributes)
            {
                PacketPathAttribute pathAttribute = attribute as PacketPathAttribute;
                hasState |= attribute is InactiveStateAttribute;
                if (pathAttribute == null)
                    continue;
                hasState = true;
                hasActivating |= pathAttribute.Activates;
                PathTarget_c target = pathAttribute is PacketGroupAttribute && IsChooser ? FindSlot(bases, (PacketGroupAttribute)pathAttribute)
                                                                                          : PacketPath_c.Find(bases, pathAttribute);
                if (target == null)
                    continue;
                m_targets.Add(new KeyValuePair<PacketPathAttribute, PathTarget_c>(pathAttribute, target));
                m_active |= pathAttribute.Activates;
            }
            m_active |= !hasActivating;

            foreach (KeyValuePair<PacketPathAttribute, PathTarget_c> target in m_targets)
            {
                ActivationDependencyComboBoxAttribute offer = target.Key as ActivationDependencyComboBoxAttribute;
                if (offer != null && m_binding is ComboBoxBinding_c && m_itemNames.Count > 0)
                    OfferItem(offer.TableTypeName, offer.Offers(target.Value.Value));
            }

            m_binding.Transferring = true;
            try
            {
                foreach (KeyValuePair<PacketPathAttribute, PathTarget_c> target in m_targets)
                    ReadFromPacket(target.Key, target.Value);
            }
            finally
            {
                m_binding.Transferring = false;
            }

            if (!hasState)
                return;
            bool enabled = true;
            int visibility = UiAttribute.Visible;
            if (!m_active)
                UiAttribute.ApplyState(m_inactiveState, ref enabled, ref visibility);
            else
            {
                foreach (KeyValuePair<PacketPathAttribute, PathTarget_c> target in m_targets)
                    target.Key.Apply(target.Value, isCreate, ref enabled, ref visibility);
            }
            m_binding.Enabled = enabled;
            m_binding.VisibleState = visibility;
        }

        /// <summary>
        /// A combo of packet types lists the named one only while it is offered (the other item
        /// names as the page shows them).
        /// </summary>
        void OfferItem(string name, bool offered)
        {
            ComboBoxBinding_c combo = (ComboBoxBinding_c)m_binding;
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            for (int i = 0; i < m_itemNames.Count; i++)
            {
                if (!offered && m_itemNames[i] == name)
                    continue;
                string text = m_ui.FindStringResource(m_itemNames[i]);
                names.Add(text.StartsWith("#!") ? m_itemNames[i] : text);
                values.Add(m_itemValues[i]);
            }
            if (values.Count != combo.ItemValues.Count)
                combo.SetItems(names, values);
        }

        /// <summary>
        /// The packet property a chooser switches: found by its owner type whatever sub packet it
        /// holds now.
        /// </summary>
        static PathTarget_c FindSlot(IList<object> bases, PacketGroupAttribute group)
        {
            foreach (object start in bases)
            {
                PathTarget_c target = PacketPath_c.Walk(start, group.Path);
                if (target != null && target.Property != null && target.Property.CanWrite && target.Property.PropertyType.IsAssignableFrom(group.PacketType))
                    return target;
            }
            return null;
        }

        void ReadFromPacket(PacketPathAttribute attribute, PathTarget_c target)
        {
            if (attribute is PacketGroupAttribute)
            {
                PacketGroupAttribute group = (PacketGroupAttribute)attribute;
                // The root group names the root packet, the others the packet the path leads to.
                group.DataPacket = (group.PacketType.IsInstanceOfType(target.Value) ? target.Value : target.Owner) as DataPacket_c;
                if (m_binding is RadioValueBinding_c)
                    ((RadioValueBinding_c)m_binding).IsChecked = group.PacketType.IsInstanceOfType(target.Value);
                else if (m_binding is ComboBoxBinding_c)
                    m_binding.BoundValue = target.Value != null ? target.Value.GetType() : null;
                return;
            }
            if (attribute is ComboboxListAttribute && m_binding is ComboBoxBinding_c)
            {
                ComboboxListAttribute list = (ComboboxListAttribute)attribute;
                List<string> names = Strings(PacketPath_c.Walk(target.Owner, list.NamesProperty));
                List<string> values = Strings(PacketPath_c.Walk(target.Owner, list.ValuesProperty));
                ((ComboBoxBinding_c)m_binding).SetItems(names, values.Count == names.Count ? values.ConvertAll(v => (object)v) : null);
                m_binding.BoundValue = target.Value;
                return;
            }
            if (target.Property == null)
                return;
            if (attribute is ModelParameterValueAttribute && m_binding is BoolBinding_c)
            {
                ((BoolBinding_c)m_binding).IsChecked = Equals(PacketPath_c.Convert(target.Value, typeof(int)), ((ModelParameterValueAttribute)attribute).Value);
                return;
            }
            if (attribute is ModelParameterAttribute && target.GetMethod != null)
            {
                DoubleBinding_c number = m_binding as DoubleBinding_c;
                if (number != null && !(attribute is ModelParameterReadOnlyAttribute))
                {
                    foreach (object units in target.Property.GetCustomAttributes(typeof(UnitsAttr), true))
                        number.Units = (UnitsAttr)units;
                    number.UnitsConversion = m_ui.UnitsConversion;
                }
                m_binding.TransferParameterFromPacket(target.GetMethod, target.Owner);
            }
        }

        static List<string> Strings(PathTarget_c target)
        {
            List<string> strings = new List<string>();
            if (target != null && target.Property != null)
            {
                foreach (object item in PacketPath_c.Items(target.Value))
                    strings.Add(Convert.ToString(item));
            }
            return strings;
        }

        /// <summary>
        /// Writes the binding's value into the packet along every applying two-way attribute.
        /// Returns the path of the last one written, null when nothing was written.
        /// </summary>
        public string WriteToPacket()
        {
            string written = null;
            foreach (KeyValuePair<PacketPathAttribute, PathTarget_c> pair in m_targets)
            {
                PacketPathAttribute attribute = pair.Key;
                PathTarget_c target = pair.Value;
                if (attribute is PacketGroupAttribute)
                {
                    if (SwitchPacket((PacketGroupAttribute)attribute, target))
                        written = attribute.Path;
                }
                else if (attribute is ModelParameterValueAttribute)
                {
                    if (m_binding is BoolBinding_c && ((BoolBinding_c)m_binding).IsChecked && target.SetMethod != null)
                    {
                        target.SetMethod.Invoke(target.Owner, new object[] { PacketPath_c.Convert(((ModelParameterValueAttribute)attribute).Value, target.Property.PropertyType) });
                        written = attribute.Path;
                    }
                }
                else if ((attribute is ModelParameterAttribute && ((ModelParameterAttribute)attribute).ToPacket || attribute is ComboboxListAttribute)
                         && target.SetMethod != null)
                {
                    m_binding.TransferParameterToPacket(target.SetMethod, target.Owner);
                    written = attribute.Path;
                }
            }
            return written;
        }

        /// <summary>
        /// A checked radio or a chosen combo item of a packet group puts a new packet of its type
        /// into the slot, through the operation.
        /// </summary>
        bool SwitchPacket(PacketGroupAttribute group, PathTarget_c slot)
        {
            Type wanted = null;
            if (m_binding is RadioValueBinding_c && ((RadioValueBinding_c)m_binding).IsChecked)
                wanted = group.PacketType;
            else if (m_binding is ComboBoxBinding_c)
                wanted = ((ComboBoxBinding_c)m_binding).SelectedValue as Type;
            if (wanted == null || !IsChooser || wanted.IsInstanceOfType(slot.Value))
                return false;
            DataPacket_c parent = slot.Owner as DataPacket_c;
            DataPacket_c packet = (DataPacket_c)Activator.CreateInstance(wanted);
            if (m_ui.Operation != null && parent != null)
                m_ui.Operation.switchPacketTypes(parent, slot.Property, packet, group.Path);
            else
                slot.SetMethod.Invoke(slot.Owner, new object[] { packet });
            return true;
        }

        /// <summary>
        /// An edit of the binding: its value goes to the packet, unless the UI is updating itself.
        /// </summary>
        void OnValueChanged(object sender, EventArgs e)
        {
            foreach (UiAttribute attribute in m_attributes)
            {
                BoolDependentAttribute dependent = attribute as BoolDependentAttribute;
                BindingNode_c group = dependent != null ? m_ui.Binding(dependent.GroupName) : null;
                if (group != null)
                    group.Binding.Enabled = ((BoolBinding_c)m_binding).IsChecked;
            }
            if (m_ui.UpdateFlag || m_ui.Packet == null)
                return;
            string written = WriteToPacket();
            if (written != null)
                m_ui.OnNodeChanged(this, written);
        }

        // ----- page side -----

        public bool Autosize { get; set; }
        public bool HasFocus
        {
            get { return m_hasFocus; }
        }
        public double LBMinHeight { get; set; }
        public int LBMaxItems_HeightLimit { get; set; }
        public bool SelectionListMaxHeightReached { get; set; }

        public void ConnectBinding(System.Windows.FrameworkElement element)
        {
            m_binding.ConnectBinding(element);
        }

        /// <summary>
        /// Makes this the list that takes the next selections.
        /// </summary>
        public void ForceFocus()
        {
            m_ui.SetFocusNode(this);
        }

        internal void SetFocus(bool focus)
        {
            m_hasFocus = focus;
            m_binding.NotifyPropertyChanged("HasFocus");
        }

        /// <summary>
        /// Lets the list recolour its items (the selection colours follow the list's focus).
        /// </summary>
        public void InvalidateColors()
        {
            m_binding.NotifyPropertyChanged("SelHandles");
        }

        /// <summary>
        /// A combo box item chosen by its text.
        /// </summary>
        public void OnItemSelected(string item)
        {
            ComboBoxBinding_c combo = m_binding as ComboBoxBinding_c;
            if (combo != null)
                combo.ComboBoxIndex = combo.Items.IndexOf(item);
        }

        /// <summary>
        /// Items picked in a selection list box are highlighted in the model.
        /// </summary>
        public void OnListSelect(IList selectedItems)
        {
            SelectionHandleList_c picked = new SelectionHandleList_c();
            foreach (object item in selectedItems)
            {
                if (item is SelectionHandle_c)
                    picked.Add((SelectionHandle_c)item);
            }
            m_ui.OnSelectItemsInListBox(picked);
        }

        /// <summary>
        /// Delete in a selection list box removes its items from the selection.
        /// </summary>
        public bool internalKeyDown(System.Windows.Controls.ListBox listBox, System.Windows.Input.Key key)
        {
            if (key != System.Windows.Input.Key.Delete || !(m_binding is SelectionBinding_c))
                return false;
            List<SelectionHandle_c> removed = new List<SelectionHandle_c>();
            foreach (object item in listBox.SelectedItems.Count > 0 ? listBox.SelectedItems : listBox.Items)
                removed.Add((SelectionHandle_c)item);
            SelectionUserInterface_c ui = m_ui as SelectionUserInterface_c;
            return ui != null && ui.RemoveSelections(this, removed);
        }
    }
}
