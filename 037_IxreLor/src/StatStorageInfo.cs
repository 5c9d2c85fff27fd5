/*
 * An 80-byte sequential struct with one Int64 at offset zero.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80)]
[CLSCompliant(false)]
unsafe struct StatStorageInfo
{
	Int64 nativeData;
}
