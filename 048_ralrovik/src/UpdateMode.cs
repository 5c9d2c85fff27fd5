namespace ralrovik
{
    /// <summary>
    /// Which records of the category tree a custom property query selects: the named item itself,
    /// the items below it, or both (flags).
    /// </summary>
    [System.Flags]
    public enum UpdateMode
    {
        kBaseOnly = 1,
        kChildrenOnly = 2
    }
}
