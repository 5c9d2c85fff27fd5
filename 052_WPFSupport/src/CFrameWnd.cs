/*
 * Opaque native class of 472 bytes, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 472)]
[UnsafeValueType]
[NativeCppClass]
internal struct CFrameWnd
{
	private long data;
}
