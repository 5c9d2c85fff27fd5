/*
 * A public 32-byte struct with one Int64 at offset zero.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[CLSCompliant(false)]
public unsafe struct suObArray
{
	Int64 nativeData;
}
