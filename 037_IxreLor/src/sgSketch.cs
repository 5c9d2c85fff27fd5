/*
 * A public 1512-byte struct, the largest here; its Int64 field is private.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1512)]
[CLSCompliant(false)]
public unsafe struct sgSketch
{
	private System.Int64 nativeData;
}
