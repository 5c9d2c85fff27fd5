namespace sldtoolboxdata
{
    /// <summary>
    /// Describes the master table and field used to filter a dependent data table
    /// </summary>
    public class ConfigureDataSetRelation
    {
        private string _masterDataTableName;
        private string _dataEnabledFieldName;

        /// <summary>
        /// Fixed at construction. RefreshRelationData reads DataEnabledFieldName both from the
        /// master rows and in the dependent view's filter.
        /// </summary>
        public ConfigureDataSetRelation(string masterDataTableName, string dataEnabledFieldName)
        {
            _masterDataTableName = masterDataTableName;
            _dataEnabledFieldName = dataEnabledFieldName;
        }

        public string MasterDataTableName
        {
            get { return _masterDataTableName; }
        }

        public string DataEnabledFieldName
        {
            get { return _dataEnabledFieldName; }
        }
    }
}
