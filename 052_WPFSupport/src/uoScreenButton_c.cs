/*
 * Reserves 64 bytes for a native button class, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct uoScreenButton_c
{
	private long data;
}
