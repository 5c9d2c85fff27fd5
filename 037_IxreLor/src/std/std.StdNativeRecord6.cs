/*
 * An 88-byte struct; eighty bytes follow its Int64 unnamed.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 88)]
	[CLSCompliant(false)]
	unsafe struct StdNativeRecord6
	{
		Int64 nativeData;
	}
}
