/*
 * Reserves 40 bytes in sequential order, starting with one Int64 field.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
unsafe struct NativeRecord13
{
	Int64 nativeData;
}
