/*
 * A 16-byte struct with a single Int64 and eight bytes of padding.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord3
{
	Int64 nativeData;
}
