/*
 * Eight opaque bytes laid out as a native C++ class, with no members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CObject
{
	private long data;
}
