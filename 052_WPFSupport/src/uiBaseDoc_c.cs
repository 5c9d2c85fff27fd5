/*
 * Public but not CLS-compliant opaque 1328-byte native document, declared partial so other parts
 * can extend it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 1328)]
[UnsafeValueType]
[NativeCppClass]
[CLSCompliant(false)]
public partial struct uiBaseDoc_c
{
	private long data;
}
