/*
 * Public, non-CLS-compliant 19264-byte native page; WPFDve_c.DvePagePtr reinterprets its page
 * pointer as this type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DveSupport;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 19264)]
[UnsafeValueType]
[NativeCppClass]
[CLSCompliant(false)]
public struct uiDvePage_c
{
	private long data;
}
