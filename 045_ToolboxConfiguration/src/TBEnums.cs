namespace ToolboxConfiguration
{
    public static class TBEnums
    {
        /// <summary>
        /// How parts are made when a fastener is placed; stored as CreatePartMode in
        /// SW_ToolboxSettings and as CopyFileType in the registry.
        /// </summary>
        public enum CreatePartModes
        {
            SameConfigNameAsPart = 0,
            NewPart = 1,
            NewPartWithControlDrag = 2,
        }
    }
}
