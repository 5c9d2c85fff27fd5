/*
 * Decides whether one point and one curve, with their chosen constraint types, can define a
 * reference normal, and builds the packet for it. The constructor takes the point and the curve
 * once from the base class's hasOnePoint and hasOneCurve. isValid first runs
 * hasValidConstraintTypes, then accepts only a coincident point with a perpendicular curve. When a
 * check fails, it posts a status message key on the triplet. createRefPlaneDataPacket repeats the
 * pair test and hands off to convertToNormal.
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
  using angulargeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
  using radialgeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.RadialGeom_c;
  using distancegeomtype_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c;

  /////////////////////////////////////////////////////
  public class PtCrNullPlaneEvaluator_c : RefPlaneEvaluator_c
  {
    /// <summary>
    /// Both fields are set once in the constructor and read by every check below. Either may be
    /// null, and isInputGeomAvailable reports that as missing input.
    /// </summary>
    geometryconstrainttuple_c.ConstrainedGeom_c m_point;
    geometryconstrainttuple_c.ConstrainedGeom_c m_curve;

    /////////////////////////////////////////////////
    public PtCrNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request,
      GeometryConstraintTriplet_c triplet) : base(request, triplet)
    {
      m_point = hasOnePoint();
      m_curve = hasOneCurve();
    }

    /////////////////////////////////////////////////
    public override bool hasValidConstraintTypes()
    {
      Type pttype = getConstraintType(m_point);
      Type crvtype = getConstraintType(m_curve);

      // The base-class tests run first, so the rejections below only see types already allowed for
      // a point and a curve. Each rejection posts its own message key and returns at the first
      // match.
      if (!isValidConstraintForPoint(pttype) || !isValidConstraintForCurve(crvtype))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
        return false;
      }

      //issue: No results by selecting a point and a circle for constraints: parallel, projection and sketch plane
      if (pttype == typeof(ParallelToScreenGeom_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
        return false;
      }

      if (pttype == typeof(ProjectionGeom_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ProjPntNoSurf", true);
        return false;
      }

      //issue: No results by selecting a point and a coincident on a circle for constraints: coincident
      if (crvtype == typeof(CoincidentGeom_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.CoincCurveOtherSel", true);
        return false;
      }

      return true;
    }

    /////////////////////////////////////////////////
    public override bool isValid()
    {
      if (!hasValidConstraintTypes())
        return false;

      // Only a coincident point with a perpendicular curve is accepted. Any other pair that passed
      // the type checks returns false here without setting a message.
      if (isCoincPointPerpCurve())
      {
        //issue: selecting the center of a circle fails for an empty hole line / an empty cutting line
        if (!(isOldRefPlaneOrCreatedByApi()) && isCirleHasInfiniteSoutions())
        {
          // Reached only when the circle case reports infinite solutions and the plane is neither
          // old nor created by the API. Old or API-created planes skip this rejection.
          Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointCircleCentre", true);
          return false;
        }
        return true;
      }
      else
        return false;
    }

    /////////////////////////////////////////////////
    public override bool isInputGeomAvailable()
    {
      // Both constrained entries and their geometry wrappers must be present. The case test and
      // convertToNormal both start from this check.
      if (m_point != null && m_curve != null)
        return m_point.GeomWrapper != null && m_curve.GeomWrapper != null;
      else
        return false;
    }

    public override ValidTypesData_c getConstrintTypes(int index)
    {
      ValidTypesData_c validTypesData = base.getConstrintTypes(index);
      // Defaults are set only for soft entries. They form the coincident-point,
      // perpendicular-curve pair that isValid accepts, so the default selection leads to a
      // Normal_c packet.
      if (IsSoft(index))
      {
        if (IsPoint(index))
          validTypesData.DefaultType = typeof(coincidgeomtype_c);
        else if (IsCurve(index))
          validTypesData.DefaultType = typeof(perpendgeomtype_c);
      }
      return validTypesData;
    }
    
    public override bool Apply(ConstrRefPlaneRequest_c request, int index)
    {
      return true;
    }

    public bool isCoincPointPerpCurve()
    {
      if (!(isInputGeomAvailable()))
        return false;

      //only show matching constrType as default in a context
      if (!(m_point is coincidgeomtype_c))
        return false;
      
      return m_curve is perpendgeomtype_c;
    }

    public override ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
    {
      // Any pair other than the accepted one produces no packet, so the caller gets null.
      if (isCoincPointPerpCurve())
        return convertToNormal();
      else
        return null;
    }

    public unsafe ConstrRefPlaneDataPacket_c convertToNormal()
    {
      if (!isInputGeomAvailable())
        return null;

      // The cast yields null unless m_curve is a perpendicular constraint. Callers must establish
      // that first, as createRefPlaneDataPacket does through isCoincPointPerpCurve.
      perpendgeomtype_c perpGeomType = m_curve as perpendgeomtype_c;
      Normal_c normal = null;
      // A general curve is preferred. When only a line is present, its native reference is
      // reinterpreted as a curve reference so the same Normal_c constructor can take it. With
      // neither, normal stays null and null is returned.
      if (m_curve.GeomWrapper.Curve != null)
        normal = new Normal_c(m_curve.GeomWrapper.Curve, m_point.GeomWrapper.Point, perpGeomType.SetOriginOnCurve);
      else if (m_curve.GeomWrapper.Line != null)
        normal = new Normal_c(new CurveWrapper_w((moCurveRef_w*)m_curve.GeomWrapper.Line.Ref), m_point.GeomWrapper.Point, perpGeomType.SetOriginOnCurve);

      if (normal != null)
      {
        // The indices tie the packet back to the positions of the curve and the point in the
        // request.
        normal.CurveRefIndex = m_curve.Index;
        normal.PointRefIndex = m_point.Index;
      }
      return normal;
    }
  }
}
