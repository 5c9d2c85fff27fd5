/*
 * Same 8-byte layout: one Int64 and no padding after it.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[CLSCompliant(false)]
unsafe struct NativeRecord11
{
	Int64 nativeData;
}
