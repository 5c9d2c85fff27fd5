/*
 * Reserves 232 bytes for a native window class, with no managed members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 232)]
[NativeCppClass]
internal struct CWnd
{
	private long data;
}
