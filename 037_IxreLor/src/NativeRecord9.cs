/*
 * A 16-byte value type whose trailing eight bytes have no named field.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[CLSCompliant(false)]
unsafe struct NativeRecord9
{
	Int64 nativeData;
}
