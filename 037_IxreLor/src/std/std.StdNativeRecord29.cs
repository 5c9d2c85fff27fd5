/*
 * A 56-byte struct with one Int64 at offset zero.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord29
	{
		Int64 nativeData;
	}
}
