namespace ralrovik
{
    /// <summary>
    /// What the browser database says about one toolbox part: where it sits in the standard's
    /// category tree, its files, tables and the properties written into its dataset. The
    /// converters fill it from the database records; flags the properties table stores as text are
    /// kept as text ("True"/"False").
    /// </summary>
    public class FastenerSpecs
    {
        // category tree: standard, category and fastener type ids, and the fastener's name
        public string Category1 = string.Empty;
        public string Category2 = string.Empty;
        public string Category3 = string.Empty;
        public string CategoryName = string.Empty;
        // ids of a flexible apply-to mode (ConvertDb)
        public string CatID = string.Empty;
        public string TypeID = string.Empty;
        public string pageID = string.Empty;

        public string fileName = string.Empty;
        public string IAltFilename = string.Empty;
        public string iTitle = string.Empty;
        public string PartNumberID = string.Empty;
        public string Standard = string.Empty;
        public string StdPrefix = string.Empty;
        public string Unit = string.Empty;
        public string CfgTableName = string.Empty;
        public string DataTableName = string.Empty;
        public string OrderBy = string.Empty;
        public string ComponentType = string.Empty;

        public string Enabled = "True";
        public string IsUserPart = "False";
        public string hasStackComponent = string.Empty;
        public bool IsToolbox;
        public bool IsSmartFastener;
        public bool IsCustomConfigName;
        public bool IsCustomDesignation;
    }
}
