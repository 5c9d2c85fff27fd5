/*
 * Reserves 32 bytes behind a single named Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[CLSCompliant(false)]
unsafe struct visStateNameHelper_c
{
	Int64 nativeData;
}
