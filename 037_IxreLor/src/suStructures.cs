/*
 * Groups nine sequential value types from 8 to 112 bytes in size, each starting with one Int64
 * field.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

/// <summary>
/// Only su_CArchive is public; the rest of these default to internal.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 112)]
[CLSCompliant(false)]
public unsafe struct su_CArchive
{
	Int64 nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[CLSCompliant(false)]
unsafe struct su_CMapPtrToPtr
{
	Int64 nativeData;
}

/// <summary>
/// su_CObArray and su_CPtrArray share the same 32-byte size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[CLSCompliant(false)]
unsafe struct su_CObArray
{
	Int64 nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[CLSCompliant(false)]
unsafe partial struct su_CObList
{
	Int64 nativeData;
}

/// <summary>
/// su_CObject and su_CTime are 8 bytes, matching the Int64 exactly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[CLSCompliant(false)]
unsafe struct su_CObject
{
	Int64 nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[CLSCompliant(false)]
unsafe struct su_CPtrArray
{
	Int64 nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[CLSCompliant(false)]
unsafe struct su_CStringArray
{
	Int64 nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[CLSCompliant(false)]
unsafe struct su_CStringList
{
	Int64 nativeData;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[CLSCompliant(false)]
unsafe struct su_CTime
{
	Int64 nativeData;
}
