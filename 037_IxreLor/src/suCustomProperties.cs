/*
 * Reserves 232 bytes, the first eight of them an Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 232)]
[CLSCompliant(false)]
unsafe struct suCustomProperties
{
	Int64 nativeData;
}
