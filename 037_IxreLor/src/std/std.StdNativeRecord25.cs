/*
 * A 48-byte struct whose leading Int64 is its only field.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord25
	{
		Int64 nativeData;
	}
}
