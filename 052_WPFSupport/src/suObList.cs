/*
 * Reserves 72 bytes for a native list class, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct suObList
{
	private long data;
}
