/*
 * Reserves 16 bytes; only the first eight are declared.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord44
	{
		Int64 nativeData;
	}
}
