/*
 * Reserves 16 bytes; the Int64 sits at offset zero, followed by eight unnamed bytes.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord2
{
	Int64 nativeData;
}
