/*
 * Reserves 24 bytes, of which the first eight are declared.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord17
	{
		Int64 nativeData;
	}
}
