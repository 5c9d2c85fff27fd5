/*
 * Evaluates a reference-plane request defined by three constrained points taken from triplet slots
 * 0, 1 and 2. hasValidConstraintTypes rejects point constraints of the parallel-to-screen and
 * projection types. isValid also requires all three points to be coincident constraints and, for
 * new non-API planes, that no two points coincide. When all three are coincident,
 * createRefPlaneDataPacket packs their point wrappers into a PointPointPointConstraint in slot
 * order. Apply performs no work.
 */
using System;
using IxreLor;

namespace IxreLor
{
    public class PtPtPtPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point0;

        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point1;

        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point2;

        public PtPtPtPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
        : base(request, triplet)
        {
            // Slots are read by index without checking that they hold points;
            // hasValidConstraintTypes does that check through isValidConstraintForPoint.
            m_point0 = Triplet.GetConstrainedGeom(0);
            m_point1 = Triplet.GetConstrainedGeom(1);
            m_point2 = Triplet.GetConstrainedGeom(2);
            GC.KeepAlive(this);
        }
        public override bool hasValidConstraintTypes()
        {
            Type constrTypeForGeom = getConstraintType(m_point0);
            Type constrTypeForGeom2 = getConstraintType(m_point1);
            Type constrTypeForGeom3 = getConstraintType(m_point2);
            // Any slot that fails the base point check gives InvalidConstraintSet, the same
            // message as the parallel-to-screen case.
            if (isValidConstraintForPoint(constrTypeForGeom) && isValidConstraintForPoint(constrTypeForGeom2) && isValidConstraintForPoint(constrTypeForGeom3))
            {
                if (constrTypeForGeom != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c) && constrTypeForGeom2 != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c) && constrTypeForGeom3 != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c))
                {
                    // A projection on any of the three points is reported with ThreePointsNotCoinc
                    // rather than InvalidConstraintSet.
                    if (constrTypeForGeom != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c) && constrTypeForGeom2 != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c) && constrTypeForGeom3 != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c))
                    {
                        return true;
                    }
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ThreePointsNotCoinc", true);
                    GC.KeepAlive(this);
                    return false;
                }
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                return false;
            }
            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
            GC.KeepAlive(this);
            return false;
        }
        public override bool isValid()
        {
            // The order matters. Type screening sets its own status first, a non-coincident point
            // then fails without a message, and only then are the point positions compared.
            if (!hasValidConstraintTypes())
            {
                return false;
            }
            if (!isCoincThreePoints())
            {
                return false;
            }
            // The pairwise coincidence check is skipped for an old reference plane or one created
            // through the API, so such planes stay valid even when points overlap.
            if (!isOldRefPlaneOrCreatedByApi() && isAnyTwoPointsCoincidentErr())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InputPointsAreCoinc", true);
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }
        public override bool isInputGeomAvailable()
        {
            if (m_point0 == null || m_point1 == null || m_point2 == null)
            {
                return false;
            }
            if (m_point0.GeomWrapper == null || m_point1.GeomWrapper == null || m_point2.GeomWrapper == null)
            {
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        public override ValidTypesData_c getConstrintTypes(int index)
        {
            ValidTypesData_c constrintTypes = base.getConstrintTypes(index);
            // Every soft slot defaults to coincident, which is the only constraint type
            // isCoincThreePoints accepts.
            if (IsSoft(index))
            {
                constrintTypes.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
            }
            GC.KeepAlive(this);
            return constrintTypes;
        }

        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            // Accepts any request and index and changes nothing.
            return true;
        }

        public bool isCoincThreePoints()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }
            // The is-test also accepts subclasses of CoincidentGeom_c. All three slots must pass,
            // and the first failure returns false.
            if (!(m_point0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
            {
                return false;
            }
            if (!(m_point1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
            {
                return false;
            }
            if (!(m_point2 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
            {
                return false;
            }
            return true;
        }
        public bool isAnyTwoPointsCoincidentErr()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }
            // Pairs are checked as (0,1), (1,2), (2,0), and checking stops at the first match.
            // Example: if only points 1 and 2 coincide, the first test is false, the second is
            // true, and the third is skipped.
            bool flag = isTwoPointsCoincident(m_point0.GeomWrapper, m_point1.GeomWrapper);
            if (!flag)
            {
                flag = isTwoPointsCoincident(m_point1.GeomWrapper, m_point2.GeomWrapper);
                if (!flag)
                {
                    flag = isTwoPointsCoincident(m_point2.GeomWrapper, m_point0.GeomWrapper);
                }
            }
            GC.KeepAlive(this);
            return flag;
        }

        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            // isCoincThreePoints already confirms that geometry is available, so the null return
            // inside convertToPtPtPt applies only when it is called directly.
            if (isCoincThreePoints())
            {
                return convertToPtPtPt();
            }
            return null;
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToPtPtPt()
        {
            if (!isInputGeomAvailable())
            {
                return null;
            }
            GeometryWrapper_w geometryWrapper_w = m_point0.GeomWrapper;
            GeometryWrapper_w geometryWrapper_w2 = m_point1.GeomWrapper;
            GeometryWrapper_w geometryWrapper_w3 = m_point2.GeomWrapper;
            // The array order follows slots 0, 1, 2, so the packet receives the points in triplet
            // order.
            PointWrapper_w[] array = new PointWrapper_w[3];
            PointWrapper_w point = geometryWrapper_w.Point;
            array[0] = point;
            point = geometryWrapper_w2.Point;
            array[1] = point;
            point = geometryWrapper_w3.Point;
            array[2] = point;
            GC.KeepAlive(this);
            return new ConstrRefPlaneRequest_c.PointPointPointConstraint(array);
        }
    }
}
