/*
 * Reserves 6384 bytes for a native frame, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 6384)]
[UnsafeValueType]
[NativeCppClass]
internal struct uiModelFrame_c
{
	private long data;
}
