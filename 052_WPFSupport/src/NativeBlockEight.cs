/*
 * Eight opaque native bytes whose static release hook passes a block pointer to
 * Module1.DestroyBlockEight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WPFSupport;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlockEight
{
	private long data;

	[SpecialName]
	public static unsafe void ReleaseBlock(NativeBlockEight* block)
	{
		Module1.DestroyBlockEight(block);
	}
}
