/*
 * An 88-byte sequential struct with one leading Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 88)]
[CLSCompliant(false)]
unsafe struct visStateDataHelper_c
{
	Int64 nativeData;
}
