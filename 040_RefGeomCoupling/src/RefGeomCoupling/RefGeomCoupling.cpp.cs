/*
 * Declares the managed face of a reference-geometry coupling layer, with four main parts. First,
 * opaque fixed-size value types stand in for native objects. Second, a command context names the
 * reference-plane feature, operation, UI and window types. Third, a graphics coupler holds a
 * native preview-body pointer and hands it to a native routine when disposed. Fourth, a
 * construction command coupler steers an optional distance manipulator through Done, Abort and
 * Run, and a loader coupler builds its UI, window and operation objects up front. Run ends a
 * manipulator drag and drops the manipulator, so later Done or Abort calls skip it.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using CouplingBase;
using CoreInterface;
using IxreLor;

[assembly: AssemblyVersion("34.0.0.0")]
#pragma warning disable

namespace ATL
{
  /// <summary>
  /// Opaque value type whose total size is fixed at 8 bytes by StructLayout, and whose content is
  /// reached only through the private field. NativeCppClass marks it as a native class seen from
  /// managed code, so its layout must not change.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct NativeHandle
  {
    /// <summary>
    /// The single long covers the first 8 bytes, which here is the whole struct; managed code never
    /// reads it directly.
    /// </summary>
    private long data;

    /// <summary>
    /// Takes a raw pointer, so the caller must pin or own the memory; the method does nothing but
    /// pass that pointer to Module1.ajm.
    /// </summary>
    public static unsafe void Release(NativeHandle* handle)
    {
      Module1.ajm(handle);
    }
  }

  /// <summary>
  /// Same opaque pattern, 96 bytes: only the first 8 are named by the field and the rest is padding
  /// set by Size.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 96)]
  [NativeCppClass]
  internal struct CAtlBaseModule
  {
    private long data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 72)]
  [NativeCppClass]
  internal struct CAtlComModule
  {
    private long data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct _ATL_CONNMAP_ENTRY
  {
    private long data;
  }

  [StructLayout(LayoutKind.Sequential, Size = 64)]
  [NativeCppClass]
  internal struct _ATL_OBJMAP_ENTRY110
  {
    private long data;
  }
}

namespace std
{
  /// <summary>
  /// UnsafeValueType marks the type as holding an unmanaged buffer that could overflow, so the
  /// runtime treats it with extra care; the layout is otherwise the same opaque 16 bytes.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [UnsafeValueType]
  [NativeCppClass]
  internal struct NativeBlock16
  {
    private long data;
  }
}

namespace b
{
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct LanguageSupport
  {
    private long data;
  }
}

/// <summary>
/// 8-byte opaque buffer type whose Release forwards the pointer to Module1.ack, mirroring
/// NativeHandle.Release.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBuffer
{
  private long data;

  /// <summary>
  /// Like NativeHandle.Release, the pointer must stay valid for the call; no null check is made
  /// here.
  /// </summary>
  public static unsafe void Release(NativeBuffer* buffer)
  {
    Module1.ack(buffer);
  }
}

/// <summary>
/// Odd sizes such as 30, 33 or 35 bytes come only from Size; the long field fills just the first 8
/// bytes, so the struct length never depends on its fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 30)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock30
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock33
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock35
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 38)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock38
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock39
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock40
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 41)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock41
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 46)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock46
{
  private long data;
}

/// <summary>
/// These int-based blocks (20 to 60 bytes, plus 12) follow the same rule with a 4-byte leading
/// field instead of 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlock20
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlock28
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBlock36
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct NativeBlock44
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
[NativeCppClass]
internal struct NativeBlock52
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
internal struct NativeBlock60
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeBlock12
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct _GUID
{
  private int data;
}

/// <summary>
/// The short field covers 2 of the 64 bytes; the struct size is still 64 because Size overrides the
/// field layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
[NativeCppClass]
internal struct _IMAGE_DOS_HEADER
{
  private short data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct __s_GUID
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct _s__RTTIBaseClassDescriptor
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct _s__ThrowInfo
{
  private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CDumpContext
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CObject
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct CRuntimeClass
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 144)]
[NativeCppClass]
internal struct ConstrRefPlaneBaseCmd_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct EHExceptionRecord
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct FeatureCmdBase_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IUnknown
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LoadCouplingBase_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct LoadRefGeomBase_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
[UnsafeValueType]
internal struct mgXform_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct moComponent_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 848)]
[NativeCppClass]
internal struct moFeature_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct modelDocInterface_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct suObArray
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct suPtrArray
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct su_CPtrArray
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct tagMSG
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct uiBaseCommand_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct uiBaseMode_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 568)]
[NativeCppClass]
[UnsafeValueType]
internal struct uiBaseView_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 816)]
[NativeCppClass]
internal struct uiSelectionMan_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 192)]
[NativeCppClass]
internal struct uoManipulatorManager_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 984)]
[NativeCppClass]
[UnsafeValueType]
internal struct uoSelectedObj_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct utArgumentHelper_c
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct utRecorder_c
{
  private long data;
}

/// <summary>
/// Supplies Type objects rather than instances: the moRefPlane_c feature, the
/// ConstrRefPlaneOperation_c operation, the ConstrRefPlaneUi_c UI and the ConstrRefPlaneWin_c
/// window, each through an override of a CmdContext_c property.
/// </summary>
public class RefPlaneCmdContextBase : CmdContext_c
{
  public override Type FeatureType
  {
    get
    {
      Type result = typeof (moRefPlane_c);
      // GC.KeepAlive keeps this instance reachable until after the Type is fetched; each getter
      // here repeats the same pattern.
      GC.KeepAlive(this);
      return result;
    }
  }

  public override Type OperationType
  {
    get
    {
      Type result = typeof (RefGeomOperation.ConstrRefPlaneOperation_c);
      GC.KeepAlive(this);
      return result;
    }
  }

  public override Type UserInterfaceType
  {
    get
    {
      Type result = typeof (RefGeomUI.ConstrRefPlaneUi_c);
      GC.KeepAlive(this);
      return result;
    }
  }

  /// <summary>
  /// The window type named here is the same one ConstrRefPlaneCmdCoupler_c.InitWindow constructs.
  /// </summary>
  public override Type WindowType
  {
    get
    {
      Type result = typeof (RefGeomWPF.ConstrRefPlaneWin_c);
      GC.KeepAlive(this);
      return result;
    }
  }

  public RefPlaneCmdContextBase()
  {
  }
}

namespace RefGeomCoupling
{
  /// <summary>
  /// Adds nothing to the base, so it reports exactly the four types above.
  /// </summary>
  public class ConstrRefPlaneCmdContext_c : RefPlaneCmdContextBase
  {
    public ConstrRefPlaneCmdContext_c()
    {
    }
  }

  public partial class RefGeomGraphicsCoupler_c : FeatureGraphicsCoupler_c
  {
    /// <summary>
    /// Raw native pointer to the preview body; null means there is nothing to hand back on dispose.
    /// </summary>
    private unsafe gcBody_w* m_previewBody;

    /// <summary>
    /// Passes the pointer with a second argument of 0 to Module1.akv only when it is non-null; the
    /// field itself is left as is.
    /// </summary>
    private unsafe void ReleasePreviewBody()
    {
      gcBody_w* previewBody = this.m_previewBody;
      if (previewBody != null)
        Module1.akv(previewBody, 0);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Maps a plane status to a temporary display colour index: fully defined gives 14, conflicting
    /// gives 3, and every other status, including unknown values, gives 16.
    /// </summary>
    private int getTempDisplayColor(PlaneStatus_e ps)
    {
      switch (ps)
      {
        case PlaneStatus_e.eFullyDefined:
          return 14;
        case PlaneStatus_e.eConflicting:
          return 3;
        default:
          return 16;
      }
    }

    /// <summary>
    /// The attribute lets this method see corrupted-state exceptions raised in native code instead
    /// of having them skip the method.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // try/finally guarantees base.Dispose(true) runs even if the native release throws, so the
        // base coupler is always torn down.
        try
        {
          this.ReleasePreviewBody();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        // On the finalizer path the preview body is not touched, since the disposing flag is
        // false; only the base class cleans up.
        base.Dispose(false);
      }
    }
  }
}

namespace RefGeomCoupling
{
  public unsafe partial class ConstrRefPlaneCmdCoupler_c : FeatureCmdCoupler_c
  {
    /// <summary>
    /// Finishes the manipulator first, then returns the base result; the manipulator's own return
    /// value is ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Done()
    {
      // m_mplCoupler can be null, either when no manipulator was set up or after Run ended a drag
      // and cleared it.
      DistanceManipulatorCoupler_c distanceManipulatorCoupler_c = this.m_mplCoupler;
      if (distanceManipulatorCoupler_c != null)
        distanceManipulatorCoupler_c.Done();
      GC.KeepAlive(this);
      return base.Done();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Abort()
    {
      DistanceManipulatorCoupler_c distanceManipulatorCoupler_c = this.m_mplCoupler;
      if (distanceManipulatorCoupler_c != null)
        distanceManipulatorCoupler_c.Abort();
      GC.KeepAlive(this);
      return base.Abort();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Run()
    {
      // The base result is discarded; this method returns true whatever happens.
      base.Run();
      DistanceManipulatorCoupler_c distanceManipulatorCoupler_c = this.m_mplCoupler;
      // Drag cleanup runs only when a manipulator exists and m_dragmode is non-zero; otherwise Run
      // is just the base call.
      if (distanceManipulatorCoupler_c != null && this.m_dragmode != 0)
      {
        // The selected manipulator is read before Done is called on the coupler, so the drag is
        // applied while the manipulator is still active.
        this.dragPreSelectedObj(distanceManipulatorCoupler_c.getSelManipulator());
        this.m_mplCoupler.Done();
        (this.Request as ConstrRefPlaneRequest_c).setHardConstraint(false, 0);
        // The drag flag is switched off and m_dragmode reset to 0, so a second Run does not repeat
        // the cleanup. The line before needs Request to be a ConstrRefPlaneRequest_c to clear its
        // hard constraint.
        this.m_mplCoupler.DragMode = false;
        this.m_dragmode = 0;
        // Dropping the reference makes later Done and Abort calls skip the manipulator, which this
        // block already finished.
        this.m_mplCoupler = null;
        // Passing null resets the focused text box with no data packet.
        this.Ui.ResetFocusTextBox((DataPacket_c) null);
      }
      GC.KeepAlive(this);
      return true;
    }

    /// <summary>
    /// Builds the window from this.Ui, so Ui must already be set when this runs; the result
    /// replaces whatever Win held.
    /// </summary>
    protected override void InitWindow(ResourceCoupler_c resCplr)
    {
      this.Win = new RefGeomWPF.ConstrRefPlaneWin_c(this.Ui, resCplr);
    }
  }
}

namespace RefGeomCoupling
{
  /// <summary>
  /// Owns one UI, one window and one operation object, exposed as public fields so callers can
  /// reach them directly.
  /// </summary>
  public class LoadRefGeomCoupler_c : LoadCouplingCoupler_c
  {
    public RefGeomUI.LoadRefGeomUi_c m_ui;
    public RefGeomWPF.LoadRefGeomWindow_c m_win;
    public RefGeomOperation.LoadRefGeomOperation_c m_op;

    /// <summary>
    /// All three are created eagerly in the constructor, so none of the fields is null right after
    /// construction; no link between them is made here.
    /// </summary>
    public LoadRefGeomCoupler_c()
    {
      m_ui = new RefGeomUI.LoadRefGeomUi_c();
      m_win = new RefGeomWPF.LoadRefGeomWindow_c();
      m_op = new RefGeomOperation.LoadRefGeomOperation_c();
    }
  }
}

/// <summary>
/// Another 8-byte opaque type with the same layout rule as the blocks above.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock8A
{
  private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeBlock8B
{
  private long data;
}
