/*
 * Holds a single name and value pair attached to a component.
 */
namespace cw5UDTDEF
{
    [System.Serializable()]
    public class clsIDFProperty
    {
        public string Name;
        public string Value;
    }
}
