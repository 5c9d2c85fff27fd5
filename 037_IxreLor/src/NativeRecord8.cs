using System;
using System.Runtime.InteropServices;

/// <summary>
/// Holds one Int64 inside a 16-byte sequential layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord8
{
	Int64 nativeData;
}
