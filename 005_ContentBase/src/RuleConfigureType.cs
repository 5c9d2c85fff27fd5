namespace ContentBase
{
    /// <summary>
    /// Describes the relationship between the data file holding the rules and the 
    /// window holding the data
    /// </summary>
    public enum RuleConfigureType
    {
        /// <summary>
        /// None is zero. Undefined is a separate member and comes last.
        /// </summary>
        None,
        DataGrid,
        IconList,
        Undefined
    }
}
