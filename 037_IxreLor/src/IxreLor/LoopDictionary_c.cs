/*
 * Maps each MultipleConvertEntityWrapper_w key to a list of them, using plain Dictionary behaviour
 * and the key type's own equality.
 */
using System.Collections.Generic;

namespace IxreLor
{
    [System.Reflection.DefaultMember("Item")]
    public class LoopDictionary_c : System.Collections.Generic.Dictionary<MultipleConvertEntityWrapper_w, System.Collections.Generic.List<MultipleConvertEntityWrapper_w>>
    {
        public LoopDictionary_c() : base()
        {
        }
    }
}
