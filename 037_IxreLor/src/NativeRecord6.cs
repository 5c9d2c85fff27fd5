/*
 * A 16-byte struct that imports only System and its interop namespace.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord6
{
	Int64 nativeData;
}
