// Stand-in for the host CAD program's native side as seen by 052 (WPFSupport): the functions the
// native module imports (the page/sheet/dialog classes, ATL strings, Win32, CRT start-up) and the
// sheet functions WPFDve_c calls. They do no host work: constructors hand back the block they are
// given, memory is allocated and freed for real, everything else answers "nothing".
using System;
using System.Runtime.InteropServices;

internal static unsafe partial class Module1
{
    internal static Int32 InitCriticalSection(_RTL_CRITICAL_SECTION* p0, UInt32 p1, UInt32 p2) => default;
    internal static ATL.CAtlComModule* ComModuleConstruct(ATL.CAtlComModule* p0) => p0;
    internal static void ComModuleTerm(ATL.CAtlComModule* p0) { }
    internal static void ComModuleDestroy(ATL.CAtlComModule* p0) { }
    internal static void StringDestroy(ATL.j* p0) { }
    internal static ATL.j* StringConstruct(ATL.j* p0, Char* p1) => p0;
    internal static ATL.j* StringConstruct(ATL.j* p0, ATL.j* p1) => p0;
    internal static ATL.j* StringConstruct(ATL.j* p0) => p0;
    internal static void free(void* p0) => NativeMemory_c.Free(p0);
    internal static void delete(void* p0, System.UInt64 p1) => NativeMemory_c.Free(p0);
    /// <summary>
    /// Returns a zeroed block from NativeMemory_c.Alloc, where the C++ operator new leaves the
    /// memory uninitialized.
    /// </summary>
    internal static void* @new(System.UInt64 p0) => NativeMemory_c.Alloc(p0);
    internal static void DeleteSized(void* p0, System.UInt64 p1) => NativeMemory_c.Free(p0);
    internal static void UnitVectorDestroy(mgUnitVector_c* p0) { }
    internal static ATL.j* StringAssign(ATL.j* p0, Char* p1) => p0;
    internal static ATL.j* StringAssign(ATL.j* p0, ATL.j* p1) => p0;
    internal static Char* SimpleStringGet(ATL.k* p0) => default;
    internal static Int32 StringCompare(ATL.j* p0, Char* p1) => default;
    internal static void SimpleStringDestroy(ATL.k* p0) { }
    internal static ATL.k* SimpleStringConstruct(ATL.k* p0, ATL.IAtlStringMgr* p1) => p0;
    internal static void SelectorPageInit(uiSelectorPage_c* p0, Int32 p1) { }
    internal static void SelectorPageDestroy(uiSelectorPage_c* p0) { }
    internal static Int32 GdiObjectAttach(CGdiObject* p0, void* p1) => default;
    internal static Int32 DvePageCreate(uiDvePage_c* p0, UInt32 p1, UInt32 p2) => default;
    internal static uiDveSheet_c* DvePageGetSheet(uiDvePage_c* p0) => default;
    internal static uiDvePage_c* DvePageConstruct(uiDvePage_c* p0, DLGTEMPLATE* p1, uiModelDoc_c* p2, uoSelRequest_c* p3, blockType_e p4, Int32 p5, Int32* p6, Int32 p7, UInt32 p8, std.aq* p9) => p0;
    internal static void DvePageDestroy(uiDvePage_c* p0) { }
    internal static void DvePageSetFlag(uiDvePage_c* p0, Int32 p1) { }
    internal static CRuntimeClass* DvePageGetRuntimeClass() => default;
    internal static Int32 ButtonManagerSetButton(uiDveSheetButtonManager_c* p0, uiDveSheetButtonManager_c.button_e p1, UInt32* p2, UInt32 p3) => default;
    internal static Int32 ButtonManagerShowButton(uiDveSheetButtonManager_c* p0, uiDveSheetButtonManager_c.button_e p1, Int32 p2) => default;
    internal static Int32 ButtonManagerIsButtonShown(uiDveSheetButtonManager_c* p0, uiDveSheetButtonManager_c.button_e p1) => default;
    /// <summary>
    /// Always gives null and makes no bitmap, where Win32 CreateDIBSection creates the section and
    /// sets the bits pointer.
    /// </summary>
    internal static HBITMAP__* CreateDIBSection(HDC__* p0, tagBITMAPINFO* p1, System.UInt32 p2, void** p3, void* p4, System.UInt32 p5) => default;
    /// <summary>
    /// Posts nothing and always answers 0, which Win32 reports as failure.
    /// </summary>
    internal static Int32 PostMessageW(HWND__* p0, System.UInt32 p1, System.UInt64 p2, System.Int64 p3) => default;
    /// <summary>
    /// Leaves the rectangle untouched and returns 0, where Win32 fills it with the window's screen
    /// coordinates.
    /// </summary>
    internal static Int32 GetWindowRect(HWND__* p0, tagRECT* p1) => default;
    /// <summary>
    /// Gives null here, where Win32 returns a device context for the window's client area.
    /// </summary>
    internal static HDC__* GetDC(HWND__* p0) => default;
    internal static modelDocInterface_c* ModelDocInterfaceConstruct(modelDocInterface_c* p0, uiModelDoc_c* p1) => p0;
    internal static uiModelView_c* ModelDocInterfaceGetView(modelDocInterface_c* p0) => default;
    internal static void ModelDocInterfaceDestroy(modelDocInterface_c* p0) { }
    internal static mgVector_c* VectorCopy(mgVector_c* p0, mgVector_c* p1) => p0;
    internal static void VectorDestroy(mgVector_c* p0) { }
    internal static PWInterface_c* PWInterfaceConstruct(PWInterface_c* p0) => p0;
    internal static void PWInterfaceDestroy(PWInterface_c* p0) { }
    internal static void PWInterfaceSet(PWInterface_c* p0, Int32 p1, Int32 p2) { }
    internal static CDC* DcFromHandle(HDC__* p0) => default;
    internal static Int32 DialogRegistryOpen(suDialogRegistry_c* p0) => default;
    internal static Int32 DialogRegistryRead(suDialogRegistry_c* p0, ATL.j* p1, Int32* p2) => default;
    internal static Int32 DialogRegistryWrite(suDialogRegistry_c* p0, ATL.j* p1, Int32 p2) => default;
    internal static Int32 DveDialogPreTranslate(uiDveDialog_c* p0, tagMSG* p1) => default;
    internal static void delete(void* p0) => NativeMemory_c.Free(p0);
    internal static Int32 GetDeviceCaps(HDC__* p0, Int32 p1) => default;
    internal static uiDveSheet_c* DveSheetConstruct(uiDveSheet_c* p0, uiModelFrame_c* p1) => p0;
    internal static void DveSheetDestroy(uiDveSheet_c* p0) { }
    internal static Int32 DveSheetAddPage(uiDveSheet_c* p0, uiDvePage_c* p1) => default;
    internal static Int32 DveSheetCreate(uiDveSheet_c* p0, Int32 p1, uiDynamicVisualEditorView_c* p2) => default;
    internal static uiDvePage_c* DveSheetGetActivePage(uiDveSheet_c* p0) => default;
    internal static CScrollView* DveSheetGetView(uiDveSheet_c* p0) => default;
    internal static Int32 DveSheetPreTranslate(uiDveSheet_c* p0, tagMSG* p1) => default;
    internal static void DveSheetSetFlag(uiDveSheet_c* p0, Int32 p1) { }
    internal static void DveSheetUpdate(uiDveSheet_c* p0) { }
    internal static void DveSheetRefresh(uiDveSheet_c* p0) { }
    internal static ATL.IAtlStringMgr* AfxGetStringManager() => default;
    internal static void SelectorDialogDestroy(uiSelectorDialog_c* p0) { }
    internal static void PointDestroy(mgPoint_c* p0) { }
    internal static void WndOnDestroy(CWnd* p0) { }
    /// <summary>
    /// Also leaves the rectangle as it is and returns 0, where Win32 fills it with the client area.
    /// </summary>
    internal static Int32 GetClientRect(HWND__* p0, tagRECT* p1) => default;
    internal static CFrameWnd* BaseViewGetFrame(uiBaseView_c* p0) => default;
    internal static uoScreenDveButton_c* ScreenDveButtonConstruct(uoScreenDveButton_c* p0, uiDveSheet_c* p1, uoScreenDveButton_c.type_e p2) => p0;
    /// <summary>
    /// Always 0, so no point ever lies inside a rectangle, unlike Win32, which tests the point.
    /// </summary>
    internal static Int32 PtInRect(tagRECT* p0, tagPOINT p1) => default;
    internal static Int32 ReleaseDC(HWND__* p0, HDC__* p1) => default;
    internal static Int32 EnableWindow(HWND__* p0, Int32 p1) => default;
    internal static Int32 __FrameUnwindFilter(_EXCEPTION_POINTERS* p0) => default;
    internal static void _Init_thread_wait_v2() { }
    internal static void _Init_thread_notify() { }
    internal static void _Init_thread_unlock() { }
    internal static void _Init_thread_lock() { }
    internal static void** __current_exception_context() => default;
    /// <summary>
    /// Returns to the caller, where std::terminate ends the process.
    /// </summary>
    internal static void terminate() { }
    internal static void** __current_exception() => default;
    internal static void* _getFiberPtrId() => default;
    internal static void _cexit() { }
    /// <summary>
    /// Returns at once instead of suspending the thread.
    /// </summary>
    internal static void Sleep(UInt32 p0) { }
    /// <summary>
    /// Returns, where the CRT abort ends the process.
    /// </summary>
    internal static void abort() { }
    internal static void __security_init_cookie() { }}

internal static unsafe partial class Module1
{
    // CRT start-up state of the module.
    internal static delegate*<void>* to;
    internal static delegate*<void>* ts;
    internal static ulong tp;
    internal static bool ua, ud, ug, ty;
    internal static int ub;
    internal static int __scrt_native_dllmain_reason = -1;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    static object s_lockObject;

    internal static int _atexit_m(delegate*<void> handler)
    {
        AppDomain.CurrentDomain.ProcessExit += (s, e) => handler();
        return 0;
    }
    internal static void ux() { }
    internal static void _app_exit_callback() { }
    internal static void _exit_callback() { }
    internal static bool ahj() => false;
    internal static bool ahk() => false;
    internal static void ahn() { }
    internal static void aib(b.LanguageSupport* support) { }
    internal static void aie() { }
    internal static void agp(object value) => s_lockObject = value;
    internal static object agq() => s_lockObject;
    internal static void agr() => s_lockObject = null;
    internal static AFX_MSGMAP* agg() => null;
    // A sheet was resized; a page applies its values.
    internal static void agc(WPFSheet_c* sheet) { }
    internal static void afk(WPFPage_c* page) { }
    /// <summary>The managed page hosted in a native page: the one its WPFDve_c holds.</summary>
    internal static DveSupport.DVEPage_c afy(WPFSheet_c* sheet, uiDvePage_c* page)
    {
        return page == null || *(long*)page == 0 ? null : GetDveObject((ap*)page).DvePage;
    }

    // The sheet functions WPFDve_c calls.
    internal static void CloseSheet(WPFSheet_c* sheet) { }
    internal static void HandleSheetTitleClicked(uiDveSheet_c* sheet) { }
    internal static bool EnablePageButton(WPFPage_c* page, int buttonType, bool enable) => false;
    internal static void SetPageOption(WPFPage_c* page, string option, int value) { }
    internal static IntPtr PageWindow(WPFPage_c* page) => IntPtr.Zero;
    internal static void DestroyBlockEight(NativeBlockEight* block) { }
}

/// <summary>Native memory: zeroed blocks from the process heap.</summary>
internal static unsafe class NativeMemory_c
{
    internal static void* Alloc(ulong size)
    {
        byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL));
        for (ulong i = 0; i < size; i++)
            p[i] = 0;
        return p;
    }

    internal static void Free(void* p)
    {
        if (p != null)
            Marshal.FreeHGlobal((IntPtr)p);
    }
}
