/*
 * Opaque 304-byte native view class, with nothing readable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 304)]
[NativeCppClass]
internal struct CScrollView
{
	private long data;
}
