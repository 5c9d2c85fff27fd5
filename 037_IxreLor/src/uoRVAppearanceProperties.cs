/*
 * A 248-byte value type that leads with an Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 248)]
[CLSCompliant(false)]
unsafe struct uoRVAppearanceProperties
{
	Int64 nativeData;
}
