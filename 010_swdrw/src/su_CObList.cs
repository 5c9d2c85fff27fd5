/*
 * Opaque 56-byte native value; its single long field spans only the first eight bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace swdrw
{
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    internal struct su_CObList
    {
        private long data;
    }
}
