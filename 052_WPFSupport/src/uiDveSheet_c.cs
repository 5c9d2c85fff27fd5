/*
 * Native sheet of 1216 bytes; WPFDve_c casts its sheet pointer to this type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DveSupport;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 1216)]
[UnsafeValueType]
[NativeCppClass]
internal struct uiDveSheet_c
{
	private long data;
}
