/*
 * Reserves 17656 bytes for a native dialog, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 17656)]
[UnsafeValueType]
[NativeCppClass]
internal struct uiSelectorDialog_c
{
	private long data;
}
