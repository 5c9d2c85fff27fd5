/*
 * Module1 is one static class that lets native dialog, sheet and page objects, passed in as raw
 * pointers, be served from managed code. It has four main jobs. First, it supplies fixed answers
 * for the selector-page, DVE dialog, DVE page and WPF page callbacks. Second, it sizes a hosted
 * WPF page from the desired heights of its layout panels. Third, it keeps managed objects and
 * strings behind GCHandles stored as 8-byte values in native memory, and maintains a
 * reference-counted lock object. Fourth, it drives module load and unload:
 * InitializeLanguageSupport counts the load in ub and records a failure message for each stage,
 * while OnDomainUnload and CleanupOnLoadFailure undo the count and run the exit callbacks.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;

internal unsafe partial class Module1
{
    /// <summary>
    /// End of the app-domain exit list; _initatexit_app_domain sets it equal to the begin pointer,
    /// so a freshly set up list holds no entries.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw address of a GCHandle for the lock object; GetLockHandle treats null as "no handle" and
    /// SetLockObject clears it before installing a new object.
    /// </summary>
    [FixedAddressValueType]
    internal static void* lockHandle;

    /// <summary>
    /// Number of outstanding lock references; IncrementLockRef restarts it at 0 whenever it creates
    /// a new lock object, and DecrementLockRef calls agr when it drops back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 lockRefCount;

    /// <summary>
    /// Capacity of the app-domain exit list in entries; set to 32, which is how many 8-byte pointer
    /// slots fit in the 256-byte block allocated for the list on a 64-bit process.
    /// </summary>
    [FixedAddressValueType]
    internal static UInt64 __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list, stored as the result of EncodePointer rather than the raw
    /// address, so any reader has to pass it through DecodePointer before dereferencing it.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Set to 1 by an interlocked swap in OnDomainUnload so the unload work runs only once;
    /// ClearUnloadStarted puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 unloadStarted;

    /// <summary>
    /// Progress marker for one of four initialization stages; each of the four is put back to
    /// NotStarted only by its matching Reset method.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress secondInitProgress;

    [FixedAddressValueType]
    internal static b.Progress fourthInitProgress;

    /// <summary>
    /// OnDomainUnload does nothing while this is 0; ClearModuleInitialized resets it.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 moduleInitialized;

    /// <summary>
    /// Cleared by ClearStartupFlag; nothing else in this class reads or sets it.
    /// </summary>
    [FixedAddressValueType]
    internal static Boolean startupFlag;

    [FixedAddressValueType]
    internal static b.Progress firstInitProgress;

    [FixedAddressValueType]
    internal static b.Progress thirdInitProgress;

    /// <summary>
    /// Windows API that reverses EncodePointer; needed before using any exit-list pointer stored by
    /// the _initatexit methods.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint="DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    public extern static void* DecodePointer(void* _Ptr);
        
    /// <summary>
    /// Windows API that transforms a pointer so the stored value is not the plain address; the
    /// result must go through DecodePointer to be usable.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    public extern static void* EncodePointer(void* _Ptr);
        
    /// <summary>
    /// Takes no action; the memory at A_0 and A_1 is left untouched.
    /// </summary>
    internal static void delete(void* A_0, void* A_1, d.__clr_placement_new_t A_2)
    {
    }

    internal static void RegisterExitCallback()
    {
        _atexit_m(&ux);
    }

    internal static void delete(void* A_0, void* A_1, c.__clr_placement_new_t A_2)
    {
    }

    internal static void ObjectSerialize(CObject* i, CArchive* ar)
    {
    }

    internal static void FreeObject(void* p)
    {
        delete(p);
    }

    internal static void ObjectAssertValid(CObject* i)
    {
    }

    internal static void ObjectDump(CObject* i, CDumpContext* dc)
    {
    }

    internal static void WndDoDataExchange(CWnd* i, CDataExchange* pDX)
    {
    }

    internal static void DveSheetOnMessage(uiDveSheet_c* i, UInt32 msg)
    {
    }

    /// <summary>
    /// Reports list state 0 for every page, whatever whichList is.
    /// </summary>
    internal static Int32 SelectorPageGetListState(uiSelectorPage_c* i, Int32 whichList)
    {
        return 0;
    }

    /// <summary>
    /// Accepts every selected object: returns 1 without reading selObj or whichList.
    /// </summary>
    internal static Int32 SelectorPageAcceptObject(uiSelectorPage_c* i, uoSelectedObj_c* selObj, Int32 whichList)
    {
        return 1;
    }

    /// <summary>
    /// Reports initialization as successful (1) without touching the page.
    /// </summary>
    internal static Int32 SelectorPageOnInit(uiSelectorPage_c* i)
    {
        return 1;
    }

    internal static void SelectorPageOnActivate(uiSelectorPage_c* i)
    {
    }

    internal static void SelectorPageOnDeactivate(uiSelectorPage_c* i)
    {
    }

    internal static Int32 SelectorPageGetMode(uiSelectorPage_c* i)
    {
        return 0;
    }

    /// <summary>
    /// Reports a count of 0 for every page.
    /// </summary>
    internal static Int32 SelectorPageGetCount(uiSelectorPage_c* i)
    {
        return 0;
    }

    internal static void SelectorPageReset(uiSelectorPage_c* i)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean SelectorPageIsEmpty(uiSelectorPage_c* i)
    {
        // Reports the page as not empty for every page.
        return false;
    }

    internal static void SelectorPageClear(uiSelectorPage_c* i)
    {
    }

    internal static Int32 SelectorPageGetActiveList(uiSelectorPage_c* i)
    {
        return 0;
    }

    internal static void SelectorPageSetList(uiSelectorPage_c* i, suObList* selFaceListIn, Int32 whichListIn)
    {
    }

    /// <summary>
    /// Returns 1 without writing through nID, nFlags or point, so callers reading them back see the
    /// values they passed in.
    /// </summary>
    internal static Int32 SelectorPageOnContextMenu(uiSelectorPage_c* i, UInt32* nID, UInt32* nFlags, CPoint* point)
    {
        return 1;
    }

    /// <summary>
    /// Reports dialog initialization as successful (1).
    /// </summary>
    internal static Int32 SelectorDialogOnInit(uiSelectorDialog_c* i)
    {
        return 1;
    }

    internal static void SelectorDialogOnClose(uiSelectorDialog_c* i, Int16 reason)
    {
    }

    internal static void DveDialogNotify1(uiDveDialog_c* i)
    {
    }

    internal static void DveDialogNotify2(uiDveDialog_c* i)
    {
    }

    internal static void DveDialogClose(uiDveDialog_c* i, Int32 bKillIfPinned)
    {
    }

    /// <summary>
    /// Every DveDialogQueryN method in this class, from 1 to 20, returns a fixed 0 and never reads
    /// i.
    /// </summary>
    internal static Int32 DveDialogQuery1(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery2(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static void DveDialogOnSize(uiDveDialog_c* i, Int32 cx, Int32 cy)
    {
    }

    internal static void DveDialogEnable(uiDveDialog_c* i, Int32 doIt)
    {
    }

    internal static Int32 DveDialogQuery3(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery4(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery5(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery6(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery7(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery8(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery9(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery10(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery11(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery12(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery13(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery14(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery15(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery16(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery17(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static void DveDialogNotify3(uiDveDialog_c* i)
    {
    }

    internal static Int32 DveDialogQuery18(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static Int32 DveDialogQuery19(uiDveDialog_c* i)
    {
        return 0;
    }

    /// <summary>
    /// Accepts every selection by returning 1; selObj is not read.
    /// </summary>
    internal static Int32 DveDialogAcceptSelection(uiDveDialog_c* i, uoSelectedObj_c* selObj)
    {
        return 1;
    }

    internal static Int32 DveDialogQuery20(uiDveDialog_c* i)
    {
        return 0;
    }

    internal static void DveDialogSetEntities(uiDveDialog_c* i, suObArray* entArr)
    {
    }

    /// <summary>
    /// Returns 0 and writes nothing to textOut, numOut or maxOut, so callers must not rely on those
    /// outputs being filled.
    /// </summary>
    internal static Int32 DveDialogGetPromptText(uiDveDialog_c* i, void* key, Int32 phase, ATL.j* textOut, Int32* numOut, Int32* maxOut)
    {
        return 0;
    }

    internal static void DveDialogKeyAction1(uiDveDialog_c* i, void* key)
    {
    }

    internal static void DveDialogKeyAction2(uiDveDialog_c* i, void* key)
    {
    }

    internal static void DveDialogKeyAction3(uiDveDialog_c* i, void* key)
    {
    }

    internal static void DveDialogKeyAction4(uiDveDialog_c* i, void* key)
    {
    }

    /// <summary>
    /// DvePageQueryN methods return 0, except Query7, Query13 and Query34, which return 1; none of
    /// them reads the page.
    /// </summary>
    internal static Int32 DvePageQuery1(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery2(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery3(uiDvePage_c* i)
    {
        return 0;
    }

    /// <summary>
    /// All twelve DvePageCheckN methods return false without reading the page.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck1(uiDvePage_c* i)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck2(uiDvePage_c* i)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck3(uiDvePage_c* i)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck4(uiDvePage_c* i)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck5(uiDvePage_c* i)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck6(uiDvePage_c* i)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck7(uiDvePage_c* i)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck8(uiDvePage_c* i)
    {
        return false;
    }

    internal static Int32 DvePageQuery4(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery5(uiDvePage_c* i)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck9(uiDvePage_c* i)
    {
        return false;
    }

    internal static void DvePageNotify1(uiDvePage_c* i)
    {
    }

    /// <summary>
    /// Leaves *allGroups and *supportedOptions exactly as the caller set them.
    /// </summary>
    internal static void DvePageGetGroups(uiDvePage_c* i, uoSelectedObj_c* selObjIn, suObList** allGroups, Int32* supportedOptions)
    {
    }

    internal static Int32 DvePageQuery6(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery7(uiDvePage_c* i)
    {
        return 1;
    }

    internal static Int32 DvePageQuery8(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery9(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery10(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery11(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery12(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery13(uiDvePage_c* i)
    {
        return 1;
    }

    internal static Int32 DvePageQuery14(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery15(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery16(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery17(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery18(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery19(uiDvePage_c* i)
    {
        return 0;
    }

    internal static void DvePageSetValue(uiDvePage_c* i, Int32 val)
    {
    }

    internal static Int32 DvePageQuery20(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery21(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery22(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery23(uiDvePage_c* i)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck10(uiDvePage_c* i)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck11(uiDvePage_c* i)
    {
        return false;
    }

    internal static void DvePageSetPoint(uiDvePage_c* i, CPoint pointIn)
    {
    }

    internal static void DvePageSetScreenData(uiDvePage_c* i, uiBaseDataCoupler_c* screenData)
    {
    }

    internal static void DvePageNotify2(uiDvePage_c* i)
    {
    }

    internal static Int32 DvePageQuery24(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery25(uiDvePage_c* i)
    {
        return 0;
    }

    internal static void DvePageSetDimension(uiDvePage_c* i, Double valIn, Int32 dimFlipped)
    {
    }

    internal static void DvePageNotify3(uiDvePage_c* i)
    {
    }

    internal static void DvePageNotify4(uiDvePage_c* i)
    {
    }

    internal static void DvePageNotify5(uiDvePage_c* i)
    {
    }

    /// <summary>
    /// No feature is associated with any page; callers receive null.
    /// </summary>
    internal static moFeature_c* DvePageGetFeature(uiDvePage_c* i)
    {
        return null;
    }

    internal static void DvePageSetState(uiDvePage_c* i, Int32 bSet)
    {
    }

    internal static void DvePageSetSelection(uiDvePage_c* i, uoSelectedObj_c* pSelObj)
    {
    }

    internal static void DvePageNotify6(uiDvePage_c* i)
    {
    }

    internal static void DvePageNotify7(uiDvePage_c* i)
    {
    }

    /// <summary>
    /// Only translation is used: it is handed to VectorDestroy before returning, and newXform is
    /// never read.
    /// </summary>
    internal static void DvePageApplyTransform(uiDvePage_c* i, mgXform_c* newXform, mgVector_c* translation)
    {
        VectorDestroy(translation);
    }

    internal static void DvePageOnDrag(uiDvePage_c* i, uiModelView_c* viewIn, CPoint* pointIn, CPoint* dragFrom, Int32 handlHit, uoSelectedObj_c* selObj)
    {
    }

    internal static Int32 DvePageQuery26(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery27(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery28(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery29(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery30(uiDvePage_c* i)
    {
        return 0;
    }

    internal static void DvePageAddMenuItems(uiDvePage_c* i, uiPopup_c* menu, uiBaseView_c* pView)
    {
    }

    /// <summary>
    /// No entity handle is returned for any page; callers receive null.
    /// </summary>
    internal static sgEntHandle* DvePageGetEntity(uiDvePage_c* i)
    {
        return null;
    }

    internal static Int32 DvePageQuery31(uiDvePage_c* i)
    {
        return 0;
    }

    internal static void DvePageGetConfigList(uiDvePage_c* i, suObList** pConfigList)
    {
    }

    internal static void DvePageNotify8(uiDvePage_c* i)
    {
    }

    internal static Int32 DvePageQuery32(uiDvePage_c* i)
    {
        return 0;
    }

    /// <summary>
    /// Returns null, so no control window is available from a DVE page.
    /// </summary>
    internal static CWnd* DvePageGetControlWnd(uiDvePage_c* i)
    {
        return null;
    }

    /// <summary>
    /// Reports every control id as handled (1).
    /// </summary>
    internal static Int32 DvePageOnControl(uiDvePage_c* i, UInt32 ctrlId)
    {
        return 1;
    }

    internal static Int32 DvePageQuery33(uiDvePage_c* i)
    {
        return 0;
    }

    internal static Int32 DvePageQuery34(uiDvePage_c* i)
    {
        return 1;
    }

    internal static void DvePageNotify9(uiDvePage_c* i)
    {
    }

    internal static Int32 DvePageOnCommand(uiDvePage_c* i, UInt16 hiIn, UInt32 lowIn)
    {
        return 0;
    }

    /// <summary>
    /// Both bitmap getters return null and leave *nIDControl unchanged.
    /// </summary>
    internal static HBITMAP__* DvePageGetBitmap(uiDvePage_c* i, UInt32* nIDControl)
    {
        return null;
    }

    internal static HBITMAP__* DvePageGetDisabledBitmap(uiDvePage_c* i, UInt32* nIDControl)
    {
        return null;
    }

    /// <summary>
    /// Returns null immediately, so a first/next loop over elements built on these two methods ends
    /// before its first iteration.
    /// </summary>
    internal static void* DvePageGetFirstElement(uiDvePage_c* i, Int32 bFarSide)
    {
        return null;
    }

    internal static void* DvePageGetNextElement(uiDvePage_c* i, Int32 bFarSide)
    {
        return null;
    }

    /// <summary>
    /// Returns null, so no element is created for any resource id.
    /// </summary>
    internal static void* DvePageAddElement(uiDvePage_c* i, Int32 newTypeResID, Int32 bFarSide)
    {
        return null;
    }

    /// <summary>
    /// fileName is handed to StringDestroy before returning null, so no element is created from the
    /// file.
    /// </summary>
    internal static void* DvePageAddElement(uiDvePage_c* i, ATL.j* fileName, Int32 currIndex, Int32 bFarSide)
    {
        StringDestroy(fileName);
        return null;
    }

    internal static void DvePageRemoveElement(uiDvePage_c* i, Int32 bFarSide)
    {
    }

    internal static void* DvePageGetCurrentElement(uiDvePage_c* i, Int32 bFarSide)
    {
        return null;
    }

    /// <summary>
    /// Returns 0 whatever element or highlight flag is passed.
    /// </summary>
    internal static UInt32 DvePageHighlightElement(uiDvePage_c* i, void* pElmtIn, Int32 bHighLite, Int32 bFarSide)
    {
        return 0;
    }

    internal static void DvePageNotify10(uiDvePage_c* i)
    {
    }

    /// <summary>
    /// Reports every control change as handled (1).
    /// </summary>
    internal static Int32 DvePageOnControlChanged(uiDvePage_c* i, UInt32 controlIDIn)
    {
        return 1;
    }

    internal static void DvePageMoveElement(uiDvePage_c* i, Int32 iDragIndex, Int32 iDropIndex, Int32 bIsFarSideFlyOut)
    {
    }

    internal static void DvePageNotify11(uiDvePage_c* i)
    {
    }

    /// <summary>
    /// Returns null rather than an empty list, so callers must check before dereferencing.
    /// </summary>
    internal static std.an* DvePageGetElementList(uiDvePage_c* i)
    {
        return null;
    }

    internal static UInt32 DvePageGetElementId(uiDvePage_c* i, Int32 elmtIndexIn)
    {
        return 0;
    }

    internal static UInt32 DvePageGetCurrentId(uiDvePage_c* i)
    {
        return 0;
    }

    /// <summary>
    /// fileName is handed to StringDestroy, and the load is reported as 0.
    /// </summary>
    internal static Int32 DvePageLoadFile(uiDvePage_c* i, ATL.j* fileName)
    {
        StringDestroy(fileName);
        return 0;
    }

    internal static Int32 DvePageIsControlEnabled(uiDvePage_c* i, UInt32 controlID)
    {
        return 0;
    }

    internal static Int32 DvePageQuery35(uiDvePage_c* i)
    {
        return 0;
    }

    internal static void DvePageApply(uiDvePage_c* i, Int32 skipUndo)
    {
    }

    /// <summary>
    /// Returns 0 without reading fileNames.
    /// </summary>
    internal static Int32 DvePageLoadFiles(uiDvePage_c* i, std.ao* fileNames)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean DvePageCheck12(uiDvePage_c* i)
    {
        return false;
    }

    internal static void DvePageNotify12(uiDvePage_c* i)
    {
    }

    /// <summary>
    /// WPF page answers differ from the DVE page defaults: Query2, Query3 and all three checks
    /// return 1 or true.
    /// </summary>
    internal static Int32 WpfPageQuery1(WPFPage_c* i)
    {
        return 0;
    }

    internal static void WpfPageNotify1(WPFPage_c* i)
    {
    }

    internal static void WpfPageNotify2(WPFPage_c* i)
    {
    }

    internal static Int32 WpfPageQuery2(WPFPage_c* i)
    {
        return 1;
    }

    /// <summary>
    /// Passes 0 as the show argument for the Preview button; it is the only button this page
    /// touches.
    /// </summary>
    internal static void WpfPageSetupButtons(WPFPage_c* i, uiDveSheetButtonManager_c* pButtonManager)
    {
        ButtonManagerShowButton(pButtonManager, uiDveSheetButtonManager_c.button_e.Preview, 0);
    }

    /// <summary>
    /// Returns null for every index i.
    /// </summary>
    internal static CListBox* WpfPageGetListBox(WPFPage_c* p, Int32 i)
    {
        return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean WpfPageCheck1(WPFPage_c* i)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean WpfPageCheck2(WPFPage_c* i)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean WpfPageCheck3(WPFPage_c* i)
    {
        return true;
    }

    internal static Int32 WpfPageQuery3(WPFPage_c* i)
    {
        return 1;
    }

    internal static void WpfPageSetSelection(WPFPage_c* i, uoSelectedObj_c* selObjIn)
    {
    }

    /// <summary>
    /// Returns 0 and does not write to status.
    /// </summary>
    internal static Int32 WpfPageGetStatus(WPFPage_c* i, utStatus_c* status)
    {
        return 0;
    }

    /// <summary>
    /// The WPF page reports the DVE page runtime class as its base, so runtime type queries see it
    /// as a DVE page.
    /// </summary>
    internal static CRuntimeClass* WpfPageBaseClass()
    {
        return DvePageGetRuntimeClass();
    }

    /// <summary>
    /// Only the sheet pointer is passed on to agc; the new width and height in x and y are not used
    /// here.
    /// </summary>
    internal static void WpfSheetOnSize(WPFSheet_c* i, Int32 x, Int32 y)
    {
        agc(i);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean WpfSheetQuery(WPFSheet_c* i)
    {
        return false;
    }

    /// <summary>
    /// Applies through the active page only, and reports success (1) in every case;
    /// pUserWantsCancel is never written and reason is ignored.
    /// </summary>
    internal static Int32 WpfSheetOnApply(WPFSheet_c* i, Int32 doSmartOk, Int32* pUserWantsCancel, Int16 reason)
    {
        // The sheet pointer is reused as a uiDveSheet_c, and the active page is assumed to be a
        // WPFPage_c.
        WPFPage_c* p = (WPFPage_c*)DveSheetGetActivePage((uiDveSheet_c*)i);
        // With no active page, afk is skipped but the apply is still reported as done.
        if(p != null)
        {
            afk(p);
        }
        return 1;
    }

    /// <summary>
    /// Works out the pixel height to give a hosted WPF page; any shape other than Page, then
    /// Border, then Grid yields 200.
    /// </summary>
    internal static Int32 GetWpfPageHeight(WPFSheet_c* i, uiDvePage_c* childPage)
    {
        // afy maps the sheet and child page to the managed page; a null result means there is
        // nothing to measure.
        DveSupport.DVEPage_c innerPageClass = afy(i, childPage);
        Double num = 200;
        if(innerPageClass == null)
        {
            return 200;
        }
        // Only a Border as the page content is measured; any other content falls through to the
        // 200 default.
        Border border = ((Page)innerPageClass).Content as Border;
        if(border != null)
        {
            Grid child = border.Child as Grid;
            if(child != null)
            {
                // Starts at 200 rather than 0, so a missing or unmatched first child leaves 200 as
                // the base to which the scroll area's height is added.
                Double num2 = 200;
                UIElementCollection children = child.Children;
                if(children == null)
                {
                    return 200;
                }
                Int32 count = children.Count;
                // Only the first two grid children are looked at; children at index 2 and above
                // are ignored.
                for(Int32 index = 0; index < count; index++)
                {
                    switch(index)
                    {
                        case 0:
                        {
                            UIElement element = children[0];
                            // Matched by exact type name, so a subclass of StackPanel does not
                            // count and num2 keeps its starting value of 200.
                            if(element != null && element.GetType().ToString() == "System.Windows.Controls.StackPanel")
                            {
                                Size desiredSize = element.DesiredSize;
                                // DesiredSize comes from the last layout measure pass; before the
                                // first measure it is 0.
                                num2 = desiredSize.Height;
                            }
                            break;
                        }
                        case 1:
                        {
                            UIElement element2 = children[1];
                            // The second child must be a ScrollViewer whose content is a
                            // StackPanel; the panel's full desired height is used, not the visible
                            // scroll height.
                            if(element2 != null && element2.GetType().ToString() == "System.Windows.Controls.ScrollViewer")
                            {
                                StackPanel stackPanel = ((ScrollViewer)element2).Content as StackPanel;
                                if(stackPanel != null)
                                {
                                    Size desiredSize2 = stackPanel.DesiredSize;
                                    // Adds to the header height, for example a 30 header and a 150
                                    // scroll panel give 180.
                                    num2 = desiredSize2.Height + num2;
                                }
                            }
                            break;
                        }
                    }
                }
                // A measured height of exactly 0, for example a lone unmeasured header, falls back
                // to 200 rather than returning 4.
                if(num2 == 0.0)
                {
                    return (Int32)num;
                }
                // Adds a 4-pixel allowance; continuing the example, 180 becomes 184, and the cast
                // to Int32 truncates a height such as 183.6 + 4 to 187.
                num = num2 + 4.0;
            }
        }
        return (Int32)num;
    }

    internal static void WpfSheetOnDestroy(WPFSheet_c* i)
    {
        // The sheet is handled as its CWnd base for destruction.
        WndOnDestroy((CWnd*)i);
    }

    internal static void DestroyWpfSheet(WPFSheet_c* i)
    {
        // The sheet is destroyed through its uiDveSheet_c base.
        DveSheetDestroy((uiDveSheet_c*)i);
    }

    internal static AFX_MSGMAP* GetWpfSheetMessageMap(WPFSheet_c* i)
    {
        return agg();
    }

    [System.Security.SecuritySafeCritical]
    internal static WPFSupport.WPFDve_c GetDveObject(ap* i)
    {
        // The first 8 bytes at i hold a GCHandle value; a zero value, as left by FreeDveHandle,
        // makes the GCHandle conversion throw InvalidOperationException, and a target of another
        // type makes the cast throw InvalidCastException.
        IntPtr ptr = new IntPtr(*(long*)i);
        GCHandle value = (GCHandle)ptr;
        return (WPFSupport.WPFDve_c)value.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void FreeDveHandle(ap* i)
    {
        // Frees the handle and then zeroes the slot, so the object can be collected and later
        // reads see an empty slot instead of a stale handle.
        IntPtr ptr = new IntPtr(*(long*)i);
        GCHandle value = (GCHandle)ptr;
        value.Free();
        *(long*)i = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static ValueType GetLockHandle()
    {
        // Returns null when no handle is stored; otherwise it returns the handle boxed as a
        // ValueType.
        if (lockHandle == null)
        {
            return null;
        }
        IntPtr ptr = new IntPtr(lockHandle);
        return (ValueType)GCHandle.FromIntPtr(ptr);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void SetLockObject(System.Object value)
    {
        // The raw handle pointer is cleared before value is passed to agp.
        lockHandle = null;
        agp(value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static Boolean HasLockObject()
    {
        // True exactly when agq returns a non-null object.
        Byte const4 = 1;
        if (agq() == null)
        {
            const4 = 0;
        }
        return (const4 != 0);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void IncrementLockRef()
    {
        // On first use a fresh Object becomes the lock and the count restarts at 0, so the first
        // holder brings it to 1.
        if (!HasLockObject())
        {
            SetLockObject(new System.Object());
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void DecrementLockRef()
    {
        // Calls must pair with IncrementLockRef; for example two acquires and two releases go 2,
        // 1, 0, and agr runs only on the second release.
        lockRefCount = lockRefCount + -1;
        if (lockRefCount == 0)
        {
            agr();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterLock()
    {
        // Monitor.Enter throws ArgumentNullException when agq returns null, so use
        // EnterLockIfPresent when the lock may not exist yet.
        System.Threading.Monitor.Enter(agq());
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ExitLock()
    {
        // Must follow a matching EnterLock on the same thread; Monitor.Exit throws
        // SynchronizationLockException otherwise.
        System.Threading.Monitor.Exit(agq());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static Boolean EnterLockIfPresent()
    {
        // Returns whether the lock was entered; callers should call ExitLock only when this
        // returned true.
        Boolean result = false;
        if (HasLockObject())
        {
            EnterLock();
            result = true;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static Boolean ExitLockIfPresent()
    {
        Boolean result = false;
        if (HasLockObject())
        {
            ExitLock();
            result = true;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static Boolean AcquireLockRef()
    {
        // Adds a reference, creating the lock object if needed, and reports whether a lock object
        // exists afterwards.
        IncrementLockRef();
        return HasLockObject();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLockRef()
    {
        DecrementLockRef();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static Int32 _initatexit_m()
    {
        Boolean flag = true;
        Int32 num = 0;
        // Allocates 256 bytes of unmanaged memory for the list, stores the encoded address in both
        // to and ts so the list starts empty, and sets tp to 32 slots; it returns 1 only when the
        // lock reference was obtained, otherwise 0.
        if (AcquireLockRef() == flag)
        {
            IntPtr hglobal = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            to = (delegate*<void>*)EncodePointer((void*)hglobal);
            ts = to;
            tp = 32;
            num = 1;
        }
        return num;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static Int32 _initatexit_app_domain()
    {
        Boolean flag = true;
        if (AcquireLockRef() == flag)
        {
            // Same setup as _initatexit_m but for the app-domain list; it returns 1 even when the
            // lock reference could not be obtained and nothing was allocated.
            IntPtr hglobal = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer((void*)hglobal);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }

    internal static  void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        // Carries both the exception that stopped the load and the one raised while cleaning up
        // after it.
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static  void ThrowModuleLoadException(System.String errorMessage)
    {
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static  void ThrowModuleLoadException(System.String errorMessage, System.Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    internal static  void AddUnloadHandler(System.EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static  Boolean __scrt_is_safe_for_managed_code()
    {
        // Reasons 0 and 1 report false; any other value reports true.
        switch (__scrt_native_dllmain_reason)
        {
            case 0:
            case 1:
                return false;
            default:
                return true;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static  Int32 KeepAliveCallback(void* cookie)
    {
        // cookie is ignored and 0 is returned on every call.
        System.GC.KeepAlive(System.Int32.MaxValue);
        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static  Boolean NeedsNativeInitialization()
    {
        // True when ahj holds and ua is false, or when ahk holds, ug is false and native startup
        // is still uninitialized.
        return ((ahj() && !ua) || (ahk() && !ug && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static  Boolean IsNativeStartupFlagSet()
    {
        // Reads ty directly; nothing in this class sets it.
        return ty;
    }

    internal static  void ClearModuleInitialized()
    {
        moduleInitialized = 0;
    }

    internal static  void ClearUnloadStarted()
    {
        unloadStarted = 0;
    }

    internal static  void ClearStartupFlag()
    {
        startupFlag = false;
    }

    internal static  void ResetFirstInitProgress()
    {
        firstInitProgress = b.Progress.NotStarted;
    }

    internal static  void ResetSecondInitProgress()
    {
        secondInitProgress = b.Progress.NotStarted;
    }

    internal static  void ResetThirdInitProgress()
    {
        thirdInitProgress = b.Progress.NotStarted;
    }

    internal static  void ResetFourthInitProgress()
    {
        fourthInitProgress = b.Progress.NotStarted;
    }

    [System.Security.SecuritySafeCritical]
    internal static  void InitializeDefaultDomain(b.LanguageSupport* i)
    {
        // Records this stage's failure message before calling ahn; if that step throws inside
        // InitializeLanguageSupport's try, the catch reports whichever message was set last.
        SetHandleString((bd*)i, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ahn();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static  void RegisterUnloadHandler(b.LanguageSupport* i)
    {
        // Records this stage's message before subscribing OnDomainUnload, so a failure to register
        // is reported with this text.
        SetHandleString((bd*)i, "The C++ module failed to load during registration for the unload events.\n");
        AddUnloadHandler(OnDomainUnload);
    }

    [System.Security.SecurityCritical]
    internal static  void RunAppExitCallbacks()
    {
        _app_exit_callback();
    }

    [System.Security.SecurityCritical]
    internal static  Int32 OnNativeExit(void* cookie)
    {
        // Runs the exit callbacks first, then clears ua; only when ud is set does it call _cexit,
        // return native startup to uninitialized and clear ud; ug is always cleared, and 0 is
        // returned.
        _exit_callback();
        ua = false;
        if(ud)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            ud = false;
        }
        ug = false;
        return 0;
    }

    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static  void OnDomainUnload(System.Object A_0, System.EventArgs A_1)
    {
        // Work happens only when the module was initialized and this call is the first to swap
        // unloadStarted from 0 to 1, so repeated unload events run the callbacks once.
        if (moduleInitialized != 0 && System.Threading.Interlocked.Exchange(ref unloadStarted, 1) == 0)
        {
            // The decrement result is captured before the callbacks run; aie is called only if
            // this decrement brought ub to 0.
            Boolean flag = (System.Threading.Interlocked.Decrement(ref ub) == 0);
            RunAppExitCallbacks();
            if (flag)
            {
                aie();
            }
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static  void CleanupOnLoadFailure(b.LanguageSupport* i, System.Exception innerException)
    {
        try
        {
            // Undoes the load count the same way OnDomainUnload does; any exception here is
            // wrapped together with the original load exception.
            Boolean flag = System.Threading.Interlocked.Decrement(ref ub) == 0;
            RunAppExitCallbacks();
            if (flag)
            {
                aie();
            }
        }
        catch (System.Exception nestedException)
        {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }

    [System.Security.SecurityCritical]
    internal static  b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* i)
    {
        // Puts an empty GCHandle into the first 8 bytes of i; this must happen before
        // SetHandleString or GetHandleString, which both dereference that slot.
        AllocHandle((bd*)i);
        return i;
    }

    [System.Security.SecurityCritical]
    internal static  void DestroyLanguageSupport(b.LanguageSupport* i)
    {
        // Frees the handle and zeroes the slot; GetHandleString must not be called on i
        // afterwards.
        FreeHandle((bd*)i);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Security.SecurityCritical]
    internal static unsafe  void InitializeLanguageSupport(b.LanguageSupport* i)
    {
        // Records whether ub was incremented, so a failure cleans up only a count that was
        // actually taken.
        Boolean incrementWillFollow = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleString((bd*)i, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the flag are set inside a finally block of a constrained region,
            // which a thread abort cannot interrupt halfway, so ub and incrementWillFollow stay in
            // step.
            try { }
            finally
            {
                System.Threading.Interlocked.Increment(ref ub);
                incrementWillFollow = true;
            }
            aib(i);
        }
        catch (System.Exception loadException)
        {
            // When the failure happened before the increment, there is nothing to undo and the
            // code goes straight to the rethrow.
            if (incrementWillFollow)
            {
                CleanupOnLoadFailure(i, loadException);
            }
            // Every load failure is rethrown as a module load exception whose message is the last
            // text stored by SetHandleString, with the original exception as its inner exception.
            ThrowModuleLoadException(GetHandleString((bd*)i), loadException);
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static  System.String GetHandleString(bd* i)
    {
        // Reads the handle from the slot and returns its target as a string; this is null if no
        // message has been set since AllocHandle.
        IntPtr ptr = new IntPtr(*(long*)i);
        GCHandle value = (GCHandle)ptr;
        return (System.String)value.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static  bd* SetHandleString(bd* i, System.String t)
    {
        IntPtr ptr = new IntPtr(*(long*)i);
        GCHandle value = (GCHandle)ptr;
        // Only the handle's target changes; the handle value in the slot stays the same, and i is
        // returned so calls can be chained.
        value.Target = t;
        return i;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static  void FreeHandle(bd* i)
    {
        // Zeroing the slot after Free means a second FreeHandle on the same i would throw on the
        // zero handle rather than free a stale one.
        IntPtr ptr = new IntPtr(*(long*)i);
        GCHandle value = (GCHandle)ptr;
        value.Free();
        *(long*)i = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static  bd* AllocHandle(bd* i)
    {
        // Allocates a normal GCHandle with no target and stores its 64-bit value at i, overwriting
        // whatever the slot held.
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        *(long*)i = (long)ptr;
        return i;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static  System.ModuleHandle GetThisModuleHandle()
    {
        // Module handle of the module that defines ThisModule, used by ResolveMethodPointer to
        // resolve tokens in that module.
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static  delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        // The pointer value is read as a 32-bit metadata token of a method in this module, and the
        // method's native entry point is returned as a function pointer.
        IntPtr token = GetThisModuleHandle().ResolveMethodHandle((Int32)(void*)methodToken).GetFunctionPointer();
        return (delegate*<void*>)token.ToPointer();
    }
}
