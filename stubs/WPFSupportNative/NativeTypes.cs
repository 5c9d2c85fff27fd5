// Stand-in for the host CAD program's native types as seen by 052 (WPFSupport): ATL strings, the
// C++/CLI module start-up types, Win32 handles and the host's selection/popup/view classes the
// module imports name. Opaque: only pointers to them are held and handed back to the functions in
// NativeFunctions.cs.
using System;
using System.Runtime.InteropServices;

namespace ATL
{
    internal struct j { long nativeData; }
    internal struct k { long nativeData; }
    internal struct IAtlStringMgr { long nativeData; }
    internal struct CAtlComModule { long nativeData; }
}

namespace std
{
    internal struct aq { long nativeData; }
    internal struct an { long nativeData; }
    internal struct ao { long nativeData; }
}

namespace c { internal struct __clr_placement_new_t { byte nativeData; } }
namespace d { internal struct __clr_placement_new_t { byte nativeData; } }

/// <summary>The C++/CLI module's load support.</summary>
namespace b
{
    internal enum Progress { NotStarted, Started, Finished }

    internal struct LanguageSupport { long nativeData; }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; private set; }
    }

    /// <summary>Runs the module's unload handlers when the domain unloads.</summary>
    internal class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        internal void AddHandler(EventHandler handler)
        {
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
    }

    internal class ThisModule { }
}

/// <summary>A GCHandle slot of the module's load support (8 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct bd { long nativeData; }

/// <summary>The slot of a native page that holds the GCHandle of its WPFDve_c (8 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ap { long nativeData; }

internal struct HWND__ { int unused; }
internal struct HDC__ { int unused; }
internal struct tagMSG { long nativeData; }
internal struct uoSelectedObj_c { long nativeData; }
internal struct uoSelRequest_c { long nativeData; }
internal struct uiPopup_c { long nativeData; }
internal struct uiDynamicVisualEditorView_c { long nativeData; }
internal struct uiBaseDataCoupler_c { long nativeData; }
internal struct _RTL_CRITICAL_SECTION { long nativeData; }
internal struct _EXCEPTION_POINTERS { long nativeData; }
internal enum blockType_e { }
internal enum __scrt_native_startup_state { uninitialized, initializing, initialized }

internal partial struct uiDveSheetButtonManager_c
{
    internal enum button_e { OK, Cancel, Preview, Help, Pin }
}

internal partial struct uoScreenDveButton_c
{
    internal enum type_e { }
}

/// <summary>A model document: feature comments are edited in the host's own dialog.</summary>
public unsafe partial struct uiBaseDoc_c
{
    public static void editFeatureComments(uiDvePage_c* page, moFeature_c* feature) { }
    public static void deleteFeatureComments(uiDvePage_c* page, moFeature_c* feature) { }
    public static void RedrawViews(uiBaseDoc_c* doc) { }
}
