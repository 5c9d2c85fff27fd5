/*
 * Reserves 16 bytes; no field names the upper eight.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord13
	{
		Int64 nativeData;
	}
}
