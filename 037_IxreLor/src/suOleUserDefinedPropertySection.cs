/*
 * A 144-byte struct with a single leading Int64.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 144)]
[CLSCompliant(false)]
unsafe struct suOleUserDefinedPropertySection
{
	Int64 nativeData;
}
