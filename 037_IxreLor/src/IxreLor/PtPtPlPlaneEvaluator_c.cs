/*
 * Evaluates a reference-plane request built from two constrained points and one constrained plane.
 * The constructor picks the first and second point slots with nthGeom and the single plane slot
 * with hasOnePlane. hasValidConstraintTypes screens the combination of constraint types and sets
 * an error status on the triplet when it rejects one. createRefPlaneDataPacket then selects one of
 * two packet kinds, coincident-points-perpendicular-plane or coincident-points-at-angle-plane.
 * Both kinds need the two points to be coincident constraints, and both call a native Module1
 * check on whether the line through the points is perpendicular to the plane. If neither case
 * matches, the result is null.
 */
using System;
using IxreLor;

namespace IxreLor
{
    public class PtPtPlPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// Slots 0 and 1 are the first and second slots that IsPoint accepts, in slot order; they
        /// are not fixed triplet positions.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point0;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point1;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane;

        public PtPtPlPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
            m_point0 = nthGeom(IsPoint, 0);
            m_point1 = nthGeom(IsPoint, 1);
            m_plane = hasOnePlane();
        }

        public override bool hasValidConstraintTypes()
        {
            Type constrTypeForGeom = getConstraintType(m_point0);
            Type constrTypeForGeom2 = getConstraintType(m_point1);
            Type constrTypeForGeom3 = getConstraintType(m_plane);

            // Every slot must first pass the per-geometry validity check in the base class;
            // otherwise the outermost else reports InvalidConstraintSet.
            if (isValidConstraintForPoint(constrTypeForGeom) && 
                isValidConstraintForPoint(constrTypeForGeom2) &&
                isValidConstraintForPlane(constrTypeForGeom3))
            {
                // A point constrained parallel to the screen is rejected, whichever of the two
                // points it is.
                if ((constrTypeForGeom != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c)) && (constrTypeForGeom2 !=
                        typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c)))
                {
                    // A projection on either point is also rejected with InvalidConstraintSet.
                    if ((constrTypeForGeom != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)) && (constrTypeForGeom2 != 
                            typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)))
                    {
                        // Midplane, distance, parallel and coincident plane constraints all end
                        // here with the same TwoPointsInconstPlaneConstr error.
                        if (constrTypeForGeom3 == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c))
                        {
                            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPointsInconstPlaneConstr", true);
                            GC.KeepAlive(this);
                            return false;
                        }
                        if (constrTypeForGeom3 == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c))
                        {
                            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPointsInconstPlaneConstr", true);
                            GC.KeepAlive(this);
                            return false;
                        }
                        if (constrTypeForGeom3 == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c))
                        {
                            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPointsInconstPlaneConstr", true);
                            GC.KeepAlive(this);
                            return false;
                        }
                        if (constrTypeForGeom3 == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
                        {
                            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPointsInconstPlaneConstr", true);
                            GC.KeepAlive(this);
                            return false;
                        }
                        // Once the four plane checks pass, every remaining path returns true. For
                        // example, both points coincident with a perpendicular plane passes the
                        // test at 170 and reaches the final return true.
                        if ((constrTypeForGeom != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c)) ||
                            (constrTypeForGeom2 != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c)))
                        {
                            return true;
                        }
                        if ((constrTypeForGeom3 != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c)) &&
                            (constrTypeForGeom3 != typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c)))
                        {
                            return true;
                        }
                        GC.KeepAlive(this);
                        return true;
                    }
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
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

        public override bool isInputGeomAvailable()
        {
            if ((m_point0 == null) || (m_point1 == null) || (m_plane == null))
            {
                return false;
            }
            if ((m_point0.GeomWrapper == null) || (m_point1.GeomWrapper == null) || (m_plane.GeomWrapper == null))
            {
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        public override ValidTypesData_c getConstrintTypes(int index)
        {
            ValidTypesData_c constrintTypes = base.getConstrintTypes(index);
            // Defaults for soft slots are coincident for points and perpendicular for the plane. A
            // fully soft request therefore matches the type pattern of the perpendicular-plane
            // packet.
            if (IsSoft(index))
            {
                if (IsPoint(index))
                {
                    constrintTypes.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                }
                else if (IsPlane(index))
                {
                    constrintTypes.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                }
            }
            GC.KeepAlive(this);
            return constrintTypes;
        }

        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            // Accepts any request and index and changes nothing.
            return true;
        }

        /// <summary>
        /// Dereferences all three GeomWrappers without a check, so the caller must confirm
        /// isInputGeomAvailable first; isCoincTwoPointsPerpPlane does this through its Case check,
        /// and isCoincTwoPointsPerpPlaneErr checks directly.
        /// </summary>
        public bool isLineOf2PntsAndPlanePerpendicular()
        {
            bool result = isLineOf2PntsAndPlanePerpendicular(m_point0.GeomWrapper, m_point1.GeomWrapper, m_plane.GeomWrapper);
            GC.KeepAlive(this);
            return result;
        }
        
        public unsafe bool isLineOf2PntsAndPlanePerpendicular(GeometryWrapper_w point0, GeometryWrapper_w point1, GeometryWrapper_w plane)
        {
            bool result = false;
            
            // The native call returns an int, and any nonzero value is read as perpendicular.
            if (Module1.PointsPerpToPlanes(point0.Point.Ref, point1.Point.Ref, plane.Plane.Ref) != 0)
            {
                result = true;
            }
            GC.KeepAlive(this);
            return result;
        }

        public unsafe bool isLineOf2PntsAndPlaneParallel()
        {
            bool result = false;
            
            // Like the perpendicular check, this reads the wrappers directly and expects the
            // geometry to be available.
            if (Module1.PointsParallelToPlanes(m_point0.GeomWrapper.Point.Ref, m_point1.GeomWrapper.Point.Ref, m_plane.GeomWrapper.Plane.Ref) != 0)
            {
                result = true;
            }
            GC.KeepAlive(this);
            return result;
        }

        public bool isCoincTwoPointsAtAnglePlaneCase()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }
            // Both points must be coincident constraints (subclasses included) before the plane is
            // tested for an angle constraint.
            if ((m_point0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c) && (m_point1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
            {
                return m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c != null;
            }
            return false;
        }

        public bool isCoincTwoPointsAtAnglePlane()
        {
            if (isCoincTwoPointsAtAnglePlaneCase())
            {
                // Succeeds only when the native perpendicular test returns zero. Example: both
                // points coincident, plane AngleGeom_c, and PointsPerpToPlanes returns 0 gives
                // true, which selects the angle packet.
                bool flag = isCoincTwoPointsPerpPlaneErr();
                if (!flag)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isCoincTwoPointsPerpPlaneCase()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }
            // Same two-point test as the angle case, but here the plane must be a perpendicular
            // constraint.
            if ((m_point0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c) && (m_point1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
            {
                return m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c != null;
            }
            return false;
        }

        public bool isCoincTwoPointsPerpPlane()
        {
            if (isCoincTwoPointsPerpPlaneCase())
            {
                // The result is inverted: with both points coincident and a perpendicular plane,
                // this returns true only when the native check finds the line through the points
                // not perpendicular to the plane.
                bool flag = isLineOf2PntsAndPlanePerpendicular();
                if (!flag)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isCoincTwoPointsPerpPlaneErr()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }

            // Unlike the no-argument perpendicular check alone, this guards against missing
            // geometry and returns false in that case.
            bool flag = isLineOf2PntsAndPlanePerpendicular();

            return flag;
        }

        public bool isTwoPointsCoincidentErr()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }
            // Uses the base-class coincidence test on the two point wrappers.
            bool result = isTwoPointsCoincident(m_point0.GeomWrapper, m_point1.GeomWrapper);
            GC.KeepAlive(this);
            return result;
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincTwoPntsPerpPlnRefPlane()
        {
            if (!isInputGeomAvailable())
            {
                return null;
            }
            // Passes the triplet geometries in triplet order (Geometry0..2), not in the
            // m_point0/m_point1/m_plane order.
            ConstrRefPlaneRequest_c.ConstraintCoincTwoPointsPerpPlnRefPlane_c result = new ConstrRefPlaneRequest_c.ConstraintCoincTwoPointsPerpPlnRefPlane_c(Triplet.Geometry0, Triplet.Geometry1, Triplet.Geometry2);
            GC.KeepAlive(this);
            return result;
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincTwoPntsAtAnglePlnRefPlane()
        {
            if (!isInputGeomAvailable())
            {
                return null;
            }
            // The as-cast gives null unless the plane is an AngleGeom_c. The caller in this class
            // reaches this method only after isCoincTwoPointsAtAnglePlaneCase has confirmed that
            // type.
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c angleGeom_c = m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
            ConstrRefPlaneRequest_c.ConstraintCoincTwoPtsAtAnglePlaneRefPlane_c result = new ConstrRefPlaneRequest_c.ConstraintCoincTwoPtsAtAnglePlaneRefPlane_c(Triplet.Geometry0, Triplet.Geometry1, Triplet.Geometry2, angleGeom_c.Angle);
            GC.KeepAlive(this);
            return result;
        }

        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            // The perpendicular case is tested first. The two cases need different plane
            // constraint types, so at most one can match.
            if (isCoincTwoPointsPerpPlane())
            {
                return convertToCoincTwoPntsPerpPlnRefPlane();
            }
            if (isCoincTwoPointsAtAnglePlane())
            {
                return convertToCoincTwoPntsAtAnglePlnRefPlane();
            }
            return null;
        }
    }
}
