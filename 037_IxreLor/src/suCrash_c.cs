/*
 * A 16-byte struct declared with a trailing semicolon after its brace.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct suCrash_c
{
	Int64 nativeData;
};
