/*
 * Opaque 4688-byte native view, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 4688)]
[UnsafeValueType]
[NativeCppClass]
internal struct uiModelView_c
{
	private long data;
}
