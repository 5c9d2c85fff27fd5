/*
 * Kind of model feature involved: none, suppression state or dimension.
 */
namespace ContentBase
{
    public enum ModelFeatureType
    {
        eNone,
        eSuppression,
        eDimension
    }
}
