using System.Collections.Generic;
using System.Globalization;
using CmdInterface;
using Controls;
using IxreLor;

namespace UiBase
{
    /// <summary>
    /// The packet groups of a UI: gives out the root group's attribute and does its work (moving
    /// the UI's values into a packet, validating the packet).
    /// </summary>
    public class GroupNode_c : IPacketGroupNode
    {
        UserInterface_c m_ui;
        PacketGroupAttribute m_detached;

        public GroupNode_c(UserInterface_c ui)
        {
            m_ui = ui;
        }

        /// <summary>
        /// The group attribute holding the root packet. A UI without a root group gets one that
        /// stands for the whole packet.
        /// </summary>
        public PacketGroupAttribute RootPacketAttribute()
        {
            DataPacket_c packet = m_ui.Packet;
            foreach (BindingNode_c node in m_ui.Nodes)
            {
                foreach (UiAttribute attribute in node.Attributes)
                {
                    PacketGroupAttribute group = attribute as PacketGroupAttribute;
                    if (group != null && packet != null && group.DataPacket == packet)
                        return group;
                }
            }
            if (m_detached == null || m_detached.DataPacket != packet)
            {
                m_detached = new PacketGroupAttribute(packet != null ? packet.GetType() : typeof(DataPacket_c), "ActivePacket");
                m_detached.DataPacket = packet;
                m_detached.GroupNode = this;
            }
            return m_detached;
        }

        public void TransferDataToPacket(DataPacket_c packet)
        {
            m_ui.TransferDataToPacket(packet);
        }

        /// <summary>
        /// Validates the packet against the operation's request; its status becomes the UI's last
        /// status.
        /// </summary>
        public bool IsValid(DataPacket_c packet)
        {
            bool valid = packet.Validate(m_ui.Operation != null ? m_ui.Operation.Request : null);
            try
            {
                m_ui.LastStatus = packet.CoreStatus;
            }
            catch (System.NullReferenceException)
            {
                m_ui.LastStatus = null;
            }
            return valid;
        }
    }

    /// <summary>
    /// The registry and settings attributes of a UI, by the path they keep.
    /// </summary>
    public class EnvironmentNode_c
    {
        UserInterface_c m_ui;

        public EnvironmentNode_c(UserInterface_c ui)
        {
            m_ui = ui;
        }

        /// <summary>
        /// The RegistryParameter (or SettingsParameter) attribute keeping the path, else the one
        /// on the property of that name.
        /// </summary>
        public UiAttribute getEnvAttributeFromProperty(string name)
        {
            foreach (BindingNode_c node in m_ui.Nodes)
            {
                foreach (UiAttribute attribute in node.Attributes)
                {
                    if (attribute is RegistryParameterAttribute && ((RegistryParameterAttribute)attribute).Path == name
                        || attribute is SettingsParameterAttribute && ((SettingsParameterAttribute)attribute).Path == name)
                        return attribute;
                }
            }
            BindingNode_c named = m_ui.Binding(name);
            if (named == null)
                return null;
            return (UiAttribute)named.Attribute<RegistryParameterAttribute>() ?? named.Attribute<SettingsParameterAttribute>();
        }
    }

    /// <summary>
    /// Command options kept in the registry under one section (the UI class name); changed
    /// values are written by Save.
    /// </summary>
    public class SettingsCoupler_c : ISettingsCoupler
    {
        string m_section;
        Dictionary<string, string> m_pending = new Dictionary<string, string>();

        public SettingsCoupler_c(string section)
        {
            m_section = section;
        }

        string Get(string name)
        {
            string value;
            return m_pending.TryGetValue(name, out value) ? value : new RegistryEnvironmentKey_c(m_section, name).GetValue();
        }

        public void SetBool(string propertyName, bool value) { m_pending[propertyName] = value ? "1" : "0"; }
        public bool GetBool(string propertyName) { string v = Get(propertyName); return v != null && v != "0"; }
        public void SetInt(string propertyName, int value) { m_pending[propertyName] = value.ToString(CultureInfo.InvariantCulture); }
        public int GetInt(string propertyName) { int v; return int.TryParse(Get(propertyName), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
        public void SetDouble(string propertyName, double value) { m_pending[propertyName] = value.ToString("R", CultureInfo.InvariantCulture); }
        public double GetDouble(string propertyName) { double v; return double.TryParse(Get(propertyName), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; }
        public void SetString(string propertyName, string value) { m_pending[propertyName] = value; }
        public string GetString(string propertyName) { return Get(propertyName) ?? ""; }

        public void Save()
        {
            foreach (KeyValuePair<string, string> value in m_pending)
                new RegistryEnvironmentKey_c(m_section, value.Key).SetValue(value.Value);
            m_pending.Clear();
        }
    }
}
