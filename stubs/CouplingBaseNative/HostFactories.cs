// Stand-in for the host CAD program's selection factories as seen by 008 (CouplingBase): one
// factory for each model wrapper type, turning what the user selected in the host into a wrapper.
// They do no host work: the host's select types are an empty block, and a selected object carries
// no kernel reference, so the wrapper made from it refers to nothing.
using System;
using System.Reflection;
using IxreLor;
using CouplingBase;

public abstract unsafe class HostWrapperFactory_c : WrapperFactory_c
{
    protected HostWrapperFactory_c(Type wrapperType) : base(wrapperType, uoSelectType_c.New()) { }

    public override CoreWrapper_w CoreWrapper(uoSelectedObj_c* selObj) => Wrap(WrapperType, RefWrapper(selObj));

    protected override moRefWrapper_c* RefWrapper(uoSelectedObj_c* selObj) => null;

    /// <summary>A wrapper of the type over the reference (an empty one where the type takes none).</summary>
    internal static CoreWrapper_w Wrap(Type wrapperType, moRefWrapper_c* reference)
    {
        ConstructorInfo ctor = wrapperType.GetConstructor(Type.EmptyTypes);
        if (ctor != null)
            return (CoreWrapper_w)ctor.Invoke(null);
        ctor = wrapperType.GetConstructor(new[] { typeof(moRefWrapper_c*) });
        return (CoreWrapper_w)ctor.Invoke(new object[] { Pointer.Box(reference, typeof(moRefWrapper_c*)) });
    }
}

/// <summary>The hem's edge direction comes with a flip handle.</summary>
public sealed unsafe class HostEdgeDirectionFactory_c : DirectionManipulatorSelectFactory
{
    public HostEdgeDirectionFactory_c() : base(uoSelectType_c.New()) { }
    public override CoreWrapper_w CoreWrapper(uoSelectedObj_c* selObj) => HostWrapperFactory_c.Wrap(WrapperType, RefWrapper(selObj));
    protected override moRefWrapper_c* RefWrapper(uoSelectedObj_c* selObj) => null;
}

public sealed class HostBodyFactory_c : HostWrapperFactory_c { public HostBodyFactory_c() : base(typeof(BodyWrapper_w)) { } }
public sealed class HostContourFactory_c : HostWrapperFactory_c { public HostContourFactory_c() : base(typeof(ContourWrapper_w)) { } }
public sealed class HostConvertEntitiesLoopFactory_c : HostWrapperFactory_c { public HostConvertEntitiesLoopFactory_c() : base(typeof(ConvertEntitiesLoopWrapper_w)) { } }
public sealed class HostCurvePointFactory_c : HostWrapperFactory_c { public HostCurvePointFactory_c() : base(typeof(CurvePointWrapper_w)) { } }
public sealed class HostCurveFactory_c : HostWrapperFactory_c { public HostCurveFactory_c() : base(typeof(CurveWrapper_w)) { } }
public sealed class HostEdgeFaceFactory_c : HostWrapperFactory_c { public HostEdgeFaceFactory_c() : base(typeof(EdgeFaceWrapper_w)) { } }
public sealed class HostEdgeFactory_c : HostWrapperFactory_c { public HostEdgeFactory_c() : base(typeof(EdgeWrapper_w)) { } }
public sealed class HostFaceOrPlaneFactory_c : HostWrapperFactory_c { public HostFaceOrPlaneFactory_c() : base(typeof(FaceOrPlaneWrapper_w)) { } }
public sealed class HostFacePlaneAxisFactory_c : HostWrapperFactory_c { public HostFacePlaneAxisFactory_c() : base(typeof(FacePlaneAxisWrapper_w)) { } }
public sealed class HostFaceSurfaceFactory_c : HostWrapperFactory_c { public HostFaceSurfaceFactory_c() : base(typeof(FaceSurfaceWrapper_w)) { } }
public sealed class HostGeometryFactory_c : HostWrapperFactory_c { public HostGeometryFactory_c() : base(typeof(GeometryWrapper_w)) { } }
public sealed class HostLinearSketchEntFactory_c : HostWrapperFactory_c { public HostLinearSketchEntFactory_c() : base(typeof(LinearSketchEntWrapper_w)) { } }
public sealed class HostLineFactory_c : HostWrapperFactory_c { public HostLineFactory_c() : base(typeof(LineWrapper_w)) { } }
public sealed class HostLoopFactory_c : HostWrapperFactory_c { public HostLoopFactory_c() : base(typeof(LoopWrapper_w)) { } }
public sealed class HostMultiEdgeFactory_c : HostWrapperFactory_c { public HostMultiEdgeFactory_c() : base(typeof(MultiEdgeWrapper_w)) { } }
public sealed class HostMultipleSketchFilletFactory_c : HostWrapperFactory_c { public HostMultipleSketchFilletFactory_c() : base(typeof(MultipleSketchFilletWrapper_w)) { } }
public sealed class HostPlaneFactory_c : HostWrapperFactory_c { public HostPlaneFactory_c() : base(typeof(PlaneWrapper_w)) { } }
public sealed class HostPointFactory_c : HostWrapperFactory_c { public HostPointFactory_c() : base(typeof(PointWrapper_w)) { } }
public sealed class HostProfileFactory_c : HostWrapperFactory_c { public HostProfileFactory_c() : base(typeof(ProfileWrapper_w)) { } }
public sealed class HostSingleFaceFactory_c : HostWrapperFactory_c { public HostSingleFaceFactory_c() : base(typeof(SingleFaceWrapper_w)) { } }
public sealed class HostSingleSketchFilletFactory_c : HostWrapperFactory_c { public HostSingleSketchFilletFactory_c() : base(typeof(SingleSketchFilletWrapper_w)) { } }
public sealed class HostSketchEntFactory_c : HostWrapperFactory_c { public HostSketchEntFactory_c() : base(typeof(SketchEntWrapper_w)) { } }
public sealed class HostSketchIntersectionFaceFactory_c : HostWrapperFactory_c { public HostSketchIntersectionFaceFactory_c() : base(typeof(SketchIntersectionFaceWrapper_w)) { } }
public sealed class HostSketchIntersectionFaceFaceFactory_c : HostWrapperFactory_c { public HostSketchIntersectionFaceFaceFactory_c() : base(typeof(SketchIntersectionFaceWrapper_w.FaceWrapper_w)) { } }
public sealed class HostSketchIntersectionPointFactory_c : HostWrapperFactory_c { public HostSketchIntersectionPointFactory_c() : base(typeof(SketchIntersectionPointWrapper_w)) { } }
public sealed class HostSketchPointFactory_c : HostWrapperFactory_c { public HostSketchPointFactory_c() : base(typeof(SketchPointWrapper_w)) { } }
public sealed class HostEdgeFaceBendFactory_c : HostWrapperFactory_c { public HostEdgeFaceBendFactory_c() : base(typeof(SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w)) { } }
public sealed class HostEdgeRipFactory_c : HostWrapperFactory_c { public HostEdgeRipFactory_c() : base(typeof(SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeRipWrapper_w)) { } }
public sealed class HostProfileRipFactory_c : HostWrapperFactory_c { public HostProfileRipFactory_c() : base(typeof(SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w)) { } }
public sealed class HostSurfaceFactory_c : HostWrapperFactory_c { public HostSurfaceFactory_c() : base(typeof(SurfaceWrapper_w)) { } }
