/*
 * An 80-byte sequential struct with a single named field.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 80)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord27
	{
		Int64 nativeData;
	}
}
