/*
 * Signature for a callback that maps one input string to an output string.
 */
namespace ContentBase
{
    public delegate string TranslateStringDelegate(string sInput);
}
