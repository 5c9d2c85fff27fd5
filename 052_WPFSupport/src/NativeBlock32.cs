/*
 * Opaque 32-byte native block, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock32
{
	private long data;
}
