/*
 * Decides whether a reference plane can be built from two input combinations and, when it can,
 * builds the data packet that describes it. Each evaluator picks its constrained geometries out of
 * the request's triplet in its constructor. isValid runs hasValidConstraintTypes first and writes
 * a status message on the triplet for most rejections. createRefPlaneDataPacket repeats the case
 * tests itself, so it returns null rather than failing when the inputs don't match.
 * PtPlPlPlaneEvaluator_c handles a coincident point with two perpendicular planes that are not
 * parallel; PtSfNullPlaneEvaluator_c handles a point with a tangent surface, either coincident or
 * projected, and passes native point and surface references to Module1 routines for the geometric
 * tests.
 */
using System;
using System.Runtime.InteropServices;
using CoreInterface;

namespace IxreLor
{
    /// <summary>
    /// Called when we have a point, plane0 and plane1
    /// </summary>
    public class PtPlPlPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// The point's constrained geometry, as hasOnePoint returned it. It can be null, which
        /// isInputGeomAvailable reports as missing input.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point;
        /// <summary>
        /// The first and second planes in triplet order, found by nthGeom with the IsPlane test and
        /// indexes 0 and 1.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane0;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane1;

        public PtPlPlPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
            m_point = hasOnePoint();
            m_plane0 = nthGeom(IsPlane, 0);
            m_plane1 = nthGeom(IsPlane, 1);
        }

        /// <summary>
        /// Checks if the constraint types are valid
        /// <returns>true or false</returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes()
        {
            // The checks below compare each constraint kind with typeof by exact Type equality, so
            // a subclass of the expected constraint class would not match.
            Type pointConstType = getConstraintType(this.m_point);
            Type planeConstType0 = getConstraintType(this.m_plane0);
            Type planeConstType1 = getConstraintType(this.m_plane1);
            // The point must be coincident. Any other kind fails with the generic
            // InvalidConstraintSet message before the plane types are looked at.
            if (pointConstType != typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                return false;
            }
            if (pointConstType == typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                return false;
            }
            // Both planes must be perpendicular. For example, a coincident point with plane0
            // perpendicular and plane1 parallel falls through to the TwoPlnsAndCoincPnt message.
            if (planeConstType0 == typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c) &&
                planeConstType1 == typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c))
                return true;
            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPlnsAndCoincPnt", true);
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Checks if it is valid
        /// <returns>true or false</returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public override bool isValid()
        {
            if (!hasValidConstraintTypes())
                return false;
            // Two parallel planes give only one normal direction to be perpendicular to, so they
            // cannot fix the plane and are rejected with their own message.
            GeometryWrapper_w planeGW = m_plane1.GeomWrapper;
            GeometryWrapper_w otherPlaneGW = m_plane0.GeomWrapper;
            if (isTwoPlanesParallel(otherPlaneGW, planeGW))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoParallelPlnsAndCoincPnt", true);
                GC.KeepAlive(this);
                return false;
            }
            // The final test repeats the availability check and looks at the classes of the
            // constrained-geometry objects themselves. Only plane0 and the point are tested there;
            // plane1's kind was checked in hasValidConstraintTypes.
            return isCoincPointPerpTwoPlanes();
        }

        /// <summary>
        /// Checks if input geometries are available
        /// <returns>true or false</returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public override bool isInputGeomAvailable()
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c point = m_point;
            // Any slot the constructor could not fill leaves its field null, which counts as
            // missing input.
            if (point == null || m_plane0 == null || m_plane1 == null)
                return false;
            // Every one of the three wrappers must exist; a single missing one gives false.
            if (point.GeomWrapper != null && m_plane0.GeomWrapper != null && m_plane1.GeomWrapper != null)
                return true;
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// constrain point to plane 1, constrain plane0 to plane 1, constrain plane0 to plane 1
        /// <returns>The requested valid constrained types</returns>
        /// </summary>
        public override ValidTypesData_c getConstrintTypes(int index)
        {
            // Starts from the base class's types and changes only DefaultType, and only for soft
            // indexes. Hard indexes come back exactly as the base built them.
            ValidTypesData_c constrainingTypes = base.getConstrintTypes(index);
            if (IsSoft(index))
            {
                // Soft planes default to perpendicular and soft points to coincident, the one
                // combination hasValidConstraintTypes accepts.
                if (IsPlane(index))
                    constrainingTypes.DefaultType = typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                else if (IsPoint(index))
                    constrainingTypes.DefaultType = typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
            }
            GC.KeepAlive(this);
            return constrainingTypes;
        }

        /// <summary>
        /// Applies the setting to the request
        /// <param name="request">The resulting normal, point request</param>
        /// <returns>true(success) or false(failure)</returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            // Leaves the request unchanged and reports success for every index.
            return true;
        }

        /// <summary>
        /// constrain point to plane 1, constrain plane0 to plane 1, constrain plane0 to plane 1
        /// <returns>true if it is connstraint then plane0 is perpedscular to plane1 and point must be on plane 0 </returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isCoincPointPerpTwoPlanes()
        {
            if (!isInputGeomAvailable())
                return false;
            // Uses an as-cast on the constrained-geometry object rather than getConstraintType, so
            // plane0 must itself be a PerpendicularGeom_c instance.
            bool plane0IsPerpendicular = m_plane0 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c != null;
            if (!plane0IsPerpendicular)
                return false;
            if (m_point as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c != null)
                return true;
            return false;
        }

        /// <summary>
        /// constrain point to plane 1, constrain plane0 to plane 1, constrain plane0 to plane 1
        /// <returns>returns datapacket for saving in persistent object</returns>
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincPointPerpTwoPlnsRefPlane()
        {
            if (!isInputGeomAvailable())
                return null;
            // Built from Geometry0, Geometry1 and Geometry2 of the triplet rather than from
            // m_point, m_plane0 and m_plane1, so the packet keeps the triplet's slot order
            // whichever slot holds the point.
            ConstrRefPlaneRequest_c.ConstraintCoincPointPerpTwoPlnsRefPlane_c pointPerpTwoPlnsRefPlane = new ConstrRefPlaneRequest_c.ConstraintCoincPointPerpTwoPlnsRefPlane_c(this.Triplet.Geometry0, this.Triplet.Geometry1, this.Triplet.Geometry2);
            GC.KeepAlive(this);
            return pointPerpTwoPlnsRefPlane;
        }

        /// <summary>
        /// Creates datapacket 
        /// <returns>returns datapacket</returns>
        /// </summary>
        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            // Returns null whenever the case test fails, so callers get no packet rather than an
            // exception.
            if (!isCoincPointPerpTwoPlanes())
                return null;
            return convertToCoincPointPerpTwoPlnsRefPlane();
        }
    }

    /// <summary>
    /// Called when we have a point, surface and a null plane
    /// </summary>
    public class PtSfNullPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// Point and surface picked by hasOnePoint and hasOneSurface; either can be null.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_surf;

        public PtSfNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
          : base(request, triplet)
        {
            this.m_point = this.hasOnePoint();
            this.m_surf = this.hasOneSurface();
        }

        /// <summary>
        /// Checks if the constraint types are valid
        /// <returns>true or false</returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes()
        {
            Type pointConstType = getConstraintType(this.m_point);
            Type surfConstType = getConstraintType(this.m_surf);
            // Both kinds must pass their own validity test. Even then a point held parallel to the
            // screen is rejected.
            if (isValidConstraintForSurf(surfConstType) && isValidConstraintForPoint(pointConstType))
            {
                if (pointConstType == typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c))
                {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                    GC.KeepAlive(this);
                    return false;
                }
                return true;
            }
            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Checks if it is valid
        /// <returns>true or false</returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public override unsafe bool isValid()
        {
            if (!hasValidConstraintTypes())
                return false;
            // This test must run first. For a sphere or other non-cone surface with a coincident
            // point off the surface, no later branch matches, and without it isValid would return
            // false with no status message.
            if (isCoincPointTangentSurfErr())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.CoincPointTanSurf", true);
                GC.KeepAlive(this);
                return false;
            }
            // Coincident point lying on a tangent surface. The axis and sphere-centre rejections
            // are skipped when isOldRefPlaneOrCreatedByApi is true.
            if (isCoincPointTangentSurf())
            {
                if (!isOldRefPlaneOrCreatedByApi() && isPointOnAxisConeCyl())
                {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointOnAxisOfConeCyl", true);
                    GC.KeepAlive(this);
                    return false;
                }
                if (!isOldRefPlaneOrCreatedByApi() && isPointCoincidentToCentreOfSphere())
                {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointSphereCentre", true);
                    GC.KeepAlive(this);
                    return false;
                }
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c surf = this.m_surf;
                // Tangent flip is hidden in this case.
                if (surf is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c)
                {
                    ((ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c)surf).DisableTangentFlipDisplay = true;
                }
                GC.KeepAlive(this);
                return true;
            }
            // Coincident point off a cone or cylinder, tangent to it. Its three rejections apply
            // whatever isOldRefPlaneOrCreatedByApi returns, and tangent flip stays available.
            if (isCoincPointTangentCone())
            {
                if (isPointOnAxisConeCyl())
                {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointOnAxisOfConeCyl", true);
                    GC.KeepAlive(this);
                    return false;
                }
                if (isPointInsideConeCyl())
                {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointInsideConeCyl", true);
                    GC.KeepAlive(this);
                    return false;
                }
                if (isPointCoincidentToCentreOfSphere())
                {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointSphereCentre", true);
                    GC.KeepAlive(this);
                    return false;
                }
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c surf = this.m_surf;
                if (surf is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c)
                {
                    ((ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c)surf).DisableTangentFlipDisplay = false;
                }
                GC.KeepAlive(this);
                return true;
            }
            // The only remaining accepted pairing is a projected point with a tangent surface.
            // Anything else fails without writing a new status message.
            if (!isProjPointTangentSurf())
                return false;
            // The cast cannot throw because isProjPointTangentSurf returned true. The axis and
            // sphere-centre checks below run only when the projection is not along the sketch
            // normal (value 0) and isOldRefPlaneOrCreatedByApi is false.
            int sketchNormal = ((ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)this.m_point).ProjectionType == ProjectionType_e.eSketchNormal ? 1 : 0;
            if (!isOldRefPlaneOrCreatedByApi() && sketchNormal == 0 && isPointOnAxisConeCyl())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointOnAxisOfConeCyl", true);
                GC.KeepAlive(this);
                return false;
            }
            if (!isOldRefPlaneOrCreatedByApi() && sketchNormal == 0 && isPointCoincidentToCentreOfSphere())
            {
                    Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PointSphereCentre", true);
                    GC.KeepAlive(this);
                    return false;
            }
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c surf1 = this.m_surf;
            if (surf1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c)
            {
                ((ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c)surf1).DisableTangentFlipDisplay = true;
            }
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c point = this.m_point;
            // The along-sketch-normal button is enabled when Module1.bqqu returns non-null for the
            // point's reference, and disabled otherwise.
            if (point is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)
            {
                if (Module1.bqqu(point.GeomWrapper.Point.Ref) != null)
                {
                    ((ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)this.m_point).DisableAlongSketchNormalButtonDisplay = false;
                }
                else
                {
                    ((ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)this.m_point).DisableAlongSketchNormalButtonDisplay = true;
                }
            }
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Checks if input geometries are available
        /// <returns>true or false</returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public override bool isInputGeomAvailable()
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c point = m_point;
            // Null fields or null wrappers both count as missing input.
            if (point == null || m_surf == null)
                return false;
            if (point.GeomWrapper != null && m_surf.GeomWrapper != null)
                return true;
            GC.KeepAlive(this);
            return false;
        }

        public override ValidTypesData_c getConstrintTypes(int index)
        {
            // Only soft indexes get a new DefaultType; hard ones keep the base result.
            ValidTypesData_c constrainingTypes = base.getConstrintTypes(index);
            if (IsSoft(index))
            {
                if (IsPoint(index))
                {
                    bool isConeOrCylinder;
                    ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c surf = this.m_surf;
                    // isPointInsideConeCyl and isPointOnAxisConeCyl run only when the surface is a
                    // cone or cylinder, because of short-circuit evaluation.
                    if (surf != null && isSurfAConeOrCylinderSurface(surf.GeomWrapper))
                        isConeOrCylinder = true;
                    else
                        isConeOrCylinder = false;
                    // Example: a point outside a cylinder and off its axis defaults to coincident;
                    // a point inside it and off its surface defaults to projection. A point off
                    // any other surface also defaults to projection.
                    if ((isConeOrCylinder && !isPointInsideConeCyl() && !isPointOnAxisConeCyl()) || (surf != null && isPointOnSurface()))
                        constrainingTypes.DefaultType = typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                    else
                        constrainingTypes.DefaultType = typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c);
                }
                else if (IsSurface(index))
                    constrainingTypes.DefaultType = typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c);
            }
            GC.KeepAlive(this);
            return constrainingTypes;
        }

        /// <summary>
        /// Applies the setting to the request
        /// <param name="request">The resulting normal, point request</param>
        /// <returns>true(success) or false(failure)</returns>
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            // Leaves the request unchanged and reports success for every index.
            return true;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isPointOnSurface()
        {
            // Reads both wrappers without an availability check, so m_surf and m_point must be set
            // with their wrappers present.
            bool point = this.isPointOnSurface(this.m_surf.GeomWrapper, this.m_point.GeomWrapper);
            GC.KeepAlive(this);
            return point;
        }

        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isPointOnSurface(GeometryWrapper_w surface, GeometryWrapper_w point)
        {
            bool onSurface;
            unsafe
            {
                // The unsafe block is needed because the wrappers' Ref values are native pointers.
                // The result is whatever Module1.bquq reports for the surface and point
                // references.
                onSurface = Module1.bquq(surface.Surface.Ref, point.Point.Ref);
            }
            GC.KeepAlive(this);
            return onSurface;
        }
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isProjPointTangentSurf()
        {
            // Checks only the constraint kinds, not where the point lies, so a projected point may
            // sit anywhere relative to the surface.
            if (!isInputGeomAvailable())
                return false;
            if (!(m_point is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c))
                return false;
            return m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null;
        }
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isCoincPointTangentCone()
        {
            if (!isInputGeomAvailable())
                return false;
            GeometryWrapper_w geometryWrapper = this.m_surf.GeomWrapper;
            // Needs a cone or cylinder with the point off it, which keeps this case apart from
            // isCoincPointTangentSurf, where the point must lie on the surface.
            if (!isSurfAConeOrCylinderSurface(geometryWrapper))
                return false;
            if (isPointOnSurface())
                return false;
            if (this.m_point as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c == null)
                return false;
            return this.m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null;
        }
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isCoincPointTangentSurfCase()
        {
            // Matches a coincident point with a tangent surface wherever the point lies;
            // isCoincPointTangentSurf and isCoincPointTangentSurfErr split it by position.
            if (!this.isInputGeomAvailable())
                return false;
            if (!(this.m_point is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
                return false;
            return this.m_surf as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c != null;
        }
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isCoincPointTangentSurf()
        {
            bool flag = false;
            // isPointOnSurface runs only after isCoincPointTangentSurfCase has confirmed both
            // wrappers exist.
            if (this.isCoincPointTangentSurfCase())
                flag = this.isPointOnSurface();
            return flag;
        }
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isCoincPointTangentSurfErr()
        {
            // m_surf must be set here, because its wrapper is read before
            // isCoincPointTangentSurfCase checks availability. Cones and cylinders never count as
            // this error, since the cone case accepts off-surface points.
            GeometryWrapper_w geometryWrapper = this.m_surf.GeomWrapper;
            if (isSurfAConeOrCylinderSurface(geometryWrapper))
                return false;
            if (this.isCoincPointTangentSurfCase())
            {
                bool onSurface = this.isPointOnSurface();
                if (!onSurface)
                    return true;
            }
            return false;
        }
        
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public bool isPointCoincidentToCentreOfSphere()
        {
            if (!this.isInputGeomAvailable())
                return false;
            // Non-sphere surfaces can never match, so the native test is skipped.
            if (!this.isSurfASphereSurface(this.m_surf.GeomWrapper))
            {
                GC.KeepAlive(this);
                return false;
            }
            unsafe
            {
                moSurfaceRef_w* surface = this.m_surf.GeomWrapper.Surface.Ref;
                // A nonzero result from Module1.bqus for the point and sphere references counts as
                // coincident with the centre.
                if (Module1.bqus(this.m_point.GeomWrapper.Point.Ref, surface) != 0)
                {
                    GC.KeepAlive(this);
                    return true;
                }
            }
            return false;
        }
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincPointTangentConeRefPlane()
        {
            if (!isInputGeomAvailable())
                return null;
            // Built from the triplet's three geometries in slot order, the same way as the
            // two-plane packet.
            ConstrRefPlaneRequest_c.ConstraintCoincPtTanOneCylinderRefPlane_c tangentConeRefPlane = new ConstrRefPlaneRequest_c.ConstraintCoincPtTanOneCylinderRefPlane_c(this.Triplet.Geometry0, this.Triplet.Geometry1, this.Triplet.Geometry2);
            GC.KeepAlive(this);
            return tangentConeRefPlane;
        }
        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            // Tests run in this order. Both projected-tangent and on-surface coincident cases go
            // through convertToSurface, which chooses its flags from the point's constraint class.
            if (isProjPointTangentSurf())
                return convertToSurface();
            if (isCoincPointTangentSurf())
                return convertToSurface();
            if (isCoincPointTangentCone())
                return convertToCoincPointTangentConeRefPlane();
            return null;
        }
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToSurface()
        {
            if (!isInputGeomAvailable())
                return null;
            ConstrRefPlaneRequest_c.Surface_c surface_c;
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c projectionGeom_c = this.m_point as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c;
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c coincidentGeom_c = this.m_point as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c;
            surface_c = null;
            // A projection point is checked first. Example: a projection of type eSketchNormal
            // with Reverse true gives flags true, true, false.
            if (projectionGeom_c != null)
            {
                bool sketchNormal = projectionGeom_c.ProjectionType == ProjectionType_e.eSketchNormal;
                surface_c = new ConstrRefPlaneRequest_c.Surface_c(this.m_surf.GeomWrapper.Surface, this.m_point.GeomWrapper.Point, sketchNormal, projectionGeom_c.Reverse, false);
            }
            else if (coincidentGeom_c != null)
                surface_c = new ConstrRefPlaneRequest_c.Surface_c(this.m_surf.GeomWrapper.Surface, this.m_point.GeomWrapper.Point, false, false, true);
            // Copies the triplet slot indexes into the packet. If the point is neither projection
            // nor coincident, the result stays null.
            if (surface_c != null)
            {
                surface_c.SurfRefIndex = this.m_surf.Index;
                surface_c.PointRefIndex = this.m_point.Index;
            }
            GC.KeepAlive(this);
            return surface_c;
        }
    }
}
