namespace sldtoolboxdata
{
    #region RsEditMode enum
    /// <summary>
    /// Defines the behavior of the recordset set.
    /// </summary>
    public enum RsEditMode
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
