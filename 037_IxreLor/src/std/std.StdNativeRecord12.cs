/*
 * A 16-byte value type holding a single leading Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord12
	{
		Int64 nativeData;
	}
}
