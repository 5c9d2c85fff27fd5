namespace CmdInterface
{
    /// <summary>
    /// Folder kinds of the host's file locations (IEnvironmentCoupler.getFolders).
    /// </summary>
    public enum RegProfileContents_e
    {
        MachineDataPath = 11,
    }
}
