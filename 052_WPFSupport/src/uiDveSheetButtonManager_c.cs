/*
 * Opaque 584-byte native button manager, declared partial so other parts can add members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DveSupport;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 584)]
[NativeCppClass]
internal partial struct uiDveSheetButtonManager_c
{
	private long data;
}
