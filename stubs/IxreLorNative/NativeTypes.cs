// Stand-in for the host CAD program's native kernel types, as seen by 037 (IxreLor).
// Opaque structs: only their size (where the code gives it) matters; the managed code holds
// pointers to them and hands them back to the kernel functions in NativeFunctions.cs.
using System;
using System.Runtime.InteropServices;

public unsafe partial struct AFX_EXCEPTION_LINK { long nativeData; }
public unsafe partial struct ArchiveFile { long nativeData; }
public unsafe partial struct BelnezoModelContext_c { long nativeData; }
public unsafe partial struct CArchive { long nativeData; }
public unsafe partial struct CDumpContext { long nativeData; }
public unsafe partial struct CMemFile { long nativeData; }
public unsafe partial struct CObject { long nativeData; }
public unsafe partial struct CRuntimeClass { long nativeData; }
public unsafe partial struct DocMan_c { long nativeData; }
public unsafe partial struct HandleValue { long nativeData; }
public unsafe partial struct IDispatch { long nativeData; }
public unsafe partial struct IStorage { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16A { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16B { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16C { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16D { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16E { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16F { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16H { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16I { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16J { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16K { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16L { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16M { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16N { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16T { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16U { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16V { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct NativeBlock16W { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public unsafe partial struct NativeBlock24C { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public unsafe partial struct NativeBlock24D { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public unsafe partial struct NativeBlock24E { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public unsafe partial struct NativeBlock24F { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public unsafe partial struct NativeBlock24G { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public unsafe partial struct NativeBlock24H { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public unsafe partial struct NativeBlock24I { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public unsafe partial struct NativeBlock24J { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 4)]
public unsafe partial struct NativeBlock4 { long nativeData; }
public unsafe partial struct NativeHem { long nativeData; }
public unsafe partial struct __POSITION { long nativeData; }
public unsafe partial struct __clr_placement_new_t { long nativeData; }
public unsafe partial struct componentPLMProperties { long nativeData; }
public unsafe partial struct ev { long nativeData; }
public unsafe partial struct ew { long nativeData; }
public unsafe partial struct fetchComponentData_c { long nativeData; }
public unsafe partial struct gcBody_w { long nativeData; }
public unsafe partial struct gcBucket_c { long nativeData; }
public unsafe partial struct gcEdge_w { long nativeData; }
public unsafe partial struct gcFace_w { long nativeData; }
public unsafe partial struct gcPartition_w { long nativeData; }
public unsafe partial struct gcTessellation_c { long nativeData; }
public unsafe partial struct jz { long nativeData; }
public unsafe partial struct mgCheckSum_c { long nativeData; }
public unsafe partial struct mgPoint_c { long nativeData; }
public unsafe partial struct mgXform_c { long nativeData; }
public unsafe partial struct moArchiveHelperObject_c { long nativeData; }
public unsafe partial struct moArchiveHelper_c { long nativeData; }
public unsafe partial struct moAssembly_c { long nativeData; }
public unsafe partial struct moBCModeInfo_c { long nativeData; }
public unsafe partial struct moBaseBody_c { long nativeData; }
public unsafe partial struct moBaseConfiguration_c { long nativeData; }
public unsafe partial struct moBendTblData_c { long nativeData; }
public unsafe partial struct moBiography_c { long nativeData; }
public unsafe partial struct moBodyFeature_c { long nativeData; }
public unsafe partial struct moBomInfoMgr_c { long nativeData; }
public unsafe partial struct moCameraFeatureAttrHolder_c { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 464)]
public unsafe partial struct moCompEdge_c { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 320)]
public unsafe partial struct moCompFace_c { long nativeData; }
public unsafe partial struct moCompRef_c { long nativeData; }
public unsafe partial struct moComponentInstance_c { long nativeData; }
public unsafe partial struct moComponent_c { long nativeData; }
public unsafe partial struct moConcept_c { long nativeData; }
public unsafe partial struct moConfigurationMgr_c { long nativeData; }
public unsafe partial struct moConfiguration_c { long nativeData; }
public unsafe partial struct moConstSurfRef_w { long nativeData; }
public unsafe partial struct moCurveRef_w { long nativeData; }
public unsafe partial struct moCustomProperty { long nativeData; }
public unsafe partial struct moCutListFolder_c { long nativeData; }
public unsafe partial struct moDelFace_c { long nativeData; }
public unsafe partial struct moDetailFolder_c { long nativeData; }
public unsafe partial struct moDevLengthCalThicknessRange_c { long nativeData; }
public unsafe partial struct moDisplayDim_c { long nativeData; }
public unsafe partial struct moDrSheet { long nativeData; }
public unsafe partial struct moDrView { long nativeData; }
public unsafe partial struct moDrivenCustomPropRef_c { long nativeData; }
public unsafe partial struct moExtrusion_c { long nativeData; }
public unsafe partial struct moFeature_c { long nativeData; }
public unsafe partial struct moFlatPattern_c { long nativeData; }
public unsafe partial struct moHemData_c { long nativeData; }
public unsafe partial struct moHem_c { long nativeData; }
public unsafe partial struct moLineRef_w { long nativeData; }
[StructLayout(LayoutKind.Sequential, Size = 496)]
public unsafe partial struct moMassProp_c { long nativeData; }
public unsafe partial struct moModelDiagram_c { long nativeData; }
public unsafe partial struct moModelFeature_c { long nativeData; }
public unsafe partial struct moModelHandle_c { long nativeData; }
public unsafe partial struct moNode_c { long nativeData; }
public unsafe partial struct moPart_c { long nativeData; }
public unsafe partial struct moPlaneRef_w { long nativeData; }
public unsafe partial struct moPointRef_w { long nativeData; }
public unsafe partial struct moProfileFeature_c { long nativeData; }
public unsafe partial struct moProfileRef_w { long nativeData; }
public unsafe partial struct moRefPlaneGeometry_c { long nativeData; }
public unsafe partial struct moRefPlane_c { long nativeData; }
public unsafe partial struct moRefPlnData_c { long nativeData; }
public unsafe partial struct moRefPointData_c { long nativeData; }
public unsafe partial struct moRefPoint_c { long nativeData; }
public unsafe partial struct moRefWrapper_c { long nativeData; }
public unsafe partial struct moReferenceChain_c { long nativeData; }
public unsafe partial struct moReference_c { long nativeData; }
public unsafe partial struct moRevolution_c { long nativeData; }
public unsafe partial struct moSMParamsFromMat_c { long nativeData; }
public unsafe partial struct moSensorData_c { long nativeData; }
public unsafe partial struct moSensor_c { long nativeData; }
public unsafe partial struct moSheetMetal_c { long nativeData; }
public unsafe partial struct moSingleFaceRef_w { long nativeData; }
public unsafe partial struct moSingleRip_c { long nativeData; }
public unsafe partial struct moSketchContourRef_w { long nativeData; }
public unsafe partial struct moSolidToSheetMetal_c { long nativeData; }
public unsafe partial struct moSphere_c { long nativeData; }
public unsafe partial struct moStock_c { long nativeData; }
public unsafe partial struct moSurfaceRef_w { long nativeData; }
public unsafe partial struct moUpdateEngine_c { long nativeData; }
public unsafe partial struct moVersionHistory_c { long nativeData; }
public unsafe partial struct suFileLockBytes { long nativeData; }
public unsafe partial struct uiBaseColorContour { long nativeData; }
public unsafe partial struct uiModelDoc_c { long nativeData; }
public unsafe partial struct uoModelData_c { long nativeData; }
public unsafe partial struct uoPart_c { long nativeData; }
public unsafe partial struct uoSketch { long nativeData; }
public unsafe partial struct utStatus_c { long nativeData; }
public unsafe partial struct gcMassProp_c { long nativeData; }
public unsafe partial struct moRefPlaneThruAxisGeom_c { long nativeData; }
public unsafe partial struct moRefPlaneTangentGeom_c { long nativeData; }
public unsafe partial struct moRefPlaneProjectionGeom_c { long nativeData; }
public unsafe partial struct moRefPlanePerpendicularGeom_c { long nativeData; }
public unsafe partial struct moRefPlaneParallelToScreenGeom_c { long nativeData; }
public unsafe partial struct moRefPlaneParallelGeom_c { long nativeData; }
public unsafe partial struct moRefPlaneMidPlaneGeom_c { long nativeData; }
public unsafe partial struct moRefPlaneDistanceGeom_c { long nativeData; }
public unsafe partial struct moRefPlaneCoincidentGeom_c { long nativeData; }
public unsafe partial struct moRefPlaneAngleGeom_c { long nativeData; }
public unsafe partial struct moDetailDefs_c { long nativeData; }
public unsafe partial struct moConstraintPTSPlaneRefPlnData_c { long nativeData; }
public unsafe partial struct moConstraintGenRefplaneData_c { long nativeData; }
public unsafe partial struct moConstraintDefaultPlaneRefplaneData_c { long nativeData; }
public unsafe partial struct gcSurface_w { long nativeData; }
public unsafe partial struct gcCurve_w { long nativeData; }
public unsafe partial struct CStringArray { long nativeData; }
public unsafe partial struct BelnezoDocMan_c { long nativeData; }
public unsafe partial struct ShrinkWrapDataCollector_c { long nativeData; }

namespace std
{
    public unsafe partial struct hd { long nativeData; }
    public unsafe partial struct hi { long nativeData; }
    public unsafe partial struct ga { long nativeData; }
    public unsafe partial struct gc { long nativeData; }
    public unsafe partial struct ge { long nativeData; }
    public unsafe partial struct gg { long nativeData; }
    public unsafe partial struct gm { long nativeData; }
    public unsafe partial struct gn { long nativeData; }
    public unsafe partial struct gp { long nativeData; }
    public unsafe partial struct gq { long nativeData; }
    public unsafe partial struct gr { long nativeData; }
    public unsafe partial struct kb { long nativeData; }
    public unsafe partial struct ki { long nativeData; }
}

// Native enums of the kernel; only the members the managed code names, plus the units a model can have.
public enum moLengthUnit_e { moMILLIMETER, moCENTIMETER, moMETER, moINCH, moFOOT, moMILLIMETERS, moCENTIMETERS, moMETERS }
public enum moAngleUnit_e { moDEGREES, moRADIANS }
public enum moRefPlaneSolvingState_e { moRefPlaneSolvingState_Undefined_c, moRefPlaneSolvingState_Solving_c, moRefPlaneSolvingState_NotFulldefined_c, moRefPlaneSolvingState_Redundant_c, moRefPlaneSolvingState_Conflicting_c }
public enum AutoReliefType_e { CorelReliefRect }
public enum SMAllowanceType_e { }
public enum fmViewType_e { }
public enum moTessellationPurpose_e { }
public enum uiSAVE_OPTION_e { }
public enum sw3DXModelType_e { sw3DXModelType_Assy }
public enum swFeatureSuppressionAction_e { }
public enum swInConfigurationOpts_e { }
public unsafe partial struct IUnknown { long nativeData; }
public enum IncludeConfigTypes_e { All }

/// <summary>Bits of a reference-plane solver geometry: the relation, plus sense and sub options.</summary>
public enum moRefPlaneSolverGeomMask_e
{
    moRefPlaneSolverGeomMask_Coincident_c = 0x1,
    moRefPlaneSolverGeomMask_Tangent_c = 0x2,
    moRefPlaneSolverGeomMask_Angle_c = 0x4,
    moRefPlaneSolverGeomMask_Parallel_c = 0x8,
    moRefPlaneSolverGeomMask_Perpendicular_c = 0x10,
    moRefPlaneSolverGeomMask_MidPlane_c = 0x20,
    moRefPlaneSolverGeomMask_Distance_c = 0x40,
    moRefPlaneSolverGeomMask_Projection_c = 0x80,
    moRefPlaneSolverGeomMask_ParallelToScreen_c = 0x100,
    moRefPlaneSolverGeomMask_ReverseSense_c = 0x1000,
    moRefPlaneSolverGeomMask_SetOriginOnCurve_c = 0x2000,
    moRefPlaneSolverGeomMask_Projection_OnSurfaceNormal_c = 0x4000,
    moRefPlaneSolverGeomMask_Projection_OnSketchNormal_c = 0x8000,
}

/// <summary>Kinds of end condition of a feature.</summary>
public enum gcEndSpecType_e { gcTOSURFACEENDSPEC_Type, gcSURFOFFSETENDSPEC_Type }

