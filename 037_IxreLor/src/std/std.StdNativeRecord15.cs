/*
 * A 16-byte block whose only named field is an Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord15
	{
		Int64 nativeData;
	}
}
