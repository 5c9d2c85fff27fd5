/*
 * A 40-byte struct whose Int64 covers the first eight bytes.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
unsafe struct visStateDataForComponent_c
{
	Int64 nativeData;
}
