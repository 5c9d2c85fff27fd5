/*
 * Opaque 140-byte native record with nothing readable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 140)]
[NativeCppClass]
internal struct NativeRecord140
{
	private int data;
}
