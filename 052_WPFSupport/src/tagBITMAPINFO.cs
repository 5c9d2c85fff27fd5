/*
 * Forty-four bytes of native bitmap info data, marked as an unsafe value type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
[UnsafeValueType]
internal struct tagBITMAPINFO
{
	private int data;
}
