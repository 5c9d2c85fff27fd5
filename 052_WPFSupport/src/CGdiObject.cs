/*
 * Holds 16 opaque bytes matching a native C++ class, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CGdiObject
{
	private long data;
}
