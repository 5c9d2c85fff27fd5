/*
 * A public 40-byte struct; only the first eight bytes are a declared field.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
public unsafe struct NativeRecord12
{
	Int64 nativeData;
}
