/*
 * A 536-byte sequential struct led by one Int64 field.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 536)]
[CLSCompliant(false)]
unsafe struct suDocumentProperties
{
	Int64 nativeData;
}
