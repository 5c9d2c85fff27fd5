/*
 * A 16-byte struct; its Int64 covers the lower half.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord39
	{
		Int64 nativeData;
	}
}
