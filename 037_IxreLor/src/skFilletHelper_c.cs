/*
 * A 176-byte struct with one Int64 leading the layout.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 176)]
[CLSCompliant(false)]
unsafe struct skFilletHelper_c
{
	Int64 nativeData;
}
