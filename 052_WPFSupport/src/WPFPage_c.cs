/*
 * Public opaque 19328-byte native page, returned by pointer from WPFDve_c.WPFPage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DveSupport;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 19328)]
[UnsafeValueType]
[NativeCppClass]
public struct WPFPage_c
{
	private long data;
}
