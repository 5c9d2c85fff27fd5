/*
 * Holds 32 bytes laid out as a native array class, with no members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct suObArray
{
	private long data;
}
