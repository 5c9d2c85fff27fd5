/*
 * Decides whether one point and one plane, with their constraint types, define a parallel plane
 * through the point or a surface built by projecting the point. The constructor takes the point
 * and the plane from hasOnePoint and hasOnePlane. hasValidConstraintTypes first rejects specific
 * pairs with their own messages, then allows only an explicit list of pairs. isValid narrows that
 * list further by case. createRefPlaneDataPacket maps the parallel case to Parallel_c and the
 * projection case to Surface_c.
 */
using System;
using System.Runtime.CompilerServices;
using CoreInterface;
using static IxreLor.ConstrRefPlaneRequest_c;
using static IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;

namespace IxreLor
{
  using geometryconstrainttuple_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;
  using projgeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c;
  using coincidgeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c;
  using parallelgeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c;
  using perpendgeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c;
  using midplanegeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c;
  using angulargeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
  using radialgeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.RadialGeom_c;
  using distancegeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c;

  /////////////////////////////////////////////////////
  public class PtPlNullPlaneEvaluator_c : RefPlaneEvaluator_c
  {
    /// <summary>
    /// Both entries are set once in the constructor. isInputGeomAvailable treats a null entry or a
    /// null wrapper as missing input.
    /// </summary>
    geometryconstrainttuple_c.ConstrainedGeom_c m_point;
    geometryconstrainttuple_c.ConstrainedGeom_c m_plane;

    /////////////////////////////////////////////////
    public PtPlNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request,
      GeometryConstraintTriplet_c triplet) : base(request, triplet)
    {
      m_point = hasOnePoint();
      m_plane = hasOnePlane();
    }

    /////////////////////////////////////////////////
    public override bool hasValidConstraintTypes()
    {
      Type pttype = getConstraintType(m_point);
      Type planetype = getConstraintType(m_plane);

      // The rejections below run in order, and the first match sets the status message and returns
      // false.
      if (!isValidConstraintForPoint(pttype) || !isValidConstraintForPlane(planetype))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
        return false;
      }

      if (pttype == typeof(ParallelToScreenGeom_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
        return false;
      }

      // A point and a plane that are both coincident is rejected with its own message before the
      // generic checks.
      if (pttype == typeof(coincidgeomtype_c))
      {
        if (planetype == typeof(coincidgeomtype_c))
        {
          Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.CoincPointCoincPlane", true);
          return false;
        }
      }

      //issue: A refplane has been created instead ofa normalsurf creation feature
      if (planetype == typeof(midplanegeomtype_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.OnePlnMidPln", true);
        return false;
      }

      // A plane with a distance or angle constraint is refused whatever the point constraint is.
      if (planetype == typeof(distancegeomtype_c) || planetype == typeof(angulargeomtype_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
        return false;
      }

      // These pairs would also fail the allowed list below. Rejecting them here gives them a
      // status message.
      if (pttype == typeof(projgeomtype_c))
      {
        if (planetype == typeof(parallelgeomtype_c) || planetype == typeof(perpendgeomtype_c))
        {
          Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
          return false;
        }
      }

      // Only two kinds of pair pass. The first is a coincident point with a parallel or
      // perpendicular plane. The second is a projected point with a coincident plane. Every other
      // pair falls through to false.
      if (pttype == typeof(coincidgeomtype_c))
      {
        if (planetype == typeof(parallelgeomtype_c) || planetype == typeof(perpendgeomtype_c))
          return true;
      }

      if (pttype == typeof(projgeomtype_c))
      {
        if (planetype == typeof(coincidgeomtype_c))
          return true;
      }

      return false;
    }

    /////////////////////////////////////////////////
    public override bool isValid()
    {
      if (!hasValidConstraintTypes())
        return false;

      //this case will create a plane but it requires a seprate case
      if (isProjPointCoincPlane())
      {
        // A projected point on a coincident plane passes only for old or API-created planes.
        // Otherwise it is refused here even though hasValidConstraintTypes allowed it.
        if (isOldRefPlaneOrCreatedByApi())
          return true;

        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
        return false;
      }

      //critical error
      if (isCoincPointParallelPlaneErr())
      {
        if (isOldRefPlaneOrCreatedByApi())
          return true;

        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.FacePtRefPln", true);
        return false;
      }

      // The perpendicular and parallel cases are accepted as they are. They use is-tests, so
      // subclasses of those constraint types also match.
      if (isCoincPointPerpendicularPlaneCase())
        return true;

      if (isCoincPointParallelPlane())
        return true;

      return false;
    }


    /////////////////////////////////////////////////
    public override bool isInputGeomAvailable()
    {
      if (m_point != null && m_plane != null)
        return m_point.GeomWrapper != null && m_plane.GeomWrapper != null;
      else
        return false;
    }

    public override ValidTypesData_c getConstrintTypes(int index)
    {
      ValidTypesData_c validTypesData = base.getConstrintTypes(index);
      if (IsSoft(index))
      {
        // The defaults for soft entries are a coincident point and a parallel plane. isValid
        // accepts that pair, and it produces a Parallel_c packet.
        if (IsPoint(index))
          validTypesData.DefaultType = typeof(coincidgeomtype_c);
        else if (IsPlane(index))
          validTypesData.DefaultType = typeof(parallelgeomtype_c);
      }
      return validTypesData;
    }

    public override bool Apply(ConstrRefPlaneRequest_c request, int index)
    {
      return true;
    }

    public bool isPointOnPlane()
    {
      if (!(isInputGeomAvailable()))
        return false;

      GeometryWrapper_w plane = m_plane.GeomWrapper;
      GeometryWrapper_w point = m_point.GeomWrapper;

      return isPointOnPlane(plane, point);
    }

    public unsafe bool isPointOnPlane(GeometryWrapper_w plane, GeometryWrapper_w point)
    {
      // Delegates to the native test on the raw plane and point references.
      return CInterface.moIsPointOnPlane(plane.Plane.Ref, point.Point.Ref);
    }

    public bool isProjPointCoincPlane()
    {
      if (!(isInputGeomAvailable()))
        return false;

      // This uses exact type equality, unlike the is-tests in the case methods, so a subclass of
      // either constraint type does not match here.
      Type projGeomType = typeof(projgeomtype_c);
      Type pointType = getConstraintType(m_point);
      if (pointType != projGeomType)
        return false;

      Type coincGeomType = typeof(coincidgeomtype_c);
      if (getConstraintType(m_plane) != coincGeomType)
        return false;

      return true;
    }

    public bool isCoincPointParallelPlaneCase()
    {
      // True for a coincident point with a parallel plane, provided both geometries are present.
      if (!(isInputGeomAvailable()))
        return false;

      //only show matching constrType as default in a context
      if (!(m_point is coincidgeomtype_c))
        return false;

      return m_plane is parallelgeomtype_c;
    }

    public bool isCoincPointParallelPlane()
    {
      //Conflict with isCoincPointCoincPlaneErr() if the plane has been changed to a mid plane
      //upating uiCore will address the conflict
      return isCoincPointParallelPlaneCase();
    }

    public bool isCoincPointPerpendicularPlaneCase()
    {
      if (!(isInputGeomAvailable()))
        return false;

      //only show matching constrType as default in a context
      if (!(m_point is coincidgeomtype_c))
        return false;

      return m_plane is perpendgeomtype_c;
    }

    /////////////////////////////////////////////////////////
    // Mid plane specific error is not accounted for since //WIN-26826 fix

    public bool isCoincPointCoincPlaneErr()
    {
      if (!(isInputGeomAvailable()))
        return false;

      Type coincGeomType = typeof(coincidgeomtype_c);
      Type pointType = getConstraintType(m_point);
      if (pointType != coincGeomType)
        return false;

      if (getConstraintType(m_plane) != coincGeomType)
        return false;

      return true;
    }

    public bool isCoincPointParallelPlaneErr()
    {
      return false;
    }

    public override ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
    {
      // The parallel case is tested first. Any other pair, including the perpendicular case,
      // returns null.
      if (isCoincPointParallelPlane())
        return convertToParallel();
      else if(isProjPointCoincPlane())
        return convertToSurface();
      else
        return null;
    }

    public ConstrRefPlaneDataPacket_c convertToParallel()
    {
      if (!isInputGeomAvailable())
        return null;

      // The new plane is built from the source plane geometry and the point, and the indices
      // record where each came from in the request.
      Parallel_c parallel = new Parallel_c(m_plane.GeomWrapper.Plane, m_point.GeomWrapper.Point);

      parallel.PlaneRefIndex = m_plane.Index;
      parallel.PointRefIndex = m_point.Index;

      return parallel;
    }

    public unsafe ConstrRefPlaneDataPacket_c convertToSurface()
    {
      if (!isInputGeomAvailable())
        return null;

      // Precondition: m_point is a projection constraint. createRefPlaneDataPacket guarantees this
      // through isProjPointCoincPlane.
      projgeomtype_c projType = m_point as projgeomtype_c;
      // setxNormal is true only when the projection type is eSketchNormal. Every other projection
      // type gives false.
      bool setxNormal = (projType.ProjectionType == ProjectionType_e.eSketchNormal);

      // The plane's native reference is reinterpreted as a surface reference. The projection's
      // Reverse flag is passed through unchanged, and the last option is always false.
      Surface_c surface = new Surface_c(new SurfaceWrapper_w((moSurfaceRef_w*)m_plane.GeomWrapper.Plane.Ref),
         m_point.GeomWrapper.Point, setxNormal, projType.Reverse, false);

      // The indices map the surface and the point back to their entries in the request.
      surface.SurfRefIndex = m_plane.Index;
      surface.PointRefIndex = m_point.Index;

      return surface;
    }
  }
}
