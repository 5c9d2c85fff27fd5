using System;
using System.Runtime.InteropServices;

/// <summary>
/// Size 72 covers the whole native list; the field only fixes alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[CLSCompliant(false)]
public unsafe struct suObList
{
	Int64 nativeData;
}
