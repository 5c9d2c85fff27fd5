/*
 * Another 40-byte block whose first eight bytes are an Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
unsafe struct NativeRecord16
{
	Int64 nativeData;
}
