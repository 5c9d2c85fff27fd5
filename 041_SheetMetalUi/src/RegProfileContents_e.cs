namespace CmdInterface
{
    /// <summary>
    /// Folder kinds of the host's file locations (IEnvironmentCoupler.getFolders). Belongs in 004
    /// (CmdInterface); kept here until 004 holds it (see /work/notes/framework_requests.md).
    /// </summary>
    public enum RegProfileContents_e
    {
        MachineDataPath = 11,
    }
}
