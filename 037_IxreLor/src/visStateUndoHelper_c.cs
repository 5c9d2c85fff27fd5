/*
 * Reserves 48 bytes, the first eight of them an Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[CLSCompliant(false)]
unsafe struct visStateUndoHelper_c
{
	Int64 nativeData;
}
