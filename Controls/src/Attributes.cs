using System;
using System.Collections;
using System.Collections.Generic;
using IxreLor;

namespace Controls
{
    /// <summary>
    /// Base of the attributes on the properties of a UI class. Several may sit on one property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public abstract class UiAttribute : Attribute
    {
        /// <summary>
        /// Visibility numbers as System.Windows.Visibility has them.
        /// </summary>
        public const int Visible = 0, Hidden = 1, Collapsed = 2;

        /// <summary>
        /// What an inactive state does to a control's enabled flag and visibility.
        /// </summary>
        public static void ApplyState(InactiveState_e state, ref bool enabled, ref int visibility)
        {
            switch (state)
            {
                case InactiveState_e.Hide: visibility = Collapsed; break;
                case InactiveState_e.Hidden: visibility = Hidden; break;
                case InactiveState_e.Disable:
                case InactiveState_e.ShowOnly: enabled = false; break;
            }
        }
    }

    /// <summary>
    /// An attribute that names a packet type and a path in the packet. The type is the type of the
    /// object that holds the path's last segment (for the group attributes, of the packet the path
    /// leads to), so an attribute applies only while the packet has that type at that place.
    /// </summary>
    public abstract class PacketPathAttribute : UiAttribute
    {
        protected PacketPathAttribute(Type packetType, string path)
        {
            PacketType = packetType;
            Path = path;
        }

        public Type PacketType { get; private set; }
        public string Path { get; private set; }

        /// <summary>
        /// The last segment of the path: the name the packet raises PropertyChanged with.
        /// </summary>
        public string PropertyName
        {
            get { return Path.Substring(Path.LastIndexOf('.') + 1); }
        }

        public virtual bool Accepts(PathTarget_c target)
        {
            return PacketType.IsInstanceOfType(target.Owner);
        }

        /// <summary>
        /// True for the attributes that tie a control to the packet: a control carrying any is
        /// active only while one of them applies. Dependencies only adjust an active control.
        /// </summary>
        public virtual bool Activates
        {
            get { return true; }
        }

        /// <summary>
        /// Adjusts enabled and visibility from the value the path leads to.
        /// </summary>
        public virtual void Apply(PathTarget_c target, bool isCreate, ref bool enabled, ref int visibility)
        {
        }
    }

    /// <summary>A dependency: adjusts a control, never activates it.</summary>
    public abstract class DependencyAttribute : PacketPathAttribute
    {
        protected DependencyAttribute(Type packetType, string path) : base(packetType, path) { }
        public override bool Activates { get { return false; } }
        protected static bool IsTrue(object value) { return value is bool && (bool)value; }
        protected static int ToInt(object value) { return (int)PacketPath_c.Convert(value, typeof(int)); }
    }

    /// <summary>The value at the path goes to the binding and back.</summary>
    public class ModelParameterAttribute : PacketPathAttribute
    {
        public ModelParameterAttribute(Type packetType, string path) : base(packetType, path) { }
        public virtual bool ToPacket { get { return true; } }
    }

    /// <summary>The value at the path goes to the binding only (into the binding's named value).</summary>
    public class ModelParameterReadOnlyAttribute : ModelParameterAttribute
    {
        public ModelParameterReadOnlyAttribute(Type packetType, string path, string bindingProperty) : base(packetType, path)
        {
            BindingProperty = bindingProperty;
        }
        public string BindingProperty { get; private set; }
        public override bool ToPacket { get { return false; } }
    }

    /// <summary>A radio button: checked while the path holds Value; checking it writes Value.</summary>
    public class ModelParameterValueAttribute : PacketPathAttribute
    {
        public ModelParameterValueAttribute(Type packetType, string path, int value) : base(packetType, path)
        {
            Value = value;
        }
        public int Value { get; private set; }
    }

    /// <summary>The mouse point of a jog line: a two-way point parameter.</summary>
    public class MouseEventHandlerAttribute : ModelParameterAttribute
    {
        public MouseEventHandlerAttribute(Type packetType, string path) : base(packetType, path) { }
    }

    /// <summary>Shown while the owner has the type; the path's last segment is not read.</summary>
    public class StaticVisibilityAttribute : PacketPathAttribute
    {
        public StaticVisibilityAttribute(Type packetType, string path) : base(packetType, path) { }
    }

    /// <summary>
    /// A group of controls for the packet the path leads to. The root group names the root packet
    /// type. Checking a radio (or showing a group) for a sub packet type switches the packet.
    /// </summary>
    public class PacketGroupAttribute : PacketPathAttribute
    {
        public PacketGroupAttribute(Type packetType, string path) : base(packetType, path) { }

        public override bool Accepts(PathTarget_c target)
        {
            return PacketType.IsInstanceOfType(target.Value) || (PacketType.IsInstanceOfType(target.Owner) && ((DataPacket_c)target.Owner).IsRootPacket);
        }

        /// <summary>
        /// The packet of this group: the root packet for the root group, else the packet the path
        /// leads to. Set whenever the UI is updated from a packet.
        /// </summary>
        public DataPacket_c DataPacket { get; set; }

        /// <summary>
        /// The UI node that owns the group; set when the UI reads its attributes.
        /// </summary>
        public IPacketGroupNode GroupNode { get; set; }

        /// <summary>
        /// Moves every value of the UI into the packet.
        /// </summary>
        public void TransferDataToPacket(DataPacket_c packet)
        {
            if (GroupNode != null)
                GroupNode.TransferDataToPacket(packet);
        }

        /// <summary>
        /// True while the group has a packet and that packet validates.
        /// </summary>
        public bool HasValidValue()
        {
            return DataPacket != null && GroupNode != null && GroupNode.IsValid(DataPacket);
        }

        /// <summary>The types a control of this group may switch the packet to.</summary>
        public virtual List<Type> PacketTypes()
        {
            return new List<Type> { PacketType };
        }
    }

    /// <summary>A combo box listing every concrete sub type of the packet type.</summary>
    public class PacketGroupAllSubTypesAttr : PacketGroupAttribute
    {
        public PacketGroupAllSubTypesAttr(Type packetType, string path) : base(packetType, path) { }

        public override List<Type> PacketTypes()
        {
            List<Type> types = new List<Type>();
            foreach (Type type in PacketType.Assembly.GetTypes())
            {
                if (type != PacketType && PacketType.IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                    types.Add(type);
            }
            return types;
        }
    }

    /// <summary>Names the packet (owner type and path) whose sub packet this control chooses.</summary>
    public class ModalGroupContainerAttribute : PacketPathAttribute
    {
        public ModalGroupContainerAttribute(Type packetType, string path) : base(packetType, path) { }
        public override bool Activates { get { return false; } }
    }

    /// <summary>A selection list bound to a wrapper (list) property; SelectionIndex orders the lists.</summary>
    public class ModelWrapperAttribute : PacketPathAttribute
    {
        public ModelWrapperAttribute(Type packetType, string path, int selectionIndex) : base(packetType, path)
        {
            SelectionIndex = selectionIndex;
        }
        public int SelectionIndex { get; private set; }
    }

    public class ModelWrapperListAttribute : ModelWrapperAttribute
    {
        public ModelWrapperListAttribute(Type packetType, string path, int selectionIndex) : base(packetType, path, selectionIndex) { }
    }

    public class ModelWrapperAllSubTypesAttribute : ModelWrapperAttribute
    {
        public ModelWrapperAllSubTypesAttribute(Type packetType, string path, int selectionIndex) : base(packetType, path, selectionIndex) { }
    }

    /// <summary>
    /// Writes a selection's point (near or screen) into PointPath when it is selected.
    /// </summary>
    public abstract class SelectionPointAttribute : PacketPathAttribute
    {
        protected SelectionPointAttribute(Type packetType, string wrapperPath, string pointPath) : base(packetType, wrapperPath)
        {
            PointPath = pointPath;
        }
        public string PointPath { get; private set; }
        public override bool Activates { get { return false; } }
        public abstract CorePoint_s PointOf(CmdInterface.SelectionHandle_c handle);
    }

    public class NearPointAttribute : SelectionPointAttribute
    {
        public NearPointAttribute(Type packetType, string wrapperPath, string pointPath) : base(packetType, wrapperPath, pointPath) { }
        public override CorePoint_s PointOf(CmdInterface.SelectionHandle_c handle) { return handle.NearPoint; }
    }

    public class NearPointAllSubTypesAttribute : NearPointAttribute
    {
        public NearPointAllSubTypesAttribute(Type packetType, string wrapperPath, string pointPath) : base(packetType, wrapperPath, pointPath) { }
    }

    public class ScreenPointAttribute : SelectionPointAttribute
    {
        public ScreenPointAttribute(Type packetType, string wrapperPath, string pointPath) : base(packetType, wrapperPath, pointPath) { }
        public override CorePoint_s PointOf(CmdInterface.SelectionHandle_c handle) { return handle.ScreenPoint; }
    }

    public class ScreenNearPointAttribute : ScreenPointAttribute
    {
        public ScreenNearPointAttribute(Type packetType, string wrapperPath, string pointPath) : base(packetType, wrapperPath, pointPath) { }
        public override CorePoint_s PointOf(CmdInterface.SelectionHandle_c handle) { return handle.ScreenPoint ?? handle.NearPoint; }
    }

    /// <summary>
    /// Handles over the items of a wrapper list. With one type it is the item type; with two the
    /// first is the owner and the second the item type.
    /// </summary>
    public class ManipulatorAttribute : PacketPathAttribute
    {
        public ManipulatorAttribute(Type itemType, string path) : base(itemType, path)
        {
            ItemType = itemType;
        }
        protected ManipulatorAttribute(Type ownerType, Type itemType, string path) : base(ownerType, path)
        {
            ItemType = itemType;
        }
        public Type ItemType { get; private set; }

        public override bool Accepts(PathTarget_c target)
        {
            return PacketType == ItemType ? target.Value is IEnumerable : base.Accepts(target);
        }
    }

    /// <summary>The value (ValuePath, below the list path) each handle of a wrapper list shows.</summary>
    public class ManipulatorValueAttribute : ManipulatorAttribute
    {
        public ManipulatorValueAttribute(Type itemType, string path, string valuePath) : base(itemType, path)
        {
            ValuePath = valuePath;
        }
        public ManipulatorValueAttribute(Type ownerType, Type itemType, string path, string valuePath) : base(ownerType, itemType, path)
        {
            ValuePath = valuePath;
        }
        public string ValuePath { get; private set; }
        public override bool Activates { get { return false; } }
    }

    /// <summary>
    /// A combo box filled from two string lists of the owner (names shown, values written); the
    /// chosen value goes to the path.
    /// </summary>
    public class ComboboxListAttribute : PacketPathAttribute
    {
        public ComboboxListAttribute(Type packetType, string path, string namesProperty, string valuesProperty) : base(packetType, path)
        {
            NamesProperty = namesProperty;
            ValuesProperty = valuesProperty;
        }
        public string NamesProperty { get; private set; }
        public string ValuesProperty { get; private set; }
    }

    /// <summary>Combo box item Index shows the string ResourceKey and stands for Value.</summary>
    public class ComboBoxItemValueAttribute : UiAttribute
    {
        public ComboBoxItemValueAttribute(int index, string resourceKey, int value)
        {
            Index = index;
            ResourceKey = resourceKey;
            Value = value;
        }
        public int Index { get; private set; }
        public string ResourceKey { get; private set; }
        public int Value { get; private set; }
    }

    /// <summary>What the control shows while none of its packet attributes applies.</summary>
    public class InactiveStateAttribute : UiAttribute
    {
        public InactiveStateAttribute(InactiveState_e state)
        {
            State = state;
        }
        public InactiveState_e State { get; private set; }
    }

    /// <summary>
    /// A value kept in the registry under the section (a request's nested type name) and the
    /// path.
    /// </summary>
    public class RegistryParameterAttribute : UiAttribute
    {
        public RegistryParameterAttribute(string typeName, string path) : this(typeName, path, RegistryUsage_e.UseRegistry) { }

        public RegistryParameterAttribute(string typeName, string path, RegistryUsage_e usage)
        {
            Section = typeName;
            Path = path;
            Usage = usage;
            RegEnvKey = new RegistryEnvironmentKey_c(typeName, path);
        }

        public RegistryParameterAttribute(Type packetType, string path, RegistryUsage_e usage)
            : this(SectionOf(packetType), path, usage)
        {
        }

        public string Section { get; private set; }
        public string Path { get; private set; }
        public RegistryUsage_e Usage { get; private set; }
        public RegistryEnvironmentKey_c RegEnvKey { get; private set; }

        /// <summary>
        /// Whether saved values are to be used at all; the UI sets it from its UseAutoSavedSettings.
        /// </summary>
        public Func<bool> UseSettings { get; set; }

        public bool getUseSettings()
        {
            return Usage != RegistryUsage_e.IgnoreRegistry && (UseSettings == null || UseSettings());
        }

        public bool Restores
        {
            get { return Usage == RegistryUsage_e.UseRegistry || Usage == RegistryUsage_e.Use || Usage == RegistryUsage_e.Data; }
        }

        public bool Saves
        {
            get { return Usage != RegistryUsage_e.IgnoreRegistry; }
        }

        /// <summary>
        /// "ProfileRequest_c.SketchFilletPacket_c" for IxreLor.ProfileRequest_c+SketchFilletPacket_c.
        /// </summary>
        public static string SectionOf(Type type)
        {
            string name = type.FullName.Replace('+', '.');
            return type.Namespace != null ? name.Substring(type.Namespace.Length + 1) : name;
        }
    }

    /// <summary>A value kept through the settings coupler under the path.</summary>
    public class SettingsParameterAttribute : UiAttribute
    {
        public SettingsParameterAttribute(Type packetType, string path, SettingsUsage_e usage)
        {
            PacketType = packetType;
            Path = path;
            Usage = usage;
        }
        public Type PacketType { get; private set; }
        public string Path { get; private set; }
        public SettingsUsage_e Usage { get; private set; }
    }

    /// <summary>The status bar prompt (a string resource key) while the control has focus.</summary>
    public class StatusBarAttribute : UiAttribute
    {
        public StatusBarAttribute(string resourceKey)
        {
            ResourceKey = resourceKey;
        }
        public string ResourceKey { get; private set; }
    }

    /// <summary>The named control (group) is enabled while this check box is checked.</summary>
    public class BoolDependentAttribute : UiAttribute
    {
        public BoolDependentAttribute(string groupName)
        {
            GroupName = groupName;
        }
        public string GroupName { get; private set; }
    }

    public class HandleTabKeyAttribute : UiAttribute { }

    /// <summary>The control that takes the focus first.</summary>
    public class FocusFirstAttribute : UiAttribute { }

    /// <summary>The selection list that takes the first selection.</summary>
    public class FirstSelectionAttribute : UiAttribute { }

    /// <summary>Items of this list are not deselected by clicking them in the model.</summary>
    public class PreventDeselectAttribute : UiAttribute { }

    /// <summary>Decides how a selection list completes a selection (chains, loops).</summary>
    public class SelectionInferenceAttribute : UiAttribute { }

    public class ConvertEntityInferenceEngine : SelectionInferenceAttribute { }

    // ----- dependencies -----

    public class StaticVisibiltyDependencyBoolAttribute : DependencyAttribute
    {
        bool m_value;
        public StaticVisibiltyDependencyBoolAttribute(Type packetType, string path, bool value) : base(packetType, path) { m_value = value; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (IsTrue(t.Value) != m_value) visibility = Collapsed;
        }
    }

    public class ActivationDependencyBoolAttribute : DependencyAttribute
    {
        bool m_value;
        public ActivationDependencyBoolAttribute(Type packetType, string path, bool value) : base(packetType, path) { m_value = value; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (IsTrue(t.Value) != m_value) enabled = false;
        }
    }

    public class ActivationDependencyIntAttribute : DependencyAttribute
    {
        int m_value;
        public ActivationDependencyIntAttribute(Type packetType, string path, int value) : base(packetType, path) { m_value = value; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (ToInt(t.Value) != m_value) enabled = false;
        }
    }

    public class ActivationDependencyRangeAttribute : DependencyAttribute
    {
        int[] m_values;
        public ActivationDependencyRangeAttribute(Type packetType, string path, int[] values) : base(packetType, path) { m_values = values; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (Array.IndexOf(m_values, ToInt(t.Value)) < 0) enabled = false;
        }
    }

    /// <summary>Enabled while the flag at the path is set.</summary>
    public class ActivationDependencyTextBoxAttribute : DependencyAttribute
    {
        public ActivationDependencyTextBoxAttribute(Type packetType, string path) : base(packetType, path) { }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (!IsTrue(t.Value)) enabled = false;
        }
    }

    /// <summary>
    /// A combo of packet types offers the item of the named table type only while the flag at the
    /// path equals the value (the hem's gauge table, while the part has one).
    /// </summary>
    public class ActivationDependencyComboBoxAttribute : DependencyAttribute
    {
        bool m_value;
        public ActivationDependencyComboBoxAttribute(Type packetType, string path, string tableTypeName, bool value) : base(packetType, path)
        {
            TableTypeName = tableTypeName;
            m_value = value;
        }
        public string TableTypeName { get; private set; }
        public bool Offers(object flag) { return IsTrue(flag) == m_value; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
        }
    }

    /// <summary>Enabled while the wrapper at the path is one of the named wrapper types.</summary>
    public class ActivationDependencyGeomWrapperAttribute : DependencyAttribute
    {
        string[] m_wrapperTypes;
        public ActivationDependencyGeomWrapperAttribute(Type packetType, string path, params string[] wrapperTypes) : base(packetType, path) { m_wrapperTypes = wrapperTypes; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            object value = t.Value;
            if (value == null || Array.IndexOf(m_wrapperTypes, value.GetType().FullName) < 0) enabled = false;
        }
    }

    /// <summary>Disabled while the named "Disable…" flag at the path is set.</summary>
    public class ActivationDependencyGeomConditionDisplayAttribute : DependencyAttribute
    {
        public ActivationDependencyGeomConditionDisplayAttribute(Type packetType, string path, string condition) : base(packetType, path) { Condition = condition; }
        public string Condition { get; private set; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (IsTrue(t.Value)) enabled = false;
        }
    }

    /// <summary>Enabled while an item of the list at the path has the named flag set.</summary>
    public class ActivationDependencyGeomAdjunAttribute : DependencyAttribute
    {
        string m_flag;
        public ActivationDependencyGeomAdjunAttribute(Type packetType, string path, string flag) : base(packetType, path) { m_flag = flag; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            foreach (object item in PacketPath_c.Items(t.Value))
            {
                PathTarget_c flag = item != null ? PacketPath_c.Walk(item, m_flag) : null;
                if (flag != null && IsTrue(flag.Value))
                    return;
            }
            enabled = false;
        }
    }

    /// <summary>Enabled while the status at the path is zero (fully defined).</summary>
    public class IntEnableDependencyAttribute : DependencyAttribute
    {
        public IntEnableDependencyAttribute(Type packetType, string path) : base(packetType, path) { }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (ToInt(t.Value) != 0) enabled = false;
        }
    }

    /// <summary>When editing, enabled only while the flag at the path is set.</summary>
    public class EditEnableDependencyAttribute : DependencyAttribute
    {
        public EditEnableDependencyAttribute(Type packetType, string path) : base(packetType, path) { }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (!isCreate && !IsTrue(t.Value)) enabled = false;
        }
    }

    /// <summary>When editing, the control takes the named visibility ("Collapsed", "Hidden").</summary>
    public class EditVisibilityDependencyAttribute : DependencyAttribute
    {
        int m_visibility;
        public EditVisibilityDependencyAttribute(Type packetType, string path, string visibility) : base(packetType, path)
        {
            m_visibility = visibility == "Collapsed" ? Collapsed : visibility == "Hidden" ? Hidden : Visible;
        }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (!isCreate && m_visibility > visibility) visibility = m_visibility;
        }
    }

    /// <summary>When editing, shown only while the flag at the path equals the value.</summary>
    public class EditContextVisibilityAttribute : DependencyAttribute
    {
        bool m_value;
        public EditContextVisibilityAttribute(Type packetType, string path, bool value) : base(packetType, path) { m_value = value; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (!isCreate && IsTrue(t.Value) != m_value) visibility = Collapsed;
        }
    }

    public class EditContextVisibiltyDependencyBoolAttribute : EditContextVisibilityAttribute
    {
        public EditContextVisibiltyDependencyBoolAttribute(Type packetType, string path, bool value) : base(packetType, path, value) { }
    }

    /// <summary>Shown while the packet at the path has the given type.</summary>
    public class PacketBasedVisibilityDependencyAttribute : DependencyAttribute
    {
        Type m_packetType;
        public PacketBasedVisibilityDependencyAttribute(Type packetType, string path, Type subPacketType) : base(packetType, path) { m_packetType = subPacketType; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (!m_packetType.IsInstanceOfType(t.Value)) visibility = Collapsed;
        }
    }

    /// <summary>Disabled while the packet at the path has the given type.</summary>
    public class PacketbasedEnableDependencyAttribute : DependencyAttribute
    {
        Type m_packetType;
        public PacketbasedEnableDependencyAttribute(Type packetType, string path, Type subPacketType, string state) : base(packetType, path)
        {
            m_packetType = subPacketType;
            State = state;
        }
        public string State { get; private set; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (m_packetType.IsInstanceOfType(t.Value)) enabled = false;
        }
    }

    /// <summary>While the path holds no object the control takes the given state.</summary>
    public class ObjectBasedVisibilityDependencyAttribute : DependencyAttribute
    {
        InactiveState_e m_state;
        public ObjectBasedVisibilityDependencyAttribute(Type packetType, string path, InactiveState_e state) : base(packetType, path) { m_state = state; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (t.Value == null) ApplyState(m_state, ref enabled, ref visibility);
        }
    }

    /// <summary>Enabled while the path holds an object.</summary>
    public class ObjectBasedActivationDependencyAttribute : DependencyAttribute
    {
        public ObjectBasedActivationDependencyAttribute(Type packetType, string path) : base(packetType, path) { }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (t.Value == null) enabled = false;
        }
    }

    /// <summary>Callouts shown while the list at the path (of items of the type) has items.</summary>
    public class CalloutVisibilityDependencyAttribute : DependencyAttribute
    {
        public CalloutVisibilityDependencyAttribute(Type itemType, string path) : base(itemType, path) { }
        public override bool Accepts(PathTarget_c target) { return target.Value is IEnumerable; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (!PacketPath_c.Items(t.Value).GetEnumerator().MoveNext()) visibility = Collapsed;
        }
    }

    /// <summary>While the flag at the path is clear the callouts take the given state.</summary>
    public class CalloutBoolVisibilityDependencyAttribute : DependencyAttribute
    {
        InactiveState_e m_state;
        public CalloutBoolVisibilityDependencyAttribute(Type packetType, string path, InactiveState_e state) : base(packetType, path) { m_state = state; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (!IsTrue(t.Value)) ApplyState(m_state, ref enabled, ref visibility);
        }
    }

    /// <summary>Enabled while the selection flag at the path is set.</summary>
    public class SelectionbasedEnableDependencyAttribute : DependencyAttribute
    {
        public SelectionbasedEnableDependencyAttribute(Type packetType, string path, string selectionName) : base(packetType, path) { SelectionName = selectionName; }
        public string SelectionName { get; private set; }
        public override void Apply(PathTarget_c t, bool isCreate, ref bool enabled, ref int visibility)
        {
            if (!IsTrue(t.Value)) enabled = false;
        }
    }

    /// <summary>
    /// Implemented by the UI node that owns a packet group.
    /// </summary>
    public interface IPacketGroupNode
    {
        void TransferDataToPacket(DataPacket_c packet);
        bool IsValid(DataPacket_c packet);
    }
}
