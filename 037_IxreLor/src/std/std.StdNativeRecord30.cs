/*
 * A 96-byte value type that leads with a single Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 96)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord30
	{
		Int64 nativeData;
	}
}
