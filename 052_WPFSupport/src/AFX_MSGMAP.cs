/*
 * Reserves 16 bytes for a native C++ class and exposes no members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct AFX_MSGMAP
{
	private long data;
}
