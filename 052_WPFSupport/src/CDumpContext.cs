/*
 * Reserves 16 bytes for a native class that has no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CDumpContext
{
	private long data;
}
