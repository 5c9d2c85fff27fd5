/*
 * A 16-byte sequential struct whose Int64 fills only its first half.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord1
{
	Int64 nativeData;
}
