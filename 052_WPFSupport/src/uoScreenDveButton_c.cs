/*
 * Opaque 80-byte native button, declared partial so other parts can add members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal partial struct uoScreenDveButton_c
{
	private long data;
}
