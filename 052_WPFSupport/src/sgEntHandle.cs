/*
 * Reserves 40 bytes for a native handle class, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct sgEntHandle
{
	private long data;
}
