/*
 * Reserves 40 bytes; the Int64 names only the first eight.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord24
	{
		Int64 nativeData;
	}
}
