/*
 * Holds 40 bytes, and its leading Int64 is its only named field.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
unsafe struct NativeRecord15
{
	Int64 nativeData;
}
