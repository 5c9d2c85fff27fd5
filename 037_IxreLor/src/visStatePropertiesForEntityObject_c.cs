/*
 * A 56-byte struct that holds one Int64 at offset zero.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 56)]
[CLSCompliant(false)]
unsafe struct visStatePropertiesForEntityObject_c
{
	Int64 nativeData;
}
