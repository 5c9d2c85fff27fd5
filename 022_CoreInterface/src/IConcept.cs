/*
 * Defines a contract whose implementers expose one read-only string, Name.
 */
namespace CoreInterface
{
    public interface IConcept
    {
        string Name { get; }
    }
}
