/*
 * Reserves 24 bytes, starting with one Int64 field.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord4
	{
		Int64 nativeData;
	}
}
