/*
 * Reserves 100 bytes of native record data, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 100)]
[NativeCppClass]
internal struct NativeRecord100
{
	private int data;
}
