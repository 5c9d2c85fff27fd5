/*
 * Holds 116 bytes laid out as a native C++ record, with no members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 116)]
[NativeCppClass]
internal struct NativeRecord116
{
	private int data;
}
