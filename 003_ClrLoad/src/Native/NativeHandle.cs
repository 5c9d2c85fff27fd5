/*
 * Wraps an 8-byte native value laid out as a C++ class; Release hands its address to Module1.rf.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct NativeHandle
{
  private long handle;

  [SpecialName]
  public static void Release(NativeHandle* thisRef) => Module1.rf(thisRef);
}
