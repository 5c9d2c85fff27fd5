/*
 * Declares managed value types that match native C++ types by byte size alone. Each one carries
 * NativeCppClass, a sequential layout with an explicit Size and one private field that no member
 * reads. The couplers in this program only hold and pass pointers to them, such as uiModelView_c*,
 * suPtrArray* and BaseSectionData_c*. Their contents therefore stay with the native side, and Size
 * sets how many bytes one instance spans. Most are internal; those named in the couplers' public
 * members must be public.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// NativeRecordA to NativeRecordG each hold one long yet reserve 33 to 43 bytes, because Size, not
/// the field, fixes their extent. UnsafeValueType flags them as holding an unmanaged array that
/// might be overrun.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 33)]
internal struct NativeRecordA
{
	private long _data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeRecordB
{
	private long _data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 38)]
internal struct NativeRecordC
{
	private long _data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct NativeRecordD
{
	private long _data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 41)]
internal struct NativeRecordE
{
	private long _data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 42)]
internal struct NativeRecordF
{
	private long _data;
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 43)]
internal struct NativeRecordG
{
	private long _data;
}
/// <summary>
/// NativeRecordH, NativeRecordI and NativeRecordJ hold an int and reserve 20, 28 and 12 bytes,
/// without UnsafeValueType.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct NativeRecordH
{
	private int _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NativeRecordI
{
	private int _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeRecordJ
{
	private int _data;
}
/// <summary>
/// Public and marked CLSCompliant(false), which tells CLS-checking tools the type sits outside the
/// Common Language Specification. It reserves 656 bytes, 8 more than uiBaseDimData_c at 648.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 656)]
public struct BaseDimData_c
{
	private long _data;
}
/// <summary>
/// Public because SectionDataCoupler_c.BaseData takes a pointer to it. At 48 bytes it is 8 more
/// than uiBaseSectionData_c, the type that coupler casts the same address to before its native
/// calls.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 48)]
[CLSCompliant(false)]
public struct BaseSectionData_c
{
	private long _data;
}
/// <summary>
/// CObject through CWnd follow the same pattern and are sized from 8 up to 232 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CObject
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CPoint
{
	private int _data;
}
/// <summary>
/// CRect holds one 4-byte int but reserves 16 bytes, so the field does not set the size.
/// </summary>
[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CRect
{
	private int _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct CStringArray
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 232)]
[NativeCppClass]
internal struct CWnd
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct EHExceptionRecord
{
	private long _data;
}
/// <summary>
/// HDC__ and HWND__ reserve 4 bytes each, which matches their single int exactly.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HDC__
{
	private int _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HWND__
{
	private int _data;
}
/// <summary>
/// ICLRRuntimeHost, ICorRuntimeHost and IUnknown are 8 bytes each, exactly one long, so field and
/// Size agree.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IUnknown
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct LoadAnnotationBase_c
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct LoadCouplingBase_c
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _FILETIME
{
	private int _data;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct _GUID
{
	private int _data;
}
/// <summary>
/// The only type here whose field is a short, with 64 bytes reserved.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
[UnsafeValueType]
internal struct _IMAGE_DOS_HEADER
{
	private short _data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
	private long _data;
}
[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct __s_GUID
{
	private int _data;
}
/// <summary>
/// _s__RTTIBaseClassDescriptor and _s__RTTICompleteObjectLocator2 reserve 36 bytes each and
/// _s__RTTIClassHierarchyDescriptor 20, all over an int field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct _s__RTTIBaseClassDescriptor
{
	private int _data;
}
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
	private int _data;
}
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
	private int _data;
}
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct _s__ThrowInfo
{
	private int _data;
}
/// <summary>
/// NativeLinkA through NativeLinkD are four 8-byte types, each exactly one long.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeLinkA
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeLinkB
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeLinkC
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeLinkD
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 256)]
internal struct moBaseDimDef_c
{
	private long _data;
}
/// <summary>
/// moDetailDefs_c, moDimFavorite_c and moRecentDimData_c are among the largest records, at 11376,
/// 11912 and 12080 bytes.
/// </summary>
[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 11376)]
internal struct moDetailDefs_c
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 2920)]
[NativeCppClass]
internal struct moDimDefs_c
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 11912)]
[UnsafeValueType]
internal struct moDimFavorite_c
{
	private long _data;
}
/// <summary>
/// Public because AnnotationGrCoupler_c.getBodies, a public member, takes a moFeature_c*; it
/// reserves 848 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 848)]
public struct moFeature_c
{
	private long _data;
}
/// <summary>
/// The nested AutoSavingScope is public as well and is named from outside as
/// moModel_c.AutoSavingScope; it reserves 8 bytes inside a 4928-byte outer record.
/// </summary>
[UnsafeValueType]
[NativeCppClass]
[CLSCompliant(false)]
[StructLayout(LayoutKind.Sequential, Size = 4928)]
public struct moModel_c
{
	private long _data;
	[NativeCppClass]
	[CLSCompliant(false)]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct AutoSavingScope
	{
		private long _data;
	}
}
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 12080)]
internal struct moRecentDimData_c
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct suObArray
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct suObList
{
	private long _data;
}
/// <summary>
/// Public because getBodies takes a suPtrArray*; AnnotationGrCoupler_c also keeps one in
/// m_shadedBodies.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct suPtrArray
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct suPtrMap
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct NativeListHead
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct su_CObArray
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct su_CObList
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct su_CStringArray
{
	private long _data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagPOINT
{
	private int _data;
}
[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagRECT
{
	private int _data;
}
/// <summary>
/// SectionDataCoupler_c casts its BaseSectionData_c* to this type for PositionWindow and for the
/// amt calls; the cast changes only the pointer type, never the address.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct uiBaseDataCoupler_c
{
	private long _data;
}
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 648)]
[NativeCppClass]
internal struct uiBaseDimData_c
{
	private long _data;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct uiBaseSectionData_c
{
	private long _data;
}
/// <summary>
/// At 17680 bytes this is the largest record declared here.
/// </summary>
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 17680)]
[NativeCppClass]
[CLSCompliant(false)]
public struct uiDveDialog_c
{
	private long _data;
}
/// <summary>
/// Public because the couplers' public constructors take a uiModelView_c*.
/// </summary>
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 4688)]
[NativeCppClass]
[CLSCompliant(false)]
public struct uiModelView_c
{
	private long _data;
}
namespace b
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct LanguageSupport
	{
		private long _data;
	}
}
namespace ATL
{
	/// <summary>
	/// The ATL types range from 8 to 96 bytes; AtlSlotRecord, IAtlStringMgr and _ATL_CONNMAP_ENTRY
	/// are the three that span exactly one long.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 96)]
	[NativeCppClass]
	internal struct CAtlBaseModule
	{
		private long _data;
	}
	[StructLayout(LayoutKind.Sequential, Size = 72)]
	[NativeCppClass]
	internal struct CAtlComModule
	{
		private long _data;
	}
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct AtlSlotRecord
	{
		private long _data;
	}
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct IAtlStringMgr
	{
		private long _data;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _ATL_CONNMAP_ENTRY
	{
		private long _data;
	}
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	[NativeCppClass]
	internal struct _ATL_OBJMAP_ENTRY110
	{
		private long _data;
	}
}
namespace std
{
	/// <summary>
	/// StdBufferA and StdBufferB reserve 16 and 8 bytes and both carry UnsafeValueType.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[UnsafeValueType]
	internal struct StdBufferA
	{
		private long _data;
	}
	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdBufferB
	{
		private long _data;
	}
}
