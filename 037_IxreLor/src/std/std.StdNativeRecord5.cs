/*
 * A 24-byte struct whose Int64 fills the first third.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord5
	{
		Int64 nativeData;
	}
}
