/*
 * Kinds of custom property: color, input or choice list, numbered from zero.
 */
namespace ContentBase
{
    public enum CustomPropertyType
    {
        eColor = 0,
        eInput = 1,
        eChoiceList = 2
    }

}
