/*
 * Opaque 108-byte native record with nothing readable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 108)]
[NativeCppClass]
internal struct NativeRecord108
{
	private int data;
}
