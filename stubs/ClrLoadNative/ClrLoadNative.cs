// Stand-in for the host CAD program's native side as seen by 003 (ClrLoad): the six native module
// loaders (16-byte objects), their constructors, the module statics that keep them, operator
// new/delete and the handle release. The constructors do no host work: they only build the object
// in the block they are given and hand it back.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct LoadAnnotationBase_c { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct LoadAsmFeatureBase_c { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct LoadContentBase_c { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct LoadRefGeomBase_c { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct LoadSheetMetalBase_c { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct LoadSketchBase_c { long nativeData; }

internal static unsafe partial class Module1
{
    // The loaded modules, set once by LoadUi_c.DoWork.
    internal static LoadAnnotationBase_c* cj;
    internal static LoadAsmFeatureBase_c* eg;
    internal static LoadContentBase_c* ik;
    internal static LoadRefGeomBase_c* ev;
    internal static LoadSheetMetalBase_c* fo;
    internal static LoadSketchBase_c* cv;

    internal static void* @new(ulong size)
    {
        byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL));
        for (ulong i = 0; i < size; i++)
            p[i] = 0;
        return p;
    }

    internal static void delete(void* p, ulong size)
    {
        if (p != null)
            Marshal.FreeHGlobal((IntPtr)p);
    }

    // Constructors of the module loaders.
    internal static LoadAnnotationBase_c* rq(LoadAnnotationBase_c* self) => self;
    internal static LoadAsmFeatureBase_c* rm(LoadAsmFeatureBase_c* self) => self;
    internal static LoadContentBase_c* rl(LoadContentBase_c* self) => self;
    internal static LoadRefGeomBase_c* rn(LoadRefGeomBase_c* self) => self;
    internal static LoadSheetMetalBase_c* ro(LoadSheetMetalBase_c* self) => self;
    internal static LoadSketchBase_c* rp(LoadSketchBase_c* self) => self;

    // Releases the native object a handle refers to: the handle is cleared.
    internal static void rf(Native.NativeHandle* handle) => *(long*)handle = 0;
}
