/*
 * Validates and builds a reference plane from one plane and one surface. The constructor caches
 * the surface entry and the plane entry. hasValidConstraintTypes rejects mid-plane, distance and
 * coincident constraints on the plane. The predicates classify the pair by the plane's constraint
 * subclass, the surface's tangent constraint and the surface kind. createRefPlaneDataPacket tries
 * them in a fixed order to pick one of four packet types and returns null when none matches.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
  public class PlSfNullPlaneEvaluator_c : RefPlaneEvaluator_c
  {
    /// <summary>
    /// The plane entry and the surface entry; each is null when the triplet lacks that kind of
    /// input.
    /// </summary>
    private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane;
    private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_surf;

    public PlSfNullPlaneEvaluator_c(
      ConstrRefPlaneRequest_c request,
      ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
      : base(request, triplet)
    {
      this.m_surf = this.hasOneSurface();
      this.m_plane = this.hasOnePlane();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool hasValidConstraintTypes()
    {
      Type constraintType0 = this.getConstraintType(this.m_surf);
      Type constraintType1 = this.getConstraintType(this.m_plane);
      // Both types must be valid for their geometry kind. After that, a mid-plane constraint on
      // the plane gets its own error, and distance or coincident constraints fall through to the
      // generic error below.
      if (this.isValidConstraintForPlane(constraintType1) && this.isValidConstraintForSurf(constraintType0))
      {
        if (constraintType1 == typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c))
        {
          this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.OnePlnMidPln", true);
          GC.KeepAlive(this);
          return false;
        }
        // Any other valid plane constraint, such as parallel, perpendicular or angle, passes.
        if (constraintType1 != typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c) && constraintType1 != typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
          return true;
      }
      this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
      GC.KeepAlive(this);
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool isInputGeomAvailable()
    {
      // Both the surface and the plane must be present with geometry, since later methods read
      // m_plane.GeomWrapper as well.
      if (this.m_surf == null || this.m_plane == null)
        return false;
      if (this.m_surf.GeomWrapper != null && this.m_plane.GeomWrapper != null)
        return true;
      GC.KeepAlive(this);
      return false;
    }

    public override ValidTypesData_c getConstrintTypes(int index)
    {
      ValidTypesData_c constrintTypes = base.getConstrintTypes(index);
      if (this.IsSoft(index))
      {
        // When a sphere surface is present, a soft plane slot defaults to parallel; otherwise it
        // defaults to perpendicular. A soft surface slot defaults to tangent.
        if (this.IsPlane(index))
          constrintTypes.DefaultType = this.hasOneSphereSurface() == null ? typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c) : typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c);
        else if (this.IsSurface(index))
          constrintTypes.DefaultType = typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c);
      }
      GC.KeepAlive(this);
      return constrintTypes;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Apply(ConstrRefPlaneRequest_c request, int index) => true;

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isPlaneAndConeAxisPerpendicular()
    {
      // Without a cone or cylinder surface the result is false, and the native check is not
      // called.
      if (this.hasOneConeOrCylSurface() == null)
        return false;
      bool flag = this.isPlaneAndConeAxisPerpendicular(this.m_plane.GeomWrapper, this.m_surf.GeomWrapper);
      GC.KeepAlive(this);
      return flag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool isPlaneAndConeAxisPerpendicular(
      GeometryWrapper_w plane,
      GeometryWrapper_w cone)
    {
      // The plane and cone surface references are passed to Module1.bqug, and a nonzero result is
      // read as true.
      moSurfaceRef_w* surface = cone.Surface.Ref;
      int num = Module1.bqug(plane.Plane.Ref, surface) != 0 ? 1 : 0;
      GC.KeepAlive(this);
      return num != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isParallelPlaneTangentCone()
    {
      // The cone/cylinder variant and the sphere variant below differ only in the surface kind;
      // both require a parallel plane constraint and a tangent surface constraint.
      return this.isInputGeomAvailable() && this.m_plane is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c && this.m_surf is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c && this.hasOneConeOrCylSurface() != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isParallelPlaneTangentSphere()
    {
      return this.isInputGeomAvailable() && this.m_plane is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c && this.m_surf is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c && this.hasOneSphereSurface() != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isAtAnglePlaneTangentCone()
    {
      return this.isInputGeomAvailable() && this.m_plane is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c && this.m_surf is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c && this.hasOneConeOrCylSurface() != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isPerpPlaneTangentCone()
    {
      // This needs a perpendicular plane, a tangent constraint on a cone or cylinder, and a plane
      // that the native check does not judge perpendicular to the axis. Any other case returns
      // false.
      if (!this.isInputGeomAvailable() || !(this.m_plane is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c) || !(this.m_surf is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c) || this.hasOneConeOrCylSurface() == null)
        return false;
      return !this.isPlaneAndConeAxisPerpendicular();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool isPerpPlaneTangentConeOld()
    {
      // This adds two conditions to isPerpPlaneTangentCone: isOldRefPlaneOrCreatedByApi must be
      // true, and Module1.bqud must return non-null for the plane reference. All three must hold.
      if (!this.isPerpPlaneTangentCone() || !this.isOldRefPlaneOrCreatedByApi())
        return false;
      if (Module1.bqud((moSurfaceRef_w*) this.m_plane.GeomWrapper.Plane.Ref) == null)
        return false;
      GC.KeepAlive(this);
      return true;
    }

    public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToPerpPlaneTangentConeRefPlane()
    {
      if (!this.isInputGeomAvailable())
        return null;
      // The perpendicular and parallel converters build their packets from the three triplet slots
      // alone; only the at-angle converter adds a value, the angle.
      ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c tangentConeRefPlane = new ConstrRefPlaneRequest_c.ConstraintPerpPlnTanOneCylinderRefPlane_c(this.Triplet.Geometry0, this.Triplet.Geometry1, this.Triplet.Geometry2);
      GC.KeepAlive(this);
      return tangentConeRefPlane;
    }

    public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToParallelPlaneTangentConeRefPlane()
    {
      if (!this.isInputGeomAvailable())
        return null;
      ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c tangentConeRefPlane = new ConstrRefPlaneRequest_c.ConstraintPrllPlnTanOneCylinderRefPlane_c(this.Triplet.Geometry0, this.Triplet.Geometry1, this.Triplet.Geometry2);
      GC.KeepAlive(this);
      return tangentConeRefPlane;
    }

    public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToTangConeAtAnglePlnRefPlane()
    {
      if (!this.isInputGeomAvailable())
        return null;
      // This is called from createRefPlaneDataPacket only after isAtAnglePlaneTangentCone returned
      // true, so the plane entry is an AngleGeom_c there.
      ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c constrainedGeom = this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
      ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c cylAtAnglePlaneRefPlane = new ConstrRefPlaneRequest_c.ConstraintTanCylAtAnglePlaneRefPlane_c(this.Triplet.Geometry0, this.Triplet.Geometry1, this.Triplet.Geometry2, constrainedGeom.Angle);
      GC.KeepAlive(this);
      return cylAtAnglePlaneRefPlane;
    }

    public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
    {
      // The old perpendicular case is tested first because it also satisfies
      // isPerpPlaneTangentCone. If the later test ran first, this case would get the other packet
      // type.
      if (this.isPerpPlaneTangentConeOld())
        return this.convertToSurfacePlane();
      // Parallel-plane cases with a cone, a cylinder or a sphere all use the same packet type.
      if (this.isParallelPlaneTangentCone() || this.isParallelPlaneTangentSphere())
        return this.convertToParallelPlaneTangentConeRefPlane();
      if (this.isAtAnglePlaneTangentCone())
        return this.convertToTangConeAtAnglePlnRefPlane();
      return this.isPerpPlaneTangentCone() ? this.convertToPerpPlaneTangentConeRefPlane() : null;
    }

    public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToSurfacePlane()
    {
      if (!this.isInputGeomAvailable())
        return null;
      // This is reached only after isPerpPlaneTangentConeOld, which requires the surface entry to
      // be a TangentGeom_c. Its Direction flag is passed as 1 or 0, and both slot indices are
      // recorded on the packet.
      ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c constrainedGeom = this.m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c;
      ConstrRefPlaneRequest_c.SurfacePlane_c surfacePlane = new ConstrRefPlaneRequest_c.SurfacePlane_c(this.m_surf.GeomWrapper.Surface, this.m_plane.GeomWrapper.Plane, null, constrainedGeom.Direction ? 1 : 0);
      surfacePlane.SurfRefIndex = this.m_surf.Index;
      surfacePlane.PlaneRefIndex = this.m_plane.Index;
      GC.KeepAlive(this);
      return surfacePlane;
    }
  }
}
