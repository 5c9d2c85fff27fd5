using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

/// <summary>
/// 48 bytes, which is six longs. Only the first long is declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct CRuntimeClass
{
	private long data;
}
