/*
 * Validates and builds a reference plane from a line and a surface, which the base class locates
 * in the constructor. hasValidConstraintTypes screens the constraint types, then isValid tries the
 * cases in a fixed order: coincident line with tangent sphere, line on a cone or cylinder axis,
 * coincident line with tangent cone or cylinder, perpendicular line with tangent cone or cylinder,
 * and perpendicular line with tangent sphere. The geometric tests pass the line and surface
 * references to Module1 routines and read any nonzero result as true. In the cases it accepts,
 * isValid also sets DisableTangentFlipDisplay on a tangent surface constraint, so it changes
 * shared state as well as returning a verdict. createRefPlaneDataPacket maps the coincident and
 * perpendicular families to their two packet types.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor {
    public class LnSfNullPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// Both roles are null when the base lookup finds no single line or surface; the case tests
        /// reach them through isInputGeomAvailable.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_surf;

        public LnSfNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
            m_line = hasOneLine();
            m_surf = hasOneSurface();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes()
        {
            // Each cached role's constraint type is checked against the base line and surface
            // rules together, so a failure of either gives the one shared message.
            Type licrface = getConstraintType(m_line);
            Type sucrface = getConstraintType(m_surf);
            if (!(isValidConstraintForLine(licrface) && isValidConstraintForSurf(sucrface)))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                return false;
            }

            // Even when a projection constraint passes the line rule above, it is refused here
            // with its own message.
            if (licrface == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)) {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ProjLineNoPlane", true);
                return false;
            }
                return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool isValid()
        {
            if (!hasValidConstraintTypes()) {
                return false;
            }
            // Only surfaces recognised as cone, cylinder or sphere get past this point. The check
            // is skipped when m_surf is null.
            if (m_surf != null &&
                isSurfAConeOrCylinderSurface(m_surf.GeomWrapper) == false &&
                isSurfASphereSurface(m_surf.GeomWrapper) == false)
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.CoincLineTanSurf", true);
                return false;
            }
            // The sphere case is tested first. A line that doTesLineIntersectSphere reports is
            // refused before the flag is touched. Otherwise DisableTangentFlipDisplay becomes true
            // when isLineTangentToSphere holds and false when it does not, and the case is
            // accepted either way.
            if (isCoincLineTangentSphere())
            {
                if (doesLineIntersectSphere())
                {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.LineIntersectsSphere", true);
                    return false;
                }
                if (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null) {
                    if (isLineTangentToSphere()) {
                        (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = true;
                    } else {
                        (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = false;
                    }
                }
                return true;
            }
            // Any triplet flagged by this base-class test is refused here, before the cone and
            // cylinder branches below can accept it.
            if (isLineCoincAxisConeCyl())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.LineCoincAxisOfConeCyl", true);
                return false;
            }
            if (isCoincLineTangentCone())
            {
                // Cylinder rule: a line parallel to the axis passes unless it lies inside the
                // cylinder, and a non-parallel line passes only if it is tangent. For example,
                // parallel and outside passes, while non-parallel and not tangent fails with the
                // not-parallel message.
                if (isSurfACylinderSurface(m_surf.GeomWrapper))
                {
                    if (isLineAndConeOrCylAxisParallel()) {
                        if (isLineInsideCylinder()) {
                            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.LineInsideCyl", true);
                            return false;
                        }
                    } else if (!isLineTangentToConeOrCyl()) {
                        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.LineNotParallelAxisOfCyl", true);
                        return false;
                    }
                    // The flip-display flag follows tangency whichever of the two accepting routes
                    // above was taken.
                    if (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null) {
                        if (isLineTangentToConeOrCyl()) {
                            (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = true;
                        } else {
                            (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = false;
                        }
                    }
                    return true;
                }
                else if (isSurfAConeSurface(m_surf.GeomWrapper))
                {
                    if (isLineCoincToApexOfCone()) {
                        if (isLineInsideCone()) {
                            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.LineInsideCyl", true);
                            return false;
                        }
                    } else if (!isLineTangentToConeOrCyl()) {
                        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.LineNotThroughApexCone", true);
                        return false;
                    }
                    if (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null) {
                        if (isLineTangentToConeOrCyl()) {
                            (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = true;
                        } else {
                            (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = false;
                        }
                    }
                    return true;
                }
                // A tangent-cone case whose surface is recognised as neither cylinder nor cone
                // ends here with no message.
                return false;
            }
            // For a perpendicular line the flip display is always re-enabled. A cylinder also
            // needs the line perpendicular to its axis, while a cone is accepted with no geometric
            // test.
            if (isPerpLineTangentCone())
            {
                if (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null) {
                    (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = false;
                }

                if (isSurfACylinderSurface(m_surf.GeomWrapper)) {
                    if (!isLineAndConeOrCylAxisPerpendicular()) {
                        Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.LineNotPerpendicularAxisOfCyl", true);
                        return false;
                    }
                }
                return true;
            }
            // The perpendicular-sphere case needs no test beyond the surface being a
            // tangent-constrained sphere.
            if (isPerpLineTangentSphere())
            {
                if (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null) {
                    (m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = false;
                }
                
                return true;
            }
            // Reached when no case matches; no message is set here.
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isInputGeomAvailable()
        {
            // Both roles and both wrappers must be present. Every case test and both packet
            // conversions begin with this check.
            if (m_line != null && m_surf != null) {
                if (m_line.GeomWrapper != null &&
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
            ValidTypesData_c v = base.getConstrintTypes(index);
            // Defaults apply only to soft slots. A soft line defaults to coincident when one of
            // the accepting line conditions holds: tangent to a cone or cylinder, through the apex
            // and not inside the cone, or parallel to the axis and not inside the cylinder.
            // Otherwise it defaults to perpendicular, and the sphere lookup does not change that
            // outcome. A soft surface always defaults to tangent.
            if (IsSoft(index)) {
                if (IsLine(index)) {
                    v.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                    if (!(isLineTangentToConeOrCyl() || (isLineCoincToApexOfCone() && !isLineInsideCone()) || 
                        (isLineAndConeOrCylAxisParallel() && !isLineInsideCylinder())))
                    {
                        if (hasOneSphereSurface() != null)
                            v.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                        else
                            v.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                    }
                } else if (IsSurface(index)) {
                    v.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c);
                }
            }
            return v;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            // Leaves the request unchanged and reports success.
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isLineAndConeOrCylAxisPerpendicular()
        {
            // Runs the geometric test only when hasOneConeOrCylSurface finds a cone or cylinder,
            // and returns false otherwise.
            if (hasOneConeOrCylSurface() != null) {
                return isLineAndConeOrCylAxisPerpendicular(m_line.GeomWrapper, m_surf.GeomWrapper);
            } else {
                    return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLineAndConeOrCylAxisPerpendicular(GeometryWrapper_w line, GeometryWrapper_w cone)
        {
            bool iresult = false;
            {
                var ptr = cone.Surface;
                // The line and surface references go to Module1.bqtv; zero reads as false and any
                // other value as true.
                int result = Module1.bqtv(line.Line.Ref, ptr.Ref) == 0 ? 0 : 1;
                iresult = result == 1;
            }
            return iresult;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLineAndConeOrCylAxisParallel()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            // The surface type check keeps anything but a cone or cylinder from reaching bqtw.
            if (!isSurfAConeOrCylinderSurface(m_surf.GeomWrapper)) {
                return false;
            }

            var ptr = m_surf.GeomWrapper.Surface;
            if (Module1.bqtw(m_line.GeomWrapper.Line.Ref, ptr.Ref) == 0) {
                return false;
            } else {
                return true;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLineCoincToApexOfCone()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            // Only cones reach bqtx, so for a cylinder the apex condition in getConstrintTypes is
            // never true.
            if (!isSurfAConeSurface(m_surf.GeomWrapper)) {
                return false;
            }

            var ptr = m_surf.GeomWrapper.Surface;
            if (Module1.bqtx(m_line.GeomWrapper.Line.Ref, ptr.Ref) == 0) {
                return false;
            } else {
                return true;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLineTangentToConeOrCyl()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            if (!isSurfAConeOrCylinderSurface(m_surf.GeomWrapper)) {
                return false;
            }

            var ptr = m_surf.GeomWrapper.Surface;
            // bqrw is reached for both cones and cylinders. isValid also uses this result to set
            // the flip-display flag.
            if (Module1.bqrw(m_line.GeomWrapper.Line.Ref, ptr.Ref) == 0) {
                return false;
            } else {
                return true;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLineInsideCone()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            if (!isSurfAConeSurface(m_surf.GeomWrapper)) {
                return false;
            }

            bool iresult = false;
            {
                var ptr = m_surf.GeomWrapper.Surface;
                // A cone-only test through bqty; for a cylinder, isValid and getConstrintTypes use
                // isLineInsideCylinder instead.
                int result = Module1.bqty(m_line.GeomWrapper.Line.Ref, ptr.Ref) == 0 ? 0 : 1;
                iresult = result == 1;
            }
            return iresult;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool doesLineIntersectSphere()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            if (!isSurfASphereSurface(m_surf.GeomWrapper)) {
                return false;
            }
            // Sphere-only. In isValid a nonzero bqtz result rejects the coincident-sphere case
            // before the flip-display flag is set.
            var ptr = m_surf.GeomWrapper.Surface;
            if (Module1.bqtz(m_line.GeomWrapper.Line.Ref, ptr.Ref) == 0) {
                return false;
            } else {
                return true;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLineTangentToSphere()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            if (!isSurfASphereSurface(m_surf.GeomWrapper)) {
                return false;
            }
            var ptr = m_surf.GeomWrapper.Surface;
            // Sphere-only; in the coincident-sphere case its result becomes
            // DisableTangentFlipDisplay.
            if (Module1.bqrx(m_line.GeomWrapper.Line.Ref, ptr.Ref) == 0) {
                return false;
            } else {
                return true;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLineTangentCone()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            // The four case tests differ only in the line's constraint (coincident or
            // perpendicular) and the surface family (cone or cylinder, or sphere). Each needs the
            // surface constrained as tangent.
            if (!(m_line as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c != null)) {
                return false;
            }

            if (!(m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null)) {
                return false;
            }

            // Uses the base lookup for a cone or cylinder rather than testing m_surf's wrapper as
            // isPerpLineTangentCone does.
            int result = hasOneConeOrCylSurface() != null ? 1 : 0;
            return result != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLineTangentSphere()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            if (!(m_line as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c != null)) {
                return false;
            }
            if (!(m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null)) {
                return false;
            }
            if (!isSurfASphereSurface(m_surf.GeomWrapper)) {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isPerpLineTangentCone()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            if (!(m_line as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c != null)) {
                return false;
            }
            if (!(m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null)) {
                return false;
            }
            if (!isSurfAConeOrCylinderSurface(m_surf.GeomWrapper)) {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isPerpLineTangentSphere()
        {
            if (!isInputGeomAvailable()) {
                return false;
            }
            if (!(m_line as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c != null)) {
                return false;
            }
            if (!(m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null)) {
                return false;
            }
            if (!isSurfASphereSurface(m_surf.GeomWrapper)) {
                return false;
            }
            return true;
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincLineTangConeRefPlane()
        {
            if (!isInputGeomAvailable()) {
                return null;
            }
            // Both coincident families, cone or cylinder and sphere, share this packet type, built
            // from the triplet's three geometry slots as they stand.
            return new ConstrRefPlaneRequest_c.ConstraintCoincLineTanOneCylinderRefPlane_c(Triplet.Geometry0,Triplet.Geometry1,Triplet.Geometry2);
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToPerpLineTangConeRefPlane()
        {
            if (!isInputGeomAvailable()) {
                return null;
            }
            // Both perpendicular families share this packet type in the same way.
            return new ConstrRefPlaneRequest_c.ConstraintPerpLineTanOneCylinderRefPlane_c(Triplet.Geometry0, Triplet.Geometry1, Triplet.Geometry2);
        }

        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            // Coincident cases are tried before perpendicular ones, and a line carries one
            // constraint type, so at most one family matches. These tests look only at constraint
            // and surface types, not at the geometric checks that isValid makes.
            if (isCoincLineTangentCone() || isCoincLineTangentSphere())
            {
                return convertToCoincLineTangConeRefPlane();
            }
            else if (isPerpLineTangentCone() || isPerpLineTangentSphere())
            {
                return convertToPerpLineTangConeRefPlane();
            }
            else
            {
                return null;
            }
        }
    }
}
