/*
 * Opaque 8-byte native value held entirely in one private long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace swdrw
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct su_CObject
    {
        private long data;
    }
}
