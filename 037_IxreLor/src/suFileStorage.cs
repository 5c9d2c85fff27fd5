/*
 * A public partial 128-byte struct that nests three 8-byte types, each one Int64 wide.
 */
using System;
using System.Runtime.InteropServices;

using IxreLor;
using CoreInterface;

[StructLayout(LayoutKind.Sequential, Size = 128)]
[CLSCompliant(false)]
public unsafe partial struct suFileStorage
{
	Int64 nativeData;

	/// <summary>
	/// Each nested type is exactly one Int64, so it fits in a single 64-bit slot.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[CLSCompliant(false)]
	public unsafe struct EnsureCleanup
	{
		Int64 nativeData;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[CLSCompliant(false)]
	public unsafe struct EnsureCleanupStream
	{
		Int64 nativeData;
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[CLSCompliant(false)]
	public unsafe struct EnsureCleanupStreamAndChildStorage
	{
		Int64 nativeData;
	}
}
