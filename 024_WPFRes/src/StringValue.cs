/*
 * Declares a delegate type for methods that take a string and return a double.
 */
namespace WPFRes
{
    public delegate double StringValue(string v);
}
