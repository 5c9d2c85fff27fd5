/*
 * An internal 48-byte struct led by one Int64 field.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[CLSCompliant(false)]
internal unsafe struct suPtrMap {
	Int64 nativeData;
}
