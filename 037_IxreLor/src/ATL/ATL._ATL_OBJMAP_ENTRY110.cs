/*
 * Reserves 64 bytes, and no declared field covers those past the Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	[CLSCompliant(false)]
	unsafe struct _ATL_OBJMAP_ENTRY110
	{
		Int64 nativeData;
	}
}
