/*
 * Declares 16 bytes sequentially, of which the first eight are named.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord4
{
	Int64 nativeData;
}
