/*
 * Reserves 120 bytes; only the first eight are a field.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 120)]
[CLSCompliant(false)]
unsafe struct undoObjectList
{
	Int64 nativeData;
}
