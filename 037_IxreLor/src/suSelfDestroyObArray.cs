/*
 * Reserves 32 bytes, the first eight of them an Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[CLSCompliant(false)]
unsafe struct suSelfDestroyObArray
{
	Int64 nativeData;
}
