using System;
using System.Collections.Generic;
using CmdInterface;
using Controls;
using IxreLor;
using OperationBase;

namespace UiBase
{
    /// <summary>
    /// A UI with selection lists: each selection binding holds the handles of the model objects
    /// bound to a wrapper (list) property of the packet. The focused list tells the selections
    /// coupler what it may select; new selections go into it and from there into the packet.
    /// </summary>
    public class SelectionUserInterface_c : UserInterface_c, ISelectionsInterface, IMouseInterface
    {
        ISelectionsCoupler m_selections;

        public SelectionUserInterface_c(OperationBase_c operation, ISelectionsCoupler selections, IEnvironmentCoupler environment)
            : base(operation, environment)
        {
            m_selections = selections;
        }

        public ISelectionsCoupler SelectionsCoupler
        {
            get { return m_selections; }
        }

        /// <summary>
        /// The list of the node: its wrapper attribute that applies and the selection
        /// requirements of that packet property.
        /// </summary>
        static ModelWrapperAttribute WrapperOf(BindingNode_c node, out PathTarget_c target)
        {
            foreach (KeyValuePair<PacketPathAttribute, PathTarget_c> pair in node.Targets)
            {
                if (pair.Key is ModelWrapperAttribute && pair.Value.Property != null)
                {
                    target = pair.Value;
                    return (ModelWrapperAttribute)pair.Key;
                }
            }
            target = null;
            return null;
        }

        IEnumerable<BindingNode_c> SelectionNodes
        {
            get
            {
                foreach (BindingNode_c node in Nodes)
                {
                    if (node.Binding is SelectionBinding_c)
                        yield return node;
                }
            }
        }

        /// <summary>
        /// Each applying list is read from the packet: its requirements, and a handle per
        /// wrapper the packet holds (made by the selections coupler).
        /// </summary>
        protected override void UpdateSelectionsFromPacket()
        {
            foreach (BindingNode_c node in SelectionNodes)
            {
                SelectionBinding_c binding = (SelectionBinding_c)node.Binding;
                PathTarget_c target;
                ModelWrapperAttribute wrapper = WrapperOf(node, out target);
                if (wrapper == null)
                {
                    binding.SelectionList = null;
                    continue;
                }
                SelectionList_c list = new SelectionList_c(wrapper.SelectionIndex);
                list.ProcessSelectionsForProperty(target.Owner.GetType(), wrapper.Path);
                // Handles are made when the packet is handed over and when a list starts to apply.
                bool read = m_readSelections || binding.SelectionList == null;
                binding.SelectionList = list;
                if (!read || m_selections == null || !(target.Owner is DataPacket_c))
                    continue;
                binding.SelHandles.Clear();
                foreach (PropertySelection_c selection in list)
                    selection.TransferFromPacket((DataPacket_c)target.Owner, m_selections, binding.SelHandles);
            }
            m_readSelections = false;
            if (FocusNode == null)
                InitializeFocus();
        }

        bool m_readSelections;

        public override void UpdateAttributeNodesFromRequest(DataPacket_c packet)
        {
            m_readSelections = true;
            base.UpdateAttributeNodesFromRequest(packet);
        }

        /// <summary>
        /// A focused selection list tells the coupler the types it takes.
        /// </summary>
        public override void SetFocusNode(BindingNode_c node)
        {
            base.SetFocusNode(node);
            SelectionBinding_c binding = node != null ? node.Binding as SelectionBinding_c : null;
            if (binding == null || binding.SelectionList == null || m_selections == null)
                return;
            PathTarget_c target;
            WrapperOf(node, out target);
            SelectionSet_c set = new SelectionSet_c();
            set.Add(target.Owner.GetType(), binding.SelectionList);
            m_selections.setSelectionTypesRequired(set, binding.SelectionListOrder);
        }

        public override void InitializeFocus()
        {
            foreach (BindingNode_c node in SelectionNodes)
            {
                if ((node.Attribute<FocusFirstAttribute>() != null || node.Attribute<FirstSelectionAttribute>() != null) && node.IsActive)
                {
                    SetFocusNode(node);
                    return;
                }
            }
            base.InitializeFocus();
        }

        BindingNode_c ListFor(SelectionHandle_c handle)
        {
            foreach (BindingNode_c node in SelectionNodes)
            {
                if (node.IsActive && ((SelectionBinding_c)node.Binding).SelectionListOrder == handle.SelectionListOrder)
                    return node;
            }
            return FocusNode != null && FocusNode.Binding is SelectionBinding_c ? FocusNode : null;
        }

        // ----- ISelectionsInterface -----

        /// <summary>
        /// The focused list takes objects of the types its packet property takes.
        /// </summary>
        public virtual bool OnFilterSelection(EntityHitHandle_c hEntity)
        {
            SelectionBinding_c binding = FocusNode != null ? FocusNode.Binding as SelectionBinding_c : null;
            return binding != null && binding.SelectionList != null && binding.SelectionList.willTakeSelType(hEntity.SelType);
        }

        /// <summary>
        /// A new selection joins its list (a full list gives up its oldest object of that type
        /// into deselectList) and the list goes into the packet.
        /// </summary>
        public virtual bool OnNewSelection(SelectionHandle_c hSelection, SelectionHandleList_c deselectList)
        {
            BindingNode_c node = ListFor(hSelection);
            if (node == null)
                return false;
            SelectionBinding_c binding = (SelectionBinding_c)node.Binding;
            if (binding.SelectionList != null && !binding.SelectionList.AllowsMoreSelections(binding.SelHandles))
            {
                if (!binding.SelHandles.removeFirstOfType(hSelection.SelType, deselectList) && binding.SelHandles.Count > 0 && !binding.IsMultiple)
                {
                    deselectList.Add(binding.SelHandles[0]);
                    binding.SelHandles.RemoveAt(0);
                }
            }
            binding.SelHandles.Add(hSelection);
            binding.SetCurrentSelectedItem(hSelection);
            WriteSelectionPoints(node, hSelection);
            WriteSelections(node);
            return true;
        }

        /// <summary>
        /// Writes the points a selection was picked at where the list's point attributes say.
        /// </summary>
        void WriteSelectionPoints(BindingNode_c node, SelectionHandle_c handle)
        {
            foreach (UiAttribute attribute in node.Attributes)
            {
                SelectionPointAttribute point = attribute as SelectionPointAttribute;
                if (point == null || point.PointOf(handle) == null)
                    continue;
                PathTarget_c target = PacketPath_c.Find(PacketPath_c.Bases(Packet), new PointPath_c(point));
                if (target != null && target.SetMethod != null)
                    target.SetMethod.Invoke(target.Owner, new object[] { point.PointOf(handle) });
            }
        }

        /// <summary>The point path of a selection point attribute, for resolving.</summary>
        class PointPath_c : PacketPathAttribute
        {
            public PointPath_c(SelectionPointAttribute point) : base(point.PacketType, point.PointPath) { }
        }

        /// <summary>
        /// The list's handles go into the packet (by type, in selection order) and the UI hears
        /// of the change.
        /// </summary>
        void WriteSelections(BindingNode_c node)
        {
            SelectionBinding_c binding = (SelectionBinding_c)node.Binding;
            PathTarget_c target;
            ModelWrapperAttribute wrapper = WrapperOf(node, out target);
            if (wrapper == null || binding.SelectionList == null || !(target.Owner is DataPacket_c) || Packet == null)
                return;
            PropertySelection_c.OrderedSels ordered = new PropertySelection_c.OrderedSels();
            foreach (SelectionHandle_c handle in binding.SelHandles)
            {
                if (!ordered.ContainsKey(handle.SelType))
                    ordered[handle.SelType] = new LinkedList<SelectionHandle_c>();
                ordered[handle.SelType].AddLast(handle);
            }
            foreach (PropertySelection_c selection in binding.SelectionList)
                selection.TransferToPacket((DataPacket_c)target.Owner, m_selections, ordered);
            if (!IsInBoxSelect)
                OnNodeChanged(node, wrapper.Path);
            UpdateManipulators();
        }

        /// <summary>
        /// Removes handles from a list (and from the model's selection) and updates the packet.
        /// </summary>
        public bool RemoveSelections(BindingNode_c node, IList<SelectionHandle_c> handles)
        {
            SelectionBinding_c binding = (SelectionBinding_c)node.Binding;
            if (handles.Count == 0 || node.Attribute<PreventDeselectAttribute>() != null && IsInPreSelect)
                return false;
            foreach (SelectionHandle_c handle in handles)
            {
                binding.SelHandles.Remove(handle);
                if (m_selections != null)
                    m_selections.removeSelectedObject(handle);
            }
            WriteSelections(node);
            return true;
        }

        /// <summary>
        /// Each handle of a wrapper list gets, once, a manipulator entry for the value its
        /// ManipulatorValue attribute names.
        /// </summary>
        void UpdateManipulators()
        {
            SelectionHandleList_c selected = getCurrentSelections();
            foreach (BindingNode_c node in Nodes)
            {
                MultipleManipulatorBinding_c callouts = node.Binding as MultipleManipulatorBinding_c;
                ManipulatorValueAttribute value = node.Attribute<ManipulatorValueAttribute>();
                PathTarget_c target = value != null ? node.TargetOf(value) : null;
                if (callouts == null || target == null)
                    continue;
                List<object> items = new List<object>();
                foreach (object item in PacketPath_c.Items(target.Value))
                    items.Add(item);
                string valueName = value.ValuePath.Substring(value.ValuePath.LastIndexOf('.') + 1);
                foreach (SelectionHandle_c handle in selected)
                {
                    IManipulatorCoupler coupler = handle.ManipulatorCoupler;
                    if (coupler == null || !items.Contains(handle.CoreWrapper) || callouts.Entries.Exists(e => e.Wrapper == handle.CoreWrapper))
                        continue;
                    System.Reflection.PropertyInfo property = handle.CoreWrapper.GetType().GetProperty(valueName);
                    ManipulatorEntry_c entry = null;
                    try
                    {
                        if (property != null && property.PropertyType == typeof(double))
                            entry = new DoubleManipulatorEntry_c(property, handle.CoreWrapper, 0, valueName, UnitsConversion, this);
                        else if (property != null && property.PropertyType == typeof(bool))
                            entry = new BoolManipulatorEntry_c(property, handle.CoreWrapper, 0, valueName, UnitsConversion, this);
                    }
                    catch (ApplicationException)
                    {
                        entry = null;
                    }
                    if (entry == null)
                        continue;
                    entry.InitializeValue(Packet, true);
                    coupler.AddManipulatorEntry(entry, this);
                    callouts.Entries.Add(entry);
                    callouts.Couplers[entry] = coupler;
                }
            }
        }

        public override SelectionHandleList_c getCurrentSelections()
        {
            SelectionHandleList_c all = new SelectionHandleList_c();
            foreach (BindingNode_c node in SelectionNodes)
            {
                foreach (SelectionHandle_c handle in ((SelectionBinding_c)node.Binding).SelHandles)
                    all.Add(handle);
            }
            return all;
        }

        public override void OnSelectItemsInListBox(SelectionHandleList_c selectedList)
        {
            if (m_selections == null)
                return;
            foreach (SelectionHandle_c handle in selectedList)
                m_selections.listboxHighlight(handle);
        }

        public bool AllowsBoxSelect
        {
            get { return FocusNode != null && FocusNode.Binding is MultipleSelectionBinding_c; }
        }

        public void NotifyBoxSelectStart()
        {
            IsInBoxSelect = true;
        }

        public void NotifyBoxSelectEnd()
        {
            IsInBoxSelect = false;
        }

        /// <summary>
        /// After a box selection the lists reach the packet once.
        /// </summary>
        public virtual void OnFinishSelection()
        {
            if (FocusNode != null && FocusNode.Binding is SelectionBinding_c)
                WriteSelections(FocusNode);
        }

        public bool IsInBoxSelect { get; set; }
        public bool IsInPreSelect { get; set; }

        public bool IsInCreate
        {
            get { return IsCreate; }
        }

        public bool AllowClearSelection
        {
            get { return FocusNode == null || FocusNode.Attribute<PreventDeselectAttribute>() == null; }
        }

        /// <summary>
        /// Clearing the model's selection empties every list.
        /// </summary>
        public virtual bool preClearSelect()
        {
            foreach (BindingNode_c node in SelectionNodes)
            {
                SelectionBinding_c binding = (SelectionBinding_c)node.Binding;
                if (binding.SelHandles.Count == 0)
                    continue;
                binding.SelHandles.Clear();
                WriteSelections(node);
            }
            return true;
        }

        public virtual bool preRemoveCurSelListItems()
        {
            if (FocusNode == null || !(FocusNode.Binding is SelectionBinding_c))
                return false;
            return RemoveSelections(FocusNode, new List<SelectionHandle_c>(((SelectionBinding_c)FocusNode.Binding).SelHandles));
        }

        // ----- mouse -----

        /// <summary>
        /// The mouse point goes to the enabled controls marked MouseEventHandler (the jog point of
        /// a jog line), and from them into the packet.
        /// </summary>
        public virtual void OnMouseMove(CorePoint_s modelPoint)
        {
            foreach (BindingNode_c node in Nodes)
            {
                if (node.IsActive && node.Binding.Enabled && node.Attribute<MouseEventHandlerAttribute>() != null)
                    node.Binding.BoundValue = modelPoint;
            }
        }

        public virtual void OnLButtonDown(CorePoint_s modelPoint) { }
        public virtual void OnMButtonDown(CorePoint_s modelPoint) { }
        public virtual void OnRButtonDown(CorePoint_s modelPoint) { }
        public virtual void OnLButtonUp(CorePoint_s modelPoint) { }
        public virtual void CheckOperationStatus() { }
    }
}
