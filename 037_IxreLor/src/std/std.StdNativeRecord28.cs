/*
 * Reserves 48 bytes, the first eight of them an Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord28
	{
		Int64 nativeData;
	}
}
