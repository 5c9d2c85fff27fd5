/*
 * Opaque 568-byte native view, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 568)]
[UnsafeValueType]
[NativeCppClass]
internal struct uiBaseView_c
{
	private long data;
}
