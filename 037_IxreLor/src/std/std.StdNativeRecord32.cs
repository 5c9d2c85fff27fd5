/*
 * Reserves 16 bytes behind one leading Int64 field.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord32
	{
		Int64 nativeData;
	}
}
