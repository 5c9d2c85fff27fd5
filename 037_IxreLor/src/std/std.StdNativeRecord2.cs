/*
 * A 64-byte struct; fifty-six bytes follow its Int64 without names.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord2
	{
		Int64 nativeData;
	}
}
