/*
 * Eighty-four bytes laid out as a native C++ record, with no members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 84)]
[NativeCppClass]
internal struct NativeRecord84
{
	private int data;
}
