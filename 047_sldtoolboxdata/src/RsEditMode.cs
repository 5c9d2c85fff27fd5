namespace ContentBase
{
    #region RsEditMode enum
    /// <summary>
    /// Defines the behavior of the recordset set.
    /// </summary>
    internal enum RsEditMode
    {
        /// <summary>
        /// default(RsEditMode) is eRead, the zero member.
        /// </summary>
        eRead,
        eEdit,
        eAddNew,
        eDelete
    }
    #endregion
}
