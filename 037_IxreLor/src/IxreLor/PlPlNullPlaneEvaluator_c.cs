/*
 * Validates and builds a mid-plane reference plane from a triplet that holds two planes. The
 * constructor caches the first and second plane entries. isValid requires valid types on both,
 * rejects mid-plane constraints on coincident planes, and rejects any pair that is not mid-plane
 * on both sides. It then sets each mid-plane entry's flip-display flag from whether the two planes
 * are parallel. createRefPlaneDataPacket builds a packet only when both entries are mid-plane
 * constraints on non-coincident planes.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
  public class PlPlNullPlaneEvaluator_c : RefPlaneEvaluator_c
  {
    /// <summary>
    /// These are the first and second planes picked by nthGeom with IsPlane. Either one may be null
    /// when fewer planes are present.
    /// </summary>
    private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane0;
    private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane1;

        public PlPlNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
            m_plane0 = nthGeom(IsPlane, 0);
            m_plane1 = nthGeom(IsPlane, 1);
        }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool hasValidConstraintTypes()
    {
      Type constraintType0 = this.getConstraintType(this.m_plane0);
      Type constraintType1 = this.getConstraintType(this.m_plane1);
      // Both planes must pass; one failure is enough to set the generic error status.
      if (this.isValidConstraintForPlane(constraintType0) && this.isValidConstraintForPlane(constraintType1))
        return true;
      this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
      GC.KeepAlive(this);
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool isValid()
    {
      if (!this.hasValidConstraintTypes())
        return false;
      // Coincident mid-plane inputs are tested before the general pair check so that they get
      // their own error message.
      if (this.isMidPlaneErr())
      {
        this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.MidPlaneCoincPlns", true);
        GC.KeepAlive(this);
        return false;
      }
      if (!this.isMidPlaneCase())
      {
        this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPlanesIncompatibleConstr", true);
        GC.KeepAlive(this);
        return false;
      }
      // Reaching this point means both entries are mid-plane constraints with geometry, so both
      // wrappers are non-null.
      GeometryWrapper_w plane1 = this.m_plane1.GeomWrapper;
      GeometryWrapper_w plane0 = this.m_plane0.GeomWrapper;
      // Parallel planes disable the flip display on each mid-plane entry, and any other pair
      // re-enables it, so the flag always matches the current pair.
      if (this.isTwoPlanesParallel(plane0, plane1))
      {
        if (this.m_plane0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c)
          (this.m_plane0 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c).DisableMidPlaneFlipDisplay = true;
        if (this.m_plane1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c)
          (this.m_plane1 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c).DisableMidPlaneFlipDisplay = true;
      }
      else
      {
        if (this.m_plane0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c)
          (this.m_plane0 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c).DisableMidPlaneFlipDisplay = false;
        if (this.m_plane1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c)
          (this.m_plane1 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c).DisableMidPlaneFlipDisplay = false;
      }
      GC.KeepAlive(this);
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool isInputGeomAvailable()
    {
      if (this.m_plane0 == null || this.m_plane1 == null)
        return false;
      if (this.m_plane0.GeomWrapper != null && this.m_plane1.GeomWrapper != null)
        return true;
      GC.KeepAlive(this);
      return false;
    }

    public override ValidTypesData_c getConstrintTypes(int index)
    {
      ValidTypesData_c constrintTypes = base.getConstrintTypes(index);
      // Soft plane slots default to the mid-plane constraint, which is the only pair isValid
      // accepts.
      if (this.IsSoft(index) && this.IsPlane(index))
        constrintTypes.DefaultType = typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c);
      GC.KeepAlive(this);
      return constrintTypes;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Apply(ConstrRefPlaneRequest_c request, int index) => true;

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isMidPlaneCase()
    {
      // True only when geometry is present and both entries are MidPlaneGeom_c.
      if (!this.isInputGeomAvailable() || !(this.m_plane0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c))
        return false;
      return this.m_plane1 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isMidPlane()
    {
      // num starts at 1 so that a pair which is not a mid-plane case yields false. For example,
      // two mid-plane entries on non-coincident planes set num to 0, which gives true.
      int num = 1;
      if (this.isMidPlaneCase())
      {
        GeometryWrapper_w plane1 = this.m_plane1.GeomWrapper;
        GeometryWrapper_w plane0 = this.m_plane0.GeomWrapper;
        num = this.isTwoPlanesCoincident(plane0, plane1) ? 1 : 0;
      }
      GC.KeepAlive(this);
      return num == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isMidPlaneErr()
    {
      // This mirrors isMidPlane, but num starts at 0, so the result is true only for a mid-plane
      // pair whose planes are coincident.
      int num = 0;
      if (this.isMidPlaneCase())
      {
        GeometryWrapper_w plane1 = this.m_plane1.GeomWrapper;
        GeometryWrapper_w plane0 = this.m_plane0.GeomWrapper;
        num = this.isTwoPlanesCoincident(plane0, plane1) ? 1 : 0;
      }
      GC.KeepAlive(this);
      return num != 0;
    }

    public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToMidPlane()
    {
      if (!this.isInputGeomAvailable())
        return null;
      ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c midPlane = new ConstrRefPlaneRequest_c.ConstraintMidPlaneRefPlane_c(this.Triplet.Geometry0, this.Triplet.Geometry1, this.Triplet.Geometry2);
      GC.KeepAlive(this);
      return midPlane;
    }

    /// <summary>
    /// This relies on isMidPlane, so a coincident pair or a pair that is not mid-plane on both
    /// sides returns null.
    /// </summary>
    public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket() => !this.isMidPlane() ? null : this.convertToMidPlane();
  }
}
