/*
 * Another 48-byte block that starts with one Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord26
	{
		Int64 nativeData;
	}
}
