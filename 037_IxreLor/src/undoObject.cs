/*
 * A public 216-byte struct led by a single Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 216)]
[CLSCompliant(false)]
public unsafe struct undoObject
{
	Int64 nativeData;
}
