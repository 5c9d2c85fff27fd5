namespace Controls
{
    /// <summary>
    /// What a control shows while none of its packet attributes applies to the current packet.
    /// Hide collapses it, Hidden keeps its space blank, Disable and ShowOnly leave it visible but
    /// not editable, Unused and InactiveWhenInvalid change nothing.
    /// </summary>
    public enum InactiveState_e
    {
        Hide,
        ShowOnly,
        Disable,
        Unused,
        InactiveWhenInvalid,
        Hidden
    }

    /// <summary>
    /// How a RegistryParameter is kept. UseRegistry, Use and Data are restored when the command
    /// starts and saved when it ends; WriteOnly and Output are only saved (the UI class restores
    /// them itself); IgnoreRegistry is neither.
    /// </summary>
    public enum RegistryUsage_e
    {
        UseRegistry,
        Use,
        Data,
        WriteOnly,
        Output,
        IgnoreRegistry
    }

    /// <summary>
    /// How a SettingsParameter is kept through the settings coupler.
    /// </summary>
    public enum SettingsUsage_e
    {
        Use
    }

    /// <summary>
    /// Inactive states named by the sub-packet fillers; each value is the InactiveState_e it is
    /// cast to.
    /// </summary>
    public static class SubPacketFiller_n
    {
        public enum Stat
        {
            inactiveInsensitive = InactiveState_e.Disable,
            inactiveBlank = InactiveState_e.Hidden
        }
    }
}
