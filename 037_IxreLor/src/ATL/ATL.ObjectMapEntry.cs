/*
 * Same 8-byte shape; a by-value copy moves exactly that one Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[CLSCompliant(false)]
	unsafe struct ObjectMapEntry
	{
		Int64 nativeData;
	}
}
