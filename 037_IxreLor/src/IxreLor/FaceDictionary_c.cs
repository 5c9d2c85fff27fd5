/*
 * Maps integer keys to MultipleConvertEntityWrapper_w values using plain Dictionary behaviour.
 */
using System.Collections.Generic;

namespace IxreLor
{
    [System.Reflection.DefaultMember("Item")]
    public class FaceDictionary_c : System.Collections.Generic.Dictionary<int, MultipleConvertEntityWrapper_w>
    {
        public FaceDictionary_c() : base()
        {
        }
    }
}
