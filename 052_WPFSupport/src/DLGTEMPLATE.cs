/*
 * An 18-byte native template, freed with that same byte count in WPFDve_c.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 18)]
[UnsafeValueType]
[NativeCppClass]
internal struct DLGTEMPLATE
{
	private short data;
}
