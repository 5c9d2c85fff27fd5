/*
 * Opaque 120-byte native registry with nothing readable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct suDialogRegistry_c
{
	private long data;
}
