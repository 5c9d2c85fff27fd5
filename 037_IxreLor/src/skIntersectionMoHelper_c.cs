/*
 * Reserves 24 bytes, of which the first eight form an Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[CLSCompliant(false)]
unsafe struct skIntersectionMoHelper_c
{
	Int64 nativeData;
}
