/*
 * Validates and builds a reference plane from a triplet that holds one plane reference and no
 * other inputs. The constructor caches that plane's constrained entry once. Every predicate first
 * checks isInputGeomAvailable and then classifies the plane by its constraint subclass. isValid
 * checks the constraint type, then accepts coincident and distance constraints silently and angle,
 * mid-plane, parallel and perpendicular constraints with a warning. createRefPlaneDataPacket
 * builds a packet only for the distance and coincident cases and returns null for the rest.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
  public class PlNullNullPlaneEvaluator_c : RefPlaneEvaluator_c
  {
    /// <summary>
    /// The plane's constrained entry, found once at construction. It is null when the triplet has
    /// no plane, and then every predicate below returns false.
    /// </summary>
    private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane;

    public PlNullNullPlaneEvaluator_c(
      ConstrRefPlaneRequest_c request,
      ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
      : base(request, triplet)
    {
      this.m_plane = this.hasOnePlane();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool hasValidConstraintTypes()
    {
      // An invalid type sets an error status (second argument true) and returns false, so isValid
      // stops before the classification checks.
      if (this.isValidConstraintForPlane(this.getConstraintType(this.m_plane)))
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
      // Coincident and distance constraints pass without a status message. Calling
      // isParallelPlaneOffsetDist here also updates the distance text box flag as a side effect.
      if (this.isCoincPlane() || this.isParallelPlaneOffsetDist())
        return true;
      // Angle, mid-plane, parallel and perpendicular constraints are accepted but post a warning
      // (second argument false). createRefPlaneDataPacket builds nothing for them. The first match
      // returns, so at most one warning is posted.
      if (this.isSingleAtAnglePlaneIncomp())
      {
        this.Triplet.setCoreStatusMessage("ConstrRefPlnWarnMsg.SingleAtAnglePlane", false);
        GC.KeepAlive(this);
        return true;
      }
      if (this.isSingleMidPlaneIncomp())
      {
        this.Triplet.setCoreStatusMessage("ConstrRefPlnWarnMsg.SingleMidPlane", false);
        GC.KeepAlive(this);
        return true;
      }
      if (this.isSingleParallelPlaneIncomp())
      {
        this.Triplet.setCoreStatusMessage("ConstrRefPlnWarnMsg.SingleParallelPlane", false);
        GC.KeepAlive(this);
        return true;
      }
      // Any other constraint subclass, or missing geometry, returns false without a message of its
      // own.
      if (!this.isSinglePerpendicularPlaneIncomp())
        return false;
      this.Triplet.setCoreStatusMessage("ConstrRefPlnWarnMsg.SinglePerpPlane", false);
      GC.KeepAlive(this);
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool isInputGeomAvailable()
    {
      // Both the constrained entry and its geometry wrapper must be present; if either is missing
      // the result is false.
      if (this.m_plane == null)
        return false;
      if (this.m_plane.GeomWrapper != null)
        return true;
      GC.KeepAlive(this);
      return false;
    }

    public override ValidTypesData_c getConstrintTypes(int index)
    {
      ValidTypesData_c constrintTypes = base.getConstrintTypes(index);
      // Only a soft slot that holds a plane gets a default, the distance constraint. Other slots
      // keep the base type list as it is.
      if (this.IsSoft(index) && this.IsPlane(index))
        constrintTypes.DefaultType = typeof (ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c);
      GC.KeepAlive(this);
      return constrintTypes;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Apply(ConstrRefPlaneRequest_c request, int index) => true;

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isCoincPlane()
    {
      if (!this.isInputGeomAvailable())
        return false;
      return this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isParallelPlaneOffsetDist()
    {
      if (!this.isInputGeomAvailable())
        return false;
      // Besides answering, this resets DistanceTextBoxSelected and sets it back to true unless the
      // property manager changed the value. Each call therefore leaves the flag equal to
      // !Request.isValueChangedInPM; for example, isValueChangedInPM false leaves the flag true.
      if (this.m_plane is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c)
      {
        (this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c).DistanceTextBoxSelected = false;
        if (!this.Request.isValueChangedInPM)
          (this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c).DistanceTextBoxSelected = true;
        GC.KeepAlive(this);
        return true;
      }
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isSingleAtAnglePlaneIncomp()
    {
      if (!this.isInputGeomAvailable())
        return false;
      return this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isSingleMidPlaneIncomp()
    {
      if (!this.isInputGeomAvailable())
        return false;
      return this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isSingleParallelPlaneIncomp()
    {
      if (!this.isInputGeomAvailable())
        return false;
      return this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool isSinglePerpendicularPlaneIncomp()
    {
      if (!this.isInputGeomAvailable())
        return false;
      return this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c != null;
    }

    public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincPlaneRefPlane()
    {
      if (!this.isInputGeomAvailable())
        return null;
      // The packet is built from all three triplet slots, not only from the cached plane.
      ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c coincPlaneRefPlane = new ConstrRefPlaneRequest_c.ConstraintCoincPlaneRefPlane_c(this.Triplet.Geometry0, this.Triplet.Geometry1, this.Triplet.Geometry2);
      GC.KeepAlive(this);
      return coincPlaneRefPlane;
    }

    public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
    {
      // Distance is tested before coincident. Each test depends on the single entry's subclass, so
      // at most one of them matches.
      if (this.isParallelPlaneOffsetDist())
        return this.convertToDistance();
      return this.isCoincPlane() ? this.convertToCoincPlaneRefPlane() : null;
    }

    public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToDistance()
    {
      if (!this.isInputGeomAvailable())
        return null;
      // This is reached from createRefPlaneDataPacket only after isParallelPlaneOffsetDist
      // returned true, so the cast yields a DistanceGeom_c there. The packet copies the distance,
      // the plane and the Reverse flag, and records which triplet slot the plane came from.
      ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c constrainedGeom = this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c;
      ConstrRefPlaneRequest_c.Distance_c distance = new ConstrRefPlaneRequest_c.Distance_c(constrainedGeom.Distance, constrainedGeom.GeomWrapper.Plane, constrainedGeom.Reverse);
      distance.PlaneRefIndex = constrainedGeom.Index;
      GC.KeepAlive(this);
      return distance;
    }
  }
}
