/*
 * Another 16-byte sequential struct with one Int64 field.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord14
	{
		Int64 nativeData;
	}
}
