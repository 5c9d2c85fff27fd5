/*
 * Reserves an odd 27 bytes, so the declared Size sets its length.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 27)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock27
{
	private long data;
}
