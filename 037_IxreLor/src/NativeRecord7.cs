using System;
using System.Runtime.InteropServices;

/// <summary>
/// Reserves 16 bytes; a copy by value moves all sixteen.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord7
{
	Int64 nativeData;
}
