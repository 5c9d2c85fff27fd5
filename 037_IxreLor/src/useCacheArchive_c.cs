/*
 * Reserves 24 bytes, of which the first eight are declared.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[CLSCompliant(false)]
unsafe struct useCacheArchive_c
{
	Int64 nativeData;
}
