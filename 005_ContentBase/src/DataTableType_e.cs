/*
 * Categories of data table; eUndefinedTable is zero and therefore the default.
 */
namespace ContentBase
{
    public enum DataTableType_e
    {
        eUndefinedTable,
        eMasterTable,
        eLengthTable,
        eCustomPropertyTable,
        eConfigTable,
        eOtherTable   
    };
}
