/*
 * Declares exactly eight bytes, made up of one Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord36
	{
		Int64 nativeData;
	}
}
