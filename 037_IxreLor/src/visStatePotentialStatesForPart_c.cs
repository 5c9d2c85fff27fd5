/*
 * A 104-byte struct; only its first eight bytes are named.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 104)]
[CLSCompliant(false)]
unsafe struct visStatePotentialStatesForPart_c
{
	Int64 nativeData;
}
