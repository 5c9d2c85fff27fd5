/*
 * Reserves 40 bytes; only the leading Int64 is declared.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
unsafe struct sgSlotHandle
{
	Int64 nativeData;
}
