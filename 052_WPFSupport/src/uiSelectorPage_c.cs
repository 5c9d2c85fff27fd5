/*
 * Opaque 17608-byte native page, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 17608)]
[UnsafeValueType]
[NativeCppClass]
internal struct uiSelectorPage_c
{
	private long data;
}
