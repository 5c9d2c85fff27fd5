/*
 * Reserves 17680 bytes for a native dialog, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DveSupport;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 17680)]
[UnsafeValueType]
[NativeCppClass]
internal struct uiDveDialog_c
{
	private long data;
}
