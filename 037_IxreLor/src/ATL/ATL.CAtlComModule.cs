/*
 * Declares a 72-byte value type with one Int64 at offset zero.
 */
using System;
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 72)]
	[CLSCompliant(false)]
	unsafe struct CAtlComModule
	{
		Int64 nativeData;
	}
}
