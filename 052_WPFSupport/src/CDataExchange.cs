/*
 * Holds 24 opaque bytes so pointers to this native C++ class line up.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CDataExchange
{
	private long data;
}
