// Stand-in for the host CAD program's native side as seen by 008 (CouplingBase): the native command,
// mode, view, document, selection and manipulator classes the couplers hold pointers to, with the
// member functions the couplers call on them. They do no host work: a call that would change the
// host's view, selection or commands does nothing, a query answers "nothing" (null, zero, false).
// Opaque objects are one 64-bit word unless the code gives their size.
using System;
using System.Runtime.InteropServices;

public struct uiBaseCommand_c { long nativeData; }
public struct uiCommand_c { long nativeData; }
public struct uiMode_c { long nativeData; }
public struct uiBaseMode_c { long nativeData; }
public struct uiOneEntityGetter_c { long nativeData; }
public struct uiEntityGetterMode_c { long nativeData; }
public struct uiEntLocGetter_c { long nativeData; }
public struct FeatureCmdBase_c { long nativeData; }
public struct DocumentCmdBase_c { long nativeData; }
public struct CmdCouplerRoot { long nativeData; }
public struct DataPacketRoot { long nativeData; }
public struct ResourceDictionaryRoot { long nativeData; }
public struct NativeHandle2 { long nativeData; }
public struct NativeCounter { long nativeData; }
public struct NativeSlot { long nativeData; }
public struct NativeRecord { long nativeData; }
public struct MarshalBuffer { long nativeData; }
public struct CPoint { int x, y; }
public struct tagMSG { long nativeData; }
public struct CGestureEventArgs { long nativeData; }
public struct CInteractionContextOutputData { long nativeData; }
public struct amBrowseAssemblyView { long nativeData; }
public struct amBrowsePartView { long nativeData; }
public struct uiPartView_c { long nativeData; }
public struct uiAssemblyView_c { long nativeData; }
public struct uiDrawingView_c { long nativeData; }
public struct uoSketchToolsUserObject_c { long nativeData; }
public struct uiPassiveBitmapButton_c { long nativeData; }
public struct uiDirectionFlipProxy_c { long nativeData; }
public struct uiManipulatorProxy_c { long nativeData; }
public struct ManipulatorProxyBase_c { long nativeData; }
public struct CalloutManipulatorProxy_c { long nativeData; }
public struct ManagedSelConnection_c { long nativeData; }
public struct moReferenceCurve_c { long nativeData; }
public struct moDisplayBalloonNote_c { long nativeData; }
public struct feaEditUndoObject { long nativeData; }
public struct su_CDWordArray { long nativeData; }
public struct sgSketch { long nativeData; }

namespace std
{
    public struct PointVector { long nativeData; }
}

/// <summary>The native command a coupling command is built on.</summary>
public unsafe struct CouplingCmdBase_c
{
    long nativeData;
    public void SetSuppressEscape(bool suppress) { }
    // Blocks the host's other commands while this one runs, and releases them.
    public void PushBlockState() { }
    public void PopBlockState() { }
}

/// <summary>The native getter command that gathers the selections of a command.</summary>
public unsafe struct GetterCmdBase_c
{
    long nativeData;
    public void SetSuppressEscape(bool suppress) { }
    public void InitializeSelections() { }
}

/// <summary>A model view: cursor, temporary display and display mode.</summary>
public unsafe struct uiModelView_c
{
    long nativeData;
    public void SetMouseCursor() { }
    public void ResetApplicationMouseCursor() { }
    public void Redraw(int graphicsId, long erase, long flags) { }
    public void Display(gcBody_w* body, int wire, int graphicsId, long flags, int redraw, int highlight, double tolerance, int color) { }
    public void ResetToolForFaceDrag(moModel_c* model) { }
    public int IsShadeGraphicsInUse() => 0;
    public static int NewGraphicsId() => 0;
    public void setWireModeWithOutRecording(int wire) { }
    public void restorePreviousModeWithoutRecording(int restore) { }
    // A command's own display list (by graphics id) and the model's highlights and repaint.
    public void ClearDisplayList(int graphicsId, int action, int flags) { }
    public void DisplayModel(suPtrArray* bodies, int graphicsId, int attribAction, int graphicsClass, double tolerance, int flags) { }
    public void ClearHighlights() { }
    public void RepaintModel() { }
}

/// <summary>The native mode that gathers a command's selections, by select type.</summary>
public unsafe struct GetterModeBase_c
{
    long nativeData;
    public void ClearSelectTypes() { }
    public void AddSelectType(uoSelectType_c* selectTypes, int color) { }
}

/// <summary>The host's selection manager.</summary>
public unsafe struct uiSelectionMan_c
{
    long nativeData;
    public void AddToSelectedList(uoSelectedObj_c* selObj, int redraw) { }
    public void RemoveAllSelection(void* except, int redraw) { }
    public void SuspendSelection(bool keep) { }
    public void ReleaseSelectionSuspend() { }
    public bool IsSelectionSuspended() => false;
    public void ObjectSelected(uoSelectedObj_c* selObj) { }
    public void addToDynamicSelectList(uoSelectedObj_c* selObj) { }
    public void Held() { }
    public void HighlightObject(uoSelectedObj_c* selObj, int highlight, int color) { }
    public void RemoveFromSelectedList(uoSelectedObj_c* selObj) { }
    public uoSelectedObj_c* GetPreselectedObjects() => null;
    public void DehighlightAll() { }
}

/// <summary>A selection manipulator (drag handle on a selected object).</summary>
public unsafe struct uoSelManipulator_c
{
    long nativeData;
    public void TurnOFFDynDragMinor() { }
}

/// <summary>Selector helpers; `new` gives a block of native memory that Dispose frees.</summary>
public unsafe struct uiSelectorUtils_c
{
    long nativeData;
    public static int getDexAutocadMode() => 0;
    public void uiSelectorUtilsDestructor() { }
    public void Dispose()
    {
        fixed (uiSelectorUtils_c* self = &this)
            Marshal.FreeHGlobal((IntPtr)self);
    }
    public static implicit operator uiSelectorUtils_c*(uiSelectorUtils_c value)
    {
        uiSelectorUtils_c* p = (uiSelectorUtils_c*)Marshal.AllocHGlobal(sizeof(uiSelectorUtils_c));
        *p = value;
        return p;
    }
}

/// <summary>An entity under the cursor; the stand-in's hits are of no select type.</summary>
public unsafe struct moEntityHit_c
{
    long nativeData;
    public static bool IsOfSelectType(moEntityHit_c* hit, uoSelectType_c* selectTypes) => false;
}

/// <summary>An object the user selected in the host.</summary>
public unsafe struct uoSelectedObj_c
{
    long nativeData;
}

/// <summary>
/// On-screen handles. The stand-in makes a handle only for a selected object or a distance of a
/// feature and keeps the callout texts; showing one draws nothing.
/// </summary>
public unsafe partial struct uoManipulator_c
{
    long nativeData;
    public static void Show(uoManipulator_c* manipulator, bool visible) { }
}

public unsafe struct uoEndSpecManipulator_c
{
    double distance;
    public static uoEndSpecManipulator_c* Create(uiBaseDoc_c* doc, uiModelView_c* view, IxreLor.CorePoint_s basePoint, IxreLor.CoreVector_s direction, bool flip, double distance)
    {
        uoEndSpecManipulator_c* m = (uoEndSpecManipulator_c*)Marshal.AllocHGlobal(sizeof(uoEndSpecManipulator_c));
        m->distance = distance;
        return m;
    }
    public static void SetDistance(uoEndSpecManipulator_c* m, double distance) => m->distance = distance;
    public static void Destroy(uoEndSpecManipulator_c* m) => Marshal.FreeHGlobal((IntPtr)m);
}

public unsafe struct uoEdgeLoopSelManipulator_c
{
    long nativeData;
    public static uoEdgeLoopSelManipulator_c* Create(uoSelectedObj_c* selObj) => null;
}

public unsafe struct uoDirectionFlipManipulator_c
{
    long nativeData;
    public static uoDirectionFlipManipulator_c* Create(uoSelectedObj_c* selObj) => null;
}

public unsafe struct uoCalloutManipulator_c
{
    long nativeData;
    public static uoCalloutManipulator_c* Create(uoSelectedObj_c* selObj) => null;
    public static string GetString(uoCalloutManipulator_c* m, int id) => null;
    public static void SetString(uoCalloutManipulator_c* m, int id, string value) { }
}
