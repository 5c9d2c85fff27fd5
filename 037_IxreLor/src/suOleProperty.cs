/*
 * Reserves 96 bytes; the Int64 names only the first eight.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 96)]
[CLSCompliant(false)]
unsafe struct suOleProperty
{
	Int64 nativeData;
}
