/*
 * A public partial 72-byte struct that starts with an Int64.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 72)]
[CLSCompliant(false)]
public unsafe partial struct suObList
{
	Int64 nativeData;
}
