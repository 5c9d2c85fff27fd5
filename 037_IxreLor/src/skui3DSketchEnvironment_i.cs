/*
 * A public 8-byte struct sized exactly by its one Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[CLSCompliant(false)]
public unsafe struct skui3DSketchEnvironment_i
{
	Int64 nativeData;
}
