/*
 * Opaque 1224-byte native sheet that WPFDve_c passes to CloseSheet and the title-click handler.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DveSupport;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 1224)]
[UnsafeValueType]
[NativeCppClass]
internal struct WPFSheet_c
{
	private long data;
}
