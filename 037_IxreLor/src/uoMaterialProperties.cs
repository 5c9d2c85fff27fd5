/*
 * A 192-byte struct with one Int64 at offset zero.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 192)]
[CLSCompliant(false)]
unsafe struct uoMaterialProperties
{
	Int64 nativeData;
}
