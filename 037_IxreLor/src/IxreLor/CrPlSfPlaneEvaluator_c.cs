/*
 * Validates a triplet holding one curve, one plane and one surface, which the base class locates
 * in the constructor. It accepts one arrangement only: a coincident curve, a coincident plane and
 * a tangent surface. Even that arrangement passes isValid only when the base class's
 * isOldRefPlaneOrCreatedByApi returns true. Every other arrangement fails with the same
 * invalid-selection message. createRefPlaneDataPacket reruns the arrangement test and, when it
 * holds, turns the three inputs into a surface-plane packet that also records each input's index.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor {
    public class CrPlSfPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// Each role is null when the base lookup finds no single geometry of that kind;
        /// isInputGeomAvailable needs all three.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_curve;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_surf;

        public CrPlSfPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
            m_curve = hasOneCurve();
            m_plane = hasOnePlane();
            m_surf = hasOneSurface();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes()
        {
            // Constraint types are not screened here; the arrangement check in isValid does all
            // the rejecting.
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid()
        {
            if (!hasValidConstraintTypes())
                return false;

            // The arrangement test comes first, and the base-class condition is consulted only
            // when it holds. Both failure paths set the same error message.
            if (isSpecialCaseTangentSurfPlaneEdge())
            {
                if (isOldRefPlaneOrCreatedByApi())
                {
                    return true;
                }
                else
                {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidSelectionSet",true);
                    return false;
                }
            }
            else
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidSelectionSet", true);
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isInputGeomAvailable()
        {
            // All three roles and all three wrappers must be present; one missing input makes the
            // arrangement test and the packet conversion give false and null.
            if (m_curve != null &&
                m_plane != null &&
                m_surf != null) {
                if (m_curve.GeomWrapper != null &&
                      m_plane.GeomWrapper != null &&
                      m_surf.GeomWrapper != null)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public override ValidTypesData_c getConstrintTypes(int index)
        {
            return base.getConstrintTypes(index);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isSpecialCaseTangentSurfPlaneEdge()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            // Checked in the order curve, plane, surface, and the first mismatch returns false.
            // For example, a perpendicular curve fails here whatever the surface constraint is.
            if (!(m_curve as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c != null)) {
                return false;
            }
            if (!(m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c != null)) {
                return false;
            }
            int result = (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c) != null ? 1 : 0;
            return result != 0;
        }

        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            if (isSpecialCaseTangentSurfPlaneEdge())
                return convertToEdgeSurfacePlane();
            else
                return null;
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToEdgeSurfacePlane()
        {
            if (!isInputGeomAvailable())
                return null;

            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c data;
            // Relies on m_surf being a TangentGeom_c, which createRefPlaneDataPacket confirms
            // through isSpecialCaseTangentSurfPlaneEdge before calling here.
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c obj = m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c;
            // The tangent direction flag is passed as an int, true as 1 and false as 0. The
            // constructor takes only the geometry, so the three lines that follow copy each
            // input's Index onto the packet.
            data = new ConstrRefPlaneRequest_c.SurfacePlane_c(m_surf.GeomWrapper.Surface,m_plane.GeomWrapper.Plane,m_curve.GeomWrapper.Curve,obj.Direction ? 1 : 0);
            (( data as ConstrRefPlaneRequest_c.SurfacePlane_c).SurfRefIndex) = m_surf.Index;
            (( data as ConstrRefPlaneRequest_c.SurfacePlane_c).PlaneRefIndex) = m_plane.Index;
            (( data as ConstrRefPlaneRequest_c.SurfacePlane_c).CurveRefIndex) = m_curve.Index;

            return data;
        }
    }
}
