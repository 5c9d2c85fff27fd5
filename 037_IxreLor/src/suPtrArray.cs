/*
 * A public partial 32-byte struct whose first field is an Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[CLSCompliant(false)]
public unsafe partial struct suPtrArray {
	Int64 nativeData;
}
