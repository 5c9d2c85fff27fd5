/*
 * Opaque 56-byte native list with nothing readable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct su_CPtrList
{
	private long data;
}
