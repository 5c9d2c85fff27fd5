/*
 * Gives a native C++ class its 32-byte footprint, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct CDC
{
	private long data;
}
