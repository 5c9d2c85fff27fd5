/*
 * A 40-byte value type; no field names the 32 bytes past the Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
unsafe struct NativeRecord14
{
	Int64 nativeData;
}
