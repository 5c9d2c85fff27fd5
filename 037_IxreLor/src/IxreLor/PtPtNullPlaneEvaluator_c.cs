/*
 * Evaluates a triplet of two point constraints, cached in the constructor from nthGeom with the
 * IsPoint predicate at 0 and 1. isValid runs hasValidConstraintTypes, then rejects coinciding
 * input points, and accepts only when both points are CoincidentGeom_c. Both points and both
 * geometry wrappers must be present for any geometric test to run; otherwise those tests return
 * false and isValid ends false.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public class PtPtNullPlaneEvaluator_c: RefPlaneEvaluator_c
    {
        /// <summary>
        /// Both fields may be null; every geometric check goes through isInputGeomAvailable before
        /// dereferencing them.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point0;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point1;

        public PtPtNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
            m_point0 = nthGeom(IsPoint, 0);
            m_point1 = nthGeom(IsPoint, 1);
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes() 
        {
            System.Type firstType = getConstraintType(m_point0);
            System.Type secondType = getConstraintType(m_point1);
            // Checks run in order and the first failure sets its message: either type rejected,
            // either point parallel-to-screen, both projection, then either projection. Example:
            // projection plus coincident passes the first three tests and fails with
            // ProjPntNoSurf.
            if ((isValidConstraintForPoint(firstType) && isValidConstraintForPoint(secondType)) == false)
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                return false;
            }
            else if (firstType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c) || secondType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                return false;
            }
            else if (firstType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c) && secondType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ProjTwoPntsSel", true);
                GC.KeepAlive(this);
                return false;
            }
            else if (firstType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c) || secondType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ProjPntNoSurf", true);
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid() 
        {
            // Coinciding points are an error even when both are coincident constraints, because
            // this check runs before isCoincTwoPoints.
            if (hasValidConstraintTypes() == false)
            {
                return false;
            }
            else if (isTwoPointsCoincidentErr())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InputPointsAreCoinc", true);
                GC.KeepAlive(this);
                return false;
            }
            else if (isCoincTwoPoints())
            {
                // Valid only for two coincident constraints; every other combination that passed
                // the type checks falls through to false.
                return true;
            }
            return false;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool isInputGeomAvailable() 
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c firstPoint = m_point0;
            // True only when both points and both geometry wrappers are non-null.
            if (firstPoint != null && m_point1 != null)
            {
                if (m_point0.GeomWrapper != null && m_point1.GeomWrapper != null)
                {
                    return true;
                }
                GC.KeepAlive(this);
                return false;
            }
            return false;
        }

        public override ValidTypesData_c getConstrintTypes(int index) 
        {
            ValidTypesData_c validTypesData = base.getConstrintTypes(index);
            bool isSoft;
            isSoft = IsSoft(index);
            bool isSoftPoint = false;
            // Only a soft index that IsPoint accepts gets CoincidentGeom_c as its default type;
            // for a hard index IsPoint is not consulted.
            if (isSoft)
            {
                isSoftPoint = IsPoint(index);
            }
            if (isSoftPoint)
            {
                validTypesData.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
            }
            GC.KeepAlive(this);
            return validTypesData;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index) 
        {
            // Accepts every request and index without modifying them.
            return true;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincTwoPoints() 
        {
            if (isInputGeomAvailable() == false)
            {
                return false;
            }
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c firstPoint = m_point0;
            // Both points must be CoincidentGeom_c; a projection or any other type on either side
            // returns false.
            if ((firstPoint is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c) == false)
            {
                return false;
            }
            else if (m_point1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c)
            {
                return true;
            }
            return false;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public bool isTwoPointsCoincidentErr() 
        {
            if (isInputGeomAvailable() == false)
            {
                return false;
            }
            bool coincident = default(bool);
            // Wrappers are non-null here because of the guard above; the comparison itself is done
            // by isTwoPointsCoincident.
            GeometryWrapper_w secondGeom = m_point1.GeomWrapper;
            GeometryWrapper_w firstGeom = m_point0.GeomWrapper;
            coincident = isTwoPointsCoincident(firstGeom, secondGeom);
            bool retVal = coincident;
            GC.KeepAlive(this);
            return retVal;
        }
    }
}
