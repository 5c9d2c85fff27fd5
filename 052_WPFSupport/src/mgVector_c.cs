/*
 * Twenty-four bytes of native vector data whose static release hook passes a vector pointer to
 * Module1.VectorDestroy.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[UnsafeValueType]
internal struct mgVector_c
{
	private double data;

	[SpecialName]
	public static unsafe void ReleaseVector(mgVector_c* vector)
	{
		Module1.VectorDestroy(vector);
	}
}
