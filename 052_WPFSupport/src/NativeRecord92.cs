/*
 * Reserves 92 bytes of native record data, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 92)]
[NativeCppClass]
internal struct NativeRecord92
{
	private int data;
}
