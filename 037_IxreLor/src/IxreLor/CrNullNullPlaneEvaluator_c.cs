/*
 * Validates and builds a constrained reference plane from a triplet whose only input is one curve,
 * which the base class finds in the constructor and caches in m_curve. isValid first screens the
 * curve's constraint type and then sorts the case. A coincident curve must pass
 * isCurveNonlinearPlanar. A perpendicular curve is accepted with a warning. Anything else fails.
 * getConstrintTypes uses the same planarity test to choose a soft curve's default, and only the
 * coincident planar case leads createRefPlaneDataPacket to build a packet.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor {
    public class CrNullNullPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// Set once in the constructor and null when the base lookup finds no single curve; the
        /// curve tests below guard on it through isInputGeomAvailable.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_curve;

        public CrNullNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
            m_curve = hasOneCurve();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes()
        {
            Type curve = getConstraintType(m_curve);
            if (!isValidConstraintForCurve(curve))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                return false;
            }
            else
                return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid()
        {
            if (!hasValidConstraintTypes())
                return false;

            // For a coincident curve with geometry, exactly one of isCoincNonPlanarCurveErr and
            // isCoincCurve is true, so every coincident case ends in one of these two branches.
            if (isCoincNonPlanarCurveErr())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.CoincNonPlanarCurve", true);
                return false;
            }
            else if (isCoincCurve())
            {
                return true;
            }
            else if (isSingleCurvePerpIncomp())
            {
                // A perpendicular curve passes validation with a warning-keyed message (second
                // argument false, not true), but createRefPlaneDataPacket still returns null for
                // it.
                Triplet.setCoreStatusMessage("ConstrRefPlnWarnMsg.SingleCurvePerpConstr", false);
                return true;
            }
            else
            {
                // Reached when the curve or its wrapper is missing, or when its constraint is
                // neither coincident nor perpendicular; no message is set here.
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isInputGeomAvailable()
        {
            if (m_curve == null)
                return false;

            if (m_curve.GeomWrapper == null)
                return false;

            return true;
        }

        public override ValidTypesData_c getConstrintTypes(int index)
        {
            ValidTypesData_c v = base.getConstrintTypes(index);

            // Only a soft curve slot gets a default, and other slots keep the base result. A curve
            // for which isCurveNonlinearPlanar is true defaults to coincident, the one case
            // isValid accepts without a message. Any other soft curve defaults to perpendicular.
            if (IsSoft(index) && IsCurve(index))
            {
                var curve = GeomWrapper(index);
                if (isCurveNonlinearPlanar(curve))
                    v.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                else
                    v.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
            }

            return v;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            // Leaves the request unchanged and reports success; this evaluator acts only through
            // validation and packet creation.
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincCurveCase()
        {
            //CONSTRAINTS ON A SINGLE CURVE
            if (!isInputGeomAvailable())
                return false;

            // The as-cast tests the runtime subclass of the cached constraint; the int round trip
            // gives the same answer as a direct null test.
            int result = ( m_curve as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c ) != null ? 1 : 0;
            return result != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincCurve()
        {
            bool iresult = false;
            // isCoincCurveCase has already confirmed that m_curve and its GeomWrapper are non-null
            // before the wrapper is passed on.
            if (isCoincCurveCase())
                iresult = isCurveNonlinearPlanar(m_curve.GeomWrapper);

            return iresult;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincNonPlanarCurveErr()
        {
            bool iresult = false;
            if (isCoincCurveCase())
                iresult = !isCurveNonlinearPlanar(m_curve.GeomWrapper);

            return iresult;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isSingleCurvePerpIncomp()
        {
            //CONSTRAINTS ON A SINGLE CURVE
            if (!isInputGeomAvailable())
                return false;

            int result = (m_curve as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c) != null ? 1 : 0;
            return result != 0;
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoicCurvePlane()
        {
            if (!isInputGeomAvailable())
                return null;

            // The packet takes the triplet's three geometry slots as they stand, not m_curve
            // alone.
            return new ConstrRefPlaneRequest_c.ConstraintCoincCurveRefPlane_c(Triplet.Geometry0, Triplet.Geometry1, Triplet.Geometry2);
        }

        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            // Only the coincident planar curve yields a packet; the perpendicular case that
            // isValid accepts returns null here.
            if (isCoincCurve())
                return convertToCoicCurvePlane();
            else
                return null;
        }
    }
}
