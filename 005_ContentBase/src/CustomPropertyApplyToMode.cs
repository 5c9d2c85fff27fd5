namespace ContentBase
{
    /// <summary>
    /// eNotSet is 4, not 0, so default(CustomPropertyApplyToMode) is eAnything.
    /// </summary>
    public enum CustomPropertyApplyToMode
    {
        eAnything = 0,
        eChecked = 1,
        eSoftChecked = 2,
        eCustomValues = 3,
        eNotSet = 4
    }
}
