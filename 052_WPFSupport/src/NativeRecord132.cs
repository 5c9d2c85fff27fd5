/*
 * Reserves 132 bytes of native record data, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 132)]
[NativeCppClass]
internal struct NativeRecord132
{
	private int data;
}
