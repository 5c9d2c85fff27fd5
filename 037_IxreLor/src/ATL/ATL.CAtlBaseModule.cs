/*
 * Reserves a 96-byte sequential block; its Int64 field fills the first eight.
 */
using System;
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 96)]
	[CLSCompliant(false)]
	unsafe struct CAtlBaseModule
	{
		Int64 nativeData;
	}
}
