/*
 * Decides whether one point and one line, with their constraint types, describe a line through the
 * point or a normal to the line, and builds the matching packet. The constructor takes both
 * entries from hasOnePoint and hasOneLine. For a coincident point on a coincident line, whether
 * the point already lies on the line decides the outcome. That same native on-line test also picks
 * the default line constraint. Rejections post a message key on the triplet.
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
  public class PtLnNullPlaneEvaluator_c : RefPlaneEvaluator_c
  {
    /// <summary>
    /// Set once in the constructor and never reassigned. A null entry, or one without a geometry
    /// wrapper, makes every case test return false.
    /// </summary>
    geometryconstrainttuple_c.ConstrainedGeom_c m_point;
    geometryconstrainttuple_c.ConstrainedGeom_c m_line;

    /////////////////////////////////////////////////
    public PtLnNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request,
      GeometryConstraintTriplet_c triplet) : base(request, triplet)
    {
      m_point = hasOnePoint();
      m_line = hasOneLine();
    }

    /////////////////////////////////////////////////
    public override bool hasValidConstraintTypes()
    {
      Type pttype = getConstraintType(m_point);
      Type curvetype = getConstraintType(m_line);

      // The checks stop at the first failure, so the order sets which message is shown. If both
      // entries are projections, the line message wins over the point message.
      if (!isValidConstraintForPoint(pttype) || !isValidConstraintForLine(curvetype))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
        return false;
      }

      //issue: No results by selecting a point and a line for constraints: parallel, projection and sketch plane
      if (pttype == typeof(ParallelToScreenGeom_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
        return false;
      }

      if (curvetype == typeof(ProjectionGeom_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ProjLineNoPlane", true);
        return false;
      }

      if (pttype == typeof(ProjectionGeom_c))
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ProjPntNoSurf", true);
        return false;
      }

      return true;
    }

    /////////////////////////////////////////////////
    public override bool isValid()
    {
      if (!hasValidConstraintTypes())
        return false;

      //issue: A refplane has been created instead ofa normal line creation feature
      if (isCoincPointCoincLineErr())
      {
        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointOnLine", true);
        return false;
      }

      if (isCoincPointPerpLine())
        return true;

      if (isCoincPointCoincLineCase())
        return true;

      return false;
    }


    /////////////////////////////////////////////////
    public override bool isInputGeomAvailable()
    {
      if (m_point != null && m_line != null)
        return m_point.GeomWrapper != null && m_line.GeomWrapper != null;
      else
        return false;
    }

    public override ValidTypesData_c getConstrintTypes(int index)
    {
      ValidTypesData_c validTypesData = base.getConstrintTypes(index);
      if (IsSoft(index))
      {
        // The line default depends on the geometry. For example, a point off the line makes the
        // default pair coincident-coincident, which yields a LinePt_c packet. A point on the line
        // gets perpendicular instead, because the coincident pair would be rejected in isValid,
        // and the perpendicular pair yields a Normal_c.
        if (IsPoint(index))
          validTypesData.DefaultType = typeof(coincidgeomtype_c);
        else if (IsLine(index))
        {
          //Conflict between default constraints coincedent on line and perpendicular to line if a point is on a line.
          if (!(isPointOnLine()))
            validTypesData.DefaultType = typeof(coincidgeomtype_c);
          else
            validTypesData.DefaultType = typeof(perpendgeomtype_c);
        }
      }
      return validTypesData;
    }

    public override bool Apply(ConstrRefPlaneRequest_c request, int index)
    {
      return true;
    }

    public bool isPointOnLine()
    {
      if (!(isInputGeomAvailable()))
        return false;

      GeometryWrapper_w line = m_line.GeomWrapper;
      GeometryWrapper_w point = m_point.GeomWrapper;

      return isPointOnLine(line, point);
    }

    public unsafe bool isPointOnLine(GeometryWrapper_w line, GeometryWrapper_w point)
    {
      // Delegates to the native test on the raw line and point references. Both wrappers must
      // carry the matching geometry.
      return CInterface.moIsPointOnLine(line.Line.Ref, point.Point.Ref);
    }

    public bool isCoincPointCoincLineCase()
    {
      if (!(isInputGeomAvailable()))
        return false;

      //only show matching constrType as default in a context
      if (!(m_line is coincidgeomtype_c))
        return false;

      return m_point is coincidgeomtype_c;
    }

    /// <summary>
    /// True only for a coincident-coincident pair whose point lies off the line. This is the case
    /// that convertToLinePt handles.
    /// </summary>
    public bool isCoincPointCoincLine()
    {
      if (isCoincPointCoincLineCase())
      {
        bool pointNonOnLine = !(isPointOnLine());
        if (pointNonOnLine)
          return true;
      }
      return false;
    }

    public bool isCoincPointPerpLine()
    {
      if (!(isInputGeomAvailable()))
        return false;

      if (!(m_point is coincidgeomtype_c))
        return false;

      return m_line is perpendgeomtype_c;
    }

    public bool isCoincPointCoincLineErr()
    {
      // The on-line test runs only for the coincident-coincident pair. Every other pair returns
      // false, so this never blocks the perpendicular case.
      bool casePt = false;
      if (isCoincPointCoincLineCase())
        casePt = isPointOnLine();

      if (casePt)
        return true;
      else
        return false;
    }

    public override ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
    {
      // The off-line coincident case is tested before the perpendicular case. The two are
      // exclusive anyway, because each requires a different line constraint type.
      if (isCoincPointCoincLine())
        return convertToLinePt();
      else if (isCoincPointPerpLine())
        return convertToNormal();
      else
        return null;
    }

    public ConstrRefPlaneDataPacket_c convertToLinePt()
    {
      if (!isInputGeomAvailable())
        return null;

      // Builds the packet directly from the line and point geometry, with no constraint options.
      LinePt_c linePt = new LinePt_c(m_line.GeomWrapper.Line, m_point.GeomWrapper.Point);

      linePt.CurveRefIndex = m_line.Index;
      linePt.PointRefIndex = m_point.Index;

      return linePt;
    }

    public unsafe ConstrRefPlaneDataPacket_c convertToNormal()
    {
      if (!isInputGeomAvailable())
        return null;

      // Precondition: m_line is a perpendicular constraint, otherwise perpGeomType is null. The
      // line's native reference is reinterpreted as a curve reference for Normal_c.
      perpendgeomtype_c perpGeomType = m_line as perpendgeomtype_c;
      Normal_c normal = new Normal_c(new CurveWrapper_w((moCurveRef_w*)m_line.GeomWrapper.Line.Ref), m_point.GeomWrapper.Point, perpGeomType.SetOriginOnCurve);

      normal.CurveRefIndex = m_line.Index;
      normal.PointRefIndex = m_point.Index;

      return normal;
    }
  }
}
