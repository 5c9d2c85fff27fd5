/*
 * Bridges native objects to managed ones through slots that each hold a GCHandle value as a 64-bit
 * integer, plus a large set of fixed-result entry points for native command, mode, manipulator and
 * getter objects. The first four private helpers do all the handle work: they turn the slot's long
 * into a GCHandle and then free it, duplicate it, read its target or replace its target. Every
 * typed FreeHandle, AllocHandle, Get and Set member below only reinterprets its struct pointer as
 * a long pointer and calls one of these helpers, so each such struct must keep the handle value as
 * its first eight bytes. The remaining members mostly return constants or do nothing, and a few
 * forward to coupling-command or getter functions defined elsewhere in this partial class.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

internal unsafe partial class Module1
{
    /// <summary>
    /// Releases the handle stored in the slot and then writes 0 back, so the slot no longer carries
    /// the value of a freed handle. The slot must hold a value produced by GCHandle.ToIntPtr.
    /// </summary>
    private static void FreeRootHandle(long* slot)
    {
        // GCHandle.FromIntPtr throws InvalidOperationException for a zero value, so freeing a slot
        // that is already 0 (for example after a second call to this method) throws here and does
        // not fail silently.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*slot));
        // Free runs before the slot is cleared. If Free throws, the slot keeps its old value.
        handle.Free();
        *slot = 0L;
    }

    /// <summary>
    /// Makes target root the same object as source through a brand-new handle, not through the same
    /// handle value. Example: source holds handle H1 to object X, and target then holds H2, also to
    /// X. The two slots are independent, so each must be freed on its own, and freeing one leaves
    /// the other valid.
    /// </summary>
    private static void CopyRootHandle(long* target, long* source)
    {
        // Only the source's target object is read; the source handle is left allocated and
        // unchanged. Whatever value target held before is overwritten without being freed.
        GCHandle original = GCHandle.FromIntPtr(new IntPtr(*source));
        *target = GCHandle.ToIntPtr(GCHandle.Alloc(original.Target)).ToInt64();
    }

    /// <summary>
    /// Returns the object the slot's handle points at. This is null if the handle's target was set
    /// to null, and the typed getters below pass that null straight through their casts.
    /// </summary>
    private static object GetRootTarget(long* slot)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*slot));
        return handle.Target;
    }

    /// <summary>
    /// Changes the target of the existing handle in place, without allocating. Slots copied earlier
    /// by CopyRootHandle hold separate handles, so they keep pointing at the old object.
    /// </summary>
    private static void SetRootTarget(long* slot, object value)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*slot));
        handle.Target = value;
    }

    /// <summary>
    /// Passes the address of ExitHandler to _atexit_m. The other two Register methods do the same
    /// with ExitHandlerHd and ExitHandlerGi.
    /// </summary>
    internal static void RegisterAtExitHandler()
    {
        _atexit_m(&ExitHandler);
    }

    /// <summary>
    /// Both this method and DumpObject have empty bodies and ignore their arguments.
    /// </summary>
    internal static void AssertValidObject(CObject* b)
    {
    }
    internal static void DumpObject(CObject* b, CDumpContext* dc)
    {
    }
    /// <summary>
    /// Copies the handle in r into b through CopyRootHandle and returns b, so a caller can chain on
    /// the destination. Every AllocHandle overload and AllocDirectionManipulatorCoupler follow this
    /// same pattern.
    /// </summary>
    internal static NativeRef* AllocHandleFromPointer(NativeRef* b, NativeRef* r)
    {
        CopyRootHandle((long*)b, (long*)r);
        return b;
    }

    /// <summary>
    /// Always reports true; the U1 attribute marshals the bool as a single byte for native callers.
    /// CanExecuteGetterCmd and CanExecuteCoupling behave the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanExecuteMode(GetterModeBase_c* b)
    {
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanExecuteGetterCmd(GetterCmdBase_c* b)
    {
        return true;
    }
    /// <summary>
    /// Fixed priority of 1. CouplingCmdPriority, ManipulatorPriority, DocumentCmdPriority,
    /// FeatureCmdPriority and UiCommandPriority also return 1, whereas EntityGetterModePriority
    /// returns 0.
    /// </summary>
    internal static int GetterCmdPriority(GetterCmdBase_c* b)
    {
        return 1;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanExecuteCoupling(CouplingCmdBase_c* b)
    {
        return true;
    }
    internal static void RegisterExitHandlerHd()
    {
        _atexit_m(&ExitHandlerHd);
    }

    /// <summary>
    /// Reinterprets the select-type object as a su_CDWordArray and hands it to ReleaseDWordArray,
    /// so this relies on that array sitting at the start of uoSelectType_c.
    /// </summary>
    internal static void ReleaseSelectType(uoSelectType_c* b)
    {
        ReleaseDWordArray((su_CDWordArray*)b);
    }
    /// <summary>
    /// Each FreeHandle overload differs only in the slot type. All of them clear the slot to 0, and
    /// all of them throw if the slot is already 0.
    /// </summary>
    internal static void FreeHandle(CmdCouplerRoot* b)
    {
        FreeRootHandle((long*)b);
    }
    /// <summary>
    /// Leaves r's handle intact. After this call b and r must each be released through FreeHandle.
    /// </summary>
    internal static CmdCouplerRoot* AllocHandle(CmdCouplerRoot* b, CmdCouplerRoot* r)
    {
        CopyRootHandle((long*)b, (long*)r);
        return b;
    }
    internal static void FreeHandle(NativeHandle* b)
    {
        FreeRootHandle((long*)b);
    }
    internal static NativeHandle* AllocHandle(NativeHandle* b, NativeHandle* r)
    {
        CopyRootHandle((long*)b, (long*)r);
        return b;
    }
    internal static void FreeHandle(NativeSlot* b)
    {
        FreeRootHandle((long*)b);
    }
    internal static NativeSlot* AllocHandle(NativeSlot* b, NativeSlot* r)
    {
        CopyRootHandle((long*)b, (long*)r);
        return b;
    }
    internal static void FreeHandle(NativeRecord* b)
    {
        FreeRootHandle((long*)b);
    }
    internal static NativeRecord* AllocHandle(NativeRecord* b, NativeRecord* r)
    {
        CopyRootHandle((long*)b, (long*)r);
        return b;
    }

    /// <summary>
    /// Both message hooks return 0 for any message and do not read pMsg.
    /// </summary>
    internal static int PreTranslateCommandMessage(uiBaseCommand_c* b, tagMSG* pMsg)
    {
        return 0;
    }
    internal static int TranslateCommandMessage(uiBaseCommand_c* b, tagMSG* pMsg)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 whatever state b is in, matching EntityGetterDefaultStatus and UiCommandStatus.
    /// </summary>
    internal static int BaseCommandDefaultStatus(uiBaseCommand_c* b)
    {
        return 1;
    }
    /// <summary>
    /// Ignores the hit value and the view and reports 1.
    /// </summary>
    internal static int HandleDetachedViewHit(uiBaseCommand_c* b, int detachedViewHitIn, moDrView* drViewIn)
    {
        return 1;
    }
    /// <summary>
    /// BaseCommandFlag01 through BaseCommandFlag32 each return 0 without reading b.
    /// </summary>
    internal static int BaseCommandFlag01(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag02(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag03(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag04(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag05(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag06(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag07(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag08(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag09(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag10(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag11(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag12(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag13(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag14(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag15(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag16(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag17(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag18(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag19(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag20(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag21(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag22(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag23(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag24(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag25(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag26(uiBaseCommand_c* b)
    {
        return 0;
    }
    /// <summary>
    /// ResetBaseCommand and FinishBaseCommand have empty bodies, so they change no state on b.
    /// </summary>
    internal static void ResetBaseCommand(uiBaseCommand_c* b)
    {
    }
    internal static void FinishBaseCommand(uiBaseCommand_c* b)
    {
    }
    /// <summary>
    /// Each transform method returns 0 and does not read or write any of the mgXform_c pointers it
    /// receives.
    /// </summary>
    internal static int ApplyBaseCommandXform(uiBaseCommand_c* b, mgXform_c* xformIn)
    {
        return 0;
    }
    internal static int PreviewBaseCommandXform(uiBaseCommand_c* b, mgXform_c* xformIn)
    {
        return 0;
    }
    internal static int UpdateBaseCommandXforms(uiBaseCommand_c* b, mgXform_c* xFormInverse, mgXform_c* xFormScale, mgXform_c* xFormCurXForm)
    {
        return 0;
    }
    /// <summary>
    /// Reports false for every command, so nothing here ever reports b as busy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBaseCommandBusy(uiBaseCommand_c* b)
    {
        return false;
    }
    /// <summary>
    /// Returns a null mode pointer, so callers that dereference the result must check it first.
    /// </summary>
    internal static uiBaseMode_c* GetBaseCommandMode(uiBaseCommand_c* b)
    {
        return null;
    }
    /// <summary>
    /// The entity array is neither read nor stored.
    /// </summary>
    internal static void SetBaseCommandEntities(uiBaseCommand_c* b, suObArray* entArr)
    {
    }
    internal static int BaseCommandFlag27(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag28(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag29(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag30(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag31(uiBaseCommand_c* b)
    {
        return 0;
    }
    internal static int BaseCommandFlag32(uiBaseCommand_c* b)
    {
        return 0;
    }
    /// <summary>
    /// Accepts every reference curve, including a null refCurve, because the argument is never
    /// read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcceptsReferenceCurve(uiBaseCommand_c* b, moReferenceCurve_c* refCurve)
    {
        return true;
    }

    /// <summary>
    /// Help id is a fixed 0u.
    /// </summary>
    internal static uint CouplingCmdHelpId(CouplingCmdBase_c* b)
    {
        return 0u;
    }
    internal static int CouplingCmdPriority(CouplingCmdBase_c* b)
    {
        return 1;
    }
    internal static void ResetCouplingCmd(CouplingCmdBase_c* b)
    {
    }
    /// <summary>
    /// Treats the coupling command as a uiBaseCommand_c and delegates to GetBaseCommandResult. The
    /// document and feature result getters reach this method the same way, with one more cast each.
    /// </summary>
    internal static int GetCouplingCmdResult(CouplingCmdBase_c* b)
    {
        return GetBaseCommandResult((uiBaseCommand_c*)b);
    }
    /// <summary>
    /// Reads the rooted object and casts it to CmdCoupler_c. This throws InvalidCastException if
    /// the slot roots some other type, and returns null if the target is null.
    /// </summary>
    internal static CouplingBase.CmdCoupler_c GetCmdCoupler(CmdCouplerRoot* b)
    {
        return (CouplingBase.CmdCoupler_c)GetRootTarget((long*)b);
    }
    /// <summary>
    /// Returns b after retargeting its existing handle, so the slot must already hold a live
    /// handle; a zero slot makes SetRootTarget throw.
    /// </summary>
    internal static CmdCouplerRoot* SetCmdCoupler(CmdCouplerRoot* b, CouplingBase.CmdCoupler_c t)
    {
        SetRootTarget((long*)b, t);
        return b;
    }
    /// <summary>
    /// Has the same body as GetCmdCoupler and gives the same result for the same slot.
    /// </summary>
    internal static CouplingBase.CmdCoupler_c GetCmdCouplerTarget(CmdCouplerRoot* b)
    {
        return (CouplingBase.CmdCoupler_c)GetRootTarget((long*)b);
    }

    /// <summary>
    /// The manipulator status, count and Start methods each return 0 for any input.
    /// </summary>
    internal static int ManipulatorStatus(uoManipulator_c* b)
    {
        return 0;
    }
    /// <summary>
    /// Returns null whether isDelete is zero or not.
    /// </summary>
    internal static undoObject* GetManipulatorObject(uoManipulator_c* b, int isDelete)
    {
        return null;
    }
    internal static int ManipulatorPriority(uoManipulator_c* b)
    {
        return 1;
    }
    internal static int ManipulatorCount(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorStart(uoManipulator_c* b, uiModelView_c* view)
    {
        return 0;
    }
    internal static int ManipulatorFlag01(uoManipulator_c* b)
    {
        return 0;
    }
    /// <summary>
    /// Ignores the view and updateView and reports 1, as ManipulatorAttachDoc does for any
    /// document.
    /// </summary>
    internal static int ManipulatorUpdateView(uoManipulator_c* b, uiModelView_c* pView, int updateView)
    {
        return 1;
    }
    internal static int ManipulatorFlag02(uoManipulator_c* b)
    {
        return 0;
    }
    /// <summary>
    /// The document pointer is not kept.
    /// </summary>
    internal static int ManipulatorAttachDoc(uoManipulator_c* b, uiModelDoc_c* docIn)
    {
        return 1;
    }
    /// <summary>
    /// Draws nothing; the colour and thickness arguments are unused.
    /// </summary>
    internal static void DrawManipulator(uoManipulator_c* b, uiModelView_c* view, uint col, int thick)
    {
    }
    /// <summary>
    /// ManipulatorFlag01 through ManipulatorFlag35 each return 0.
    /// </summary>
    internal static int ManipulatorFlag03(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag04(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag05(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag06(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag07(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag08(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag09(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag10(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag11(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag12(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag13(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag14(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag15(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag16(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag17(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag18(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag19(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag20(uoManipulator_c* b)
    {
        return 0;
    }
    /// <summary>
    /// The user-object, button and sketch getters all return null.
    /// </summary>
    internal static uoSketchToolsUserObject_c* GetManipulatorUserObject(uoManipulator_c* b)
    {
        return null;
    }
    /// <summary>
    /// Writes nothing through vectOut, so the caller's PointVector keeps whatever it held before
    /// the call.
    /// </summary>
    internal static void GetManipulatorVector(uoManipulator_c* b, std.PointVector* vectOut)
    {
    }
    internal static uiPassiveBitmapButton_c* GetManipulatorButton(uoManipulator_c* b)
    {
        return null;
    }
    internal static sgSketch* GetManipulatorSketch(uoManipulator_c* b)
    {
        return null;
    }
    /// <summary>
    /// Reports false for every handle index, so no handle ever counts as hit.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsManipulatorHandleHit(uoManipulator_c* b, int handle)
    {
        return false;
    }
    /// <summary>
    /// Neither handle method touches the manipulator or the points it receives.
    /// DragManipulatorHandle takes its two CPoint arguments by value, while this one takes a
    /// pointer.
    /// </summary>
    internal static void MoveManipulatorHandle(uoManipulator_c* b, int handle, CPoint* prevCPos)
    {
    }
    internal static void DragManipulatorHandle(uoManipulator_c* b, CPoint screenStart, CPoint screenEnd, int handle)
    {
    }
    internal static int ManipulatorFlag21(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag22(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag23(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag24(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag25(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag26(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag27(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag28(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag29(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag30(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag31(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag32(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag33(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag34(uoManipulator_c* b)
    {
        return 0;
    }
    internal static int ManipulatorFlag35(uoManipulator_c* b)
    {
        return 0;
    }

    /// <summary>
    /// The manipulator passed in is not flipped or read.
    /// </summary>
    internal static void FlipDirectionManipulator(uiDirectionFlipProxy_c* b, uoManipulator_c* pManipulator)
    {
    }

    /// <summary>
    /// Same pattern as GetCmdCoupler, but it casts the rooted object to
    /// DirectionManipulatorCoupler_c; a slot rooting another type throws InvalidCastException.
    /// </summary>
    internal static CouplingBase.DirectionManipulatorCoupler_c GetDirectionManipulatorCoupler(NativeCounter* b)
    {
        return (CouplingBase.DirectionManipulatorCoupler_c)GetRootTarget((long*)b);
    }
    /// <summary>
    /// Clears the slot through FreeRootHandle, so a second call on the same slot throws.
    /// </summary>
    internal static void FreeDirectionManipulatorCoupler(NativeCounter* b)
    {
        FreeRootHandle((long*)b);
    }
    internal static NativeCounter* AllocDirectionManipulatorCoupler(NativeCounter* b, NativeCounter* r)
    {
        CopyRootHandle((long*)b, (long*)r);
        return b;
    }

    /// <summary>
    /// MarshalBuffer slots follow the same free and copy rules as every other handle slot here.
    /// </summary>
    internal static void FreeHandle(MarshalBuffer* b)
    {
        FreeRootHandle((long*)b);
    }
    internal static MarshalBuffer* AllocHandle(MarshalBuffer* b, MarshalBuffer* r)
    {
        CopyRootHandle((long*)b, (long*)r);
        return b;
    }

    /// <summary>
    /// Document commands run through ExecuteCouplingCmd, so a DocumentCmdBase_c must begin with its
    /// CouplingCmdBase_c part.
    /// </summary>
    internal static void ExecuteDocumentCmd(DocumentCmdBase_c* b)
    {
        ExecuteCouplingCmd((CouplingCmdBase_c*)b);
    }
    internal static int DocumentCmdPriority(DocumentCmdBase_c* b)
    {
        return 1;
    }
    /// <summary>
    /// The chain is DocumentCmdBase_c, then CouplingCmdBase_c, then uiBaseCommand_c, ending in
    /// GetBaseCommandResult.
    /// </summary>
    internal static int GetDocumentCmdResult(DocumentCmdBase_c* b)
    {
        return GetCouplingCmdResult((CouplingCmdBase_c*)b);
    }
    /// <summary>
    /// Status comes from GetCouplingCmdStatus on the same object, reinterpreted as a coupling
    /// command.
    /// </summary>
    internal static int GetDocumentCmdStatus(DocumentCmdBase_c* b)
    {
        return GetCouplingCmdStatus((CouplingCmdBase_c*)b);
    }

    /// <summary>
    /// Casts the rooted object to a WPF ResourceDictionary; a target of any other type throws
    /// InvalidCastException.
    /// </summary>
    internal static System.Windows.ResourceDictionary GetResourceDictionary(ResourceDictionaryRoot* b)
    {
        return (System.Windows.ResourceDictionary)GetRootTarget((long*)b);
    }
    /// <summary>
    /// Only a getter and this release function exist for ResourceDictionaryRoot, so the handle in
    /// such a slot is put there by code that is not in this file.
    /// </summary>
    internal static void FreeResourceDictionary(ResourceDictionaryRoot* b)
    {
        FreeRootHandle((long*)b);
    }
    /// <summary>
    /// Registers ExitHandlerGi, which is a separate handler from the other two registration
    /// methods.
    /// </summary>
    internal static void RegisterExitHandlerGi()
    {
        _atexit_m(&ExitHandlerGi);
    }

    /// <summary>
    /// Feature commands share the coupling-command path in the same way as document commands.
    /// </summary>
    internal static void ExecuteFeatureCmd(FeatureCmdBase_c* b)
    {
        ExecuteCouplingCmd((CouplingCmdBase_c*)b);
    }
    internal static int FeatureCmdPriority(FeatureCmdBase_c* b)
    {
        return 1;
    }
    /// <summary>
    /// Resolves through GetCouplingCmdResult to GetBaseCommandResult.
    /// </summary>
    internal static int GetFeatureCmdResult(FeatureCmdBase_c* b)
    {
        return GetCouplingCmdResult((CouplingCmdBase_c*)b);
    }
    internal static int GetFeatureCmdStatus(FeatureCmdBase_c* b)
    {
        return GetCouplingCmdStatus((CouplingCmdBase_c*)b);
    }

    /// <summary>
    /// NativeHandle2 slots use the same copy and free rules; GetRequest reads them further down.
    /// </summary>
    internal static void FreeHandle(NativeHandle2* b)
    {
        FreeRootHandle((long*)b);
    }
    internal static NativeHandle2* AllocHandle(NativeHandle2* b, NativeHandle2* r)
    {
        CopyRootHandle((long*)b, (long*)r);
        return b;
    }
    /// <summary>
    /// Reports 1 for every feature-edit undo object.
    /// </summary>
    internal static int CanUndoFeatureEdit(feaEditUndoObject* b)
    {
        return 1;
    }

    /// <summary>
    /// Unwraps the slot's target as a DataPacket_c; a slot rooting any other type throws
    /// InvalidCastException.
    /// </summary>
    internal static IxreLor.DataPacket_c GetDataPacket(DataPacketRoot* b)
    {
        return (IxreLor.DataPacket_c)GetRootTarget((long*)b);
    }
    /// <summary>
    /// Retargets the existing handle in place and returns b, so copies of this slot made earlier
    /// keep their old packet.
    /// </summary>
    internal static DataPacketRoot* SetDataPacket(DataPacketRoot* b, IxreLor.DataPacket_c t)
    {
        SetRootTarget((long*)b, t);
        return b;
    }
    /// <summary>
    /// Clears the slot to 0 after freeing the handle, so the slot must not be read again without a
    /// new handle.
    /// </summary>
    internal static void FreeDataPacket(DataPacketRoot* b)
    {
        FreeRootHandle((long*)b);
    }
    /// <summary>
    /// NativeHandle2 slots come from AllocHandle. Here the rooted object is expected to be a Request_c,
    /// and the cast throws otherwise.
    /// </summary>
    internal static IxreLor.Request_c GetRequest(NativeHandle2* b)
    {
        return (IxreLor.Request_c)GetRootTarget((long*)b);
    }

    /// <summary>
    /// Reset and finish for uiCommand_c do nothing.
    /// </summary>
    internal static void ResetUiCommand(uiCommand_c* b)
    {
    }
    internal static int UiCommandPriority(uiCommand_c* b)
    {
        return 1;
    }
    internal static void FinishUiCommand(uiCommand_c* b)
    {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsUiCommandEnabled(uiCommand_c* b)
    {
        // Every uiCommand_c reports as enabled.
        return true;
    }
    /// <summary>
    /// Writes to neither hasNewPointOut nor newPlacementPointOut, so the caller must set defaults
    /// before calling.
    /// </summary>
    internal static void GetNewPlacementPoint(uiCommand_c* b, uoSelectedObj_c* selObj, bool* hasNewPointOut, mgPoint_c* newPlacementPointOut, uoManipulator_c* pManip)
    {
    }
    internal static int UiCommandStatus(uiCommand_c* b)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 and does not inspect selObj or nFlagsIn.
    /// </summary>
    internal static int GetOneEntity(uiOneEntityGetter_c* b, uoSelectedObj_c* selObj, uint nFlagsIn)
    {
        return 0;
    }
    /// <summary>
    /// EntityGetterFlag01 through EntityGetterFlag06 each return 0.
    /// </summary>
    internal static int EntityGetterFlag01(uiOneEntityGetter_c* b)
    {
        return 0;
    }
    internal static int EntityGetterFlag02(uiOneEntityGetter_c* b)
    {
        return 0;
    }
    internal static int EntityGetterFlag03(uiOneEntityGetter_c* b)
    {
        return 0;
    }
    /// <summary>
    /// HasEntity and IsEntityLocked both report false, while IsEntityValid reports true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasEntity(uiOneEntityGetter_c* b)
    {
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEntityLocked(uiOneEntityGetter_c* b)
    {
        return false;
    }
    /// <summary>
    /// The value passed in is not stored.
    /// </summary>
    internal static void SetEntityState(uiOneEntityGetter_c* b, int val)
    {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEntityValid(uiOneEntityGetter_c* b)
    {
        return true;
    }
    internal static int EntityGetterFlag04(uiOneEntityGetter_c* b)
    {
        return 0;
    }
    internal static int EntityGetterFlag05(uiOneEntityGetter_c* b)
    {
        return 0;
    }
    internal static int EntityGetterFlag06(uiOneEntityGetter_c* b)
    {
        return 0;
    }
    /// <summary>
    /// Returns 0 for any selection.
    /// </summary>
    internal static int CheckSelectedEntity(uiOneEntityGetter_c* b, uoSelectedObj_c* selObj)
    {
        return 0;
    }
    internal static int EntityGetterDefaultStatus(uiOneEntityGetter_c* b)
    {
        return 1;
    }
    /// <summary>
    /// No balloon note is ever returned.
    /// </summary>
    internal static moDisplayBalloonNote_c* GetBalloonNote(uiOneEntityGetter_c* b)
    {
        return null;
    }
    /// <summary>
    /// Treats the getter command as a uiEntLocGetter_c and returns GetEntLocGetterStatus for it, so
    /// b must point to an object with that layout.
    /// </summary>
    internal static int GetEntLocationStatus(GetterCmdBase_c* b)
    {
        return GetEntLocGetterStatus((uiEntLocGetter_c*)b);
    }
    /// <summary>
    /// Forwards the pointer and the view to RedrawEntLocGetter after the same reinterpretation.
    /// </summary>
    internal static void RedrawEntLocation(GetterCmdBase_c* b, uiModelView_c* viewIn, [MarshalAs(UnmanagedType.U1)] bool skipRedraw)
    {
        RedrawEntLocGetter((uiEntLocGetter_c*)b, viewIn);
    }
    /// <summary>
    /// Reads a NativeRecord slot as a SelectionsCoupler_c. GetSelectionsCouplerTarget has an
    /// identical body.
    /// </summary>
    internal static CouplingBase.SelectionsCoupler_c GetSelectionsCoupler(NativeRecord* b)
    {
        return (CouplingBase.SelectionsCoupler_c)GetRootTarget((long*)b);
    }
    /// <summary>
    /// Reads a NativeHandle slot as a GetterCmdCoupler_c; GetGetterCmdCouplerTarget does exactly
    /// the same.
    /// </summary>
    internal static CouplingBase.GetterCmdCoupler_c GetGetterCmdCoupler(NativeHandle* b)
    {
        return (CouplingBase.GetterCmdCoupler_c)GetRootTarget((long*)b);
    }
    internal static CouplingBase.SelectionsCoupler_c GetSelectionsCouplerTarget(NativeRecord* b)
    {
        return (CouplingBase.SelectionsCoupler_c)GetRootTarget((long*)b);
    }
    internal static CouplingBase.GetterCmdCoupler_c GetGetterCmdCouplerTarget(NativeHandle* b)
    {
        return (CouplingBase.GetterCmdCoupler_c)GetRootTarget((long*)b);
    }

    /// <summary>
    /// The base-mode point handler ignores the point.
    /// </summary>
    internal static void ModeHandlePoint(uiBaseMode_c* b, CPoint* pointIn)
    {
    }

    /// <summary>
    /// The five mouse-down handlers, one per view type, share one signature shape and all do
    /// nothing.
    /// </summary>
    internal static void ModeHandleMouseDownPart(uiMode_c* b, uiPartView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseDownAssembly(uiMode_c* b, uiAssemblyView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseDownDrawing(uiMode_c* b, uiDrawingView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseDownBrowseAssembly(uiMode_c* b, amBrowseAssemblyView* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseDownBrowsePart(uiMode_c* b, amBrowsePartView* viewIn, uint nFlags, CPoint* point)
    {
    }

    /// <summary>
    /// Both mouse-status queries return 0 for any view, flags or point.
    /// </summary>
    internal static int ModeGetMouseStatus(uiMode_c* b, amBrowseAssemblyView* viewIn, uint nFlags, CPoint* point)
    {
        return 0;
    }
    internal static int ModeGetMouseStatusBrowsePart(uiMode_c* b, amBrowsePartView* viewIn, uint nFlags, CPoint* point)
    {
        return 0;
    }

    /// <summary>
    /// The mouse-move handlers for every view type have empty bodies.
    /// </summary>
    internal static void ModeHandleMouseMovePart(uiMode_c* b, uiPartView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseMoveDrawing(uiMode_c* b, uiDrawingView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseMoveAssembly(uiMode_c* b, uiAssemblyView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseMoveBrowseAssembly(uiMode_c* b, amBrowseAssemblyView* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseMoveBrowsePart(uiMode_c* b, amBrowsePartView* viewIn, uint nFlags, CPoint* point)
    {
    }

    /// <summary>
    /// ModeHandleMouseUpModel takes the general uiModelView_c, whereas the other mouse-up handlers
    /// take specific view types; none of them acts on its input.
    /// </summary>
    internal static void ModeHandleMouseUpModel(uiMode_c* b, uiModelView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseUpPart(uiMode_c* b, uiPartView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseUpDrawing(uiMode_c* b, uiDrawingView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseUpAssembly(uiMode_c* b, uiAssemblyView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseUpBrowseAssembly(uiMode_c* b, amBrowseAssemblyView* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseUpBrowsePart(uiMode_c* b, amBrowsePartView* viewIn, uint nFlags, CPoint* point)
    {
    }

    /// <summary>
    /// The double-click handlers, like the other mouse handlers, leave the mode untouched.
    /// </summary>
    internal static void ModeHandleMouseDoubleClickPart(uiMode_c* b, uiPartView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseDoubleClickDrawing(uiMode_c* b, uiDrawingView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseDoubleClickAssembly(uiMode_c* b, uiAssemblyView_c* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseDoubleClickBrowseAssembly(uiMode_c* b, amBrowseAssemblyView* viewIn, uint nFlags, CPoint* point)
    {
    }
    internal static void ModeHandleMouseDoubleClickBrowsePart(uiMode_c* b, amBrowsePartView* viewIn, uint nFlags, CPoint* point)
    {
    }

    /// <summary>
    /// Gesture begin, update and end, and the interaction-output handler, read neither the view nor
    /// their event data.
    /// </summary>
    internal static void ModeHandleGestureBegin(uiMode_c* b, uiModelView_c* viewIn, CGestureEventArgs* args)
    {
    }

    internal static void ModeHandleGestureUpdate(uiMode_c* b, uiModelView_c* viewIn, CGestureEventArgs* args)
    {
    }

    internal static void ModeHandleGestureEnd(uiMode_c* b, uiModelView_c* viewIn, CGestureEventArgs* args)
    {
    }

    internal static void ModeHandleInteractionOutput(uiMode_c* b, uiModelView_c* viewIn, CInteractionContextOutputData* outputData)
    {
    }

    /// <summary>
    /// ModeFlag01 through ModeFlag05 return 0, and ModeCheck01 and ModeCheck02 return false.
    /// </summary>
    internal static int ModeFlag01(uiMode_c* b)
    {
        return 0;
    }
    internal static int ModeFlag02(uiMode_c* b)
    {
        return 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ModeCheck01(uiMode_c* b)
    {
        return false;
    }
    internal static int ModeFlag03(uiMode_c* b)
    {
        return 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ModeCheck02(uiMode_c* b)
    {
        return false;
    }
    /// <summary>
    /// The exit flag passed in is not stored.
    /// </summary>
    internal static void SetModeExitFromPrimitive(uiMode_c* b, int bExitModeFromPrimitive)
    {
    }
    internal static int ModeFlag04(uiMode_c* b)
    {
        return 0;
    }
    internal static int ModeFlag05(uiMode_c* b)
    {
        return 0;
    }
    /// <summary>
    /// Both pop-block flags are marshalled as single bytes and then ignored.
    /// </summary>
    internal static void SetModePopBlockState(uiMode_c* b, [MarshalAs(UnmanagedType.U1)] bool needPopblockState, [MarshalAs(UnmanagedType.U1)] bool iscallFromMouseMovement)
    {
    }

    /// <summary>
    /// Status and priority for the entity-getter mode are both 0.
    /// </summary>
    internal static int EntityGetterModeStatus(uiEntityGetterMode_c* b)
    {
        return 0;
    }
    internal static int EntityGetterModePriority(uiEntityGetterMode_c* b)
    {
        return 0;
    }
    /// <summary>
    /// The count is a fixed 1.
    /// </summary>
    internal static int EntityGetterModeCount(uiEntityGetterMode_c* b)
    {
        return 1;
    }
}
