/*
 * Opaque 43-byte native block with no members readable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 43)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock43
{
	private long data;
}
