/*
 * Opaque 64-byte native value; its single long field spans only the first eight bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace swdrw
{
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    internal struct suObList
    {
        private long data;
    }
}
