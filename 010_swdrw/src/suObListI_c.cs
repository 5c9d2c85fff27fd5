/*
 * Opaque 8-byte native value, exactly the size of its single long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace swdrw
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct suObListI_c
    {
        private long data;
    }
}
