/*
 * The same 16-byte shape, marked unsafe and not CLS-compliant.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord5
{
	Int64 nativeData;
}
