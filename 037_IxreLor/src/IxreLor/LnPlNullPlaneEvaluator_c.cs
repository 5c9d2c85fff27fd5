/*
 * Evaluates a constraint triplet made of one line and one plane for building a reference plane.
 * The constructor stores the line and plane constrained geometries. hasValidConstraintTypes
 * rejects unsupported pairs of constraint types and posts a status message key on the Triplet. The
 * *Case methods classify the pair by the runtime subtype of each constrained geometry, and
 * companion predicates add a geometric test, made through Module1 on the native line and plane
 * references. The convertTo methods turn an accepted pair into a data packet and return null when
 * isInputGeomAvailable fails. Methods that read GeomWrapper directly expect isInputGeomAvailable
 * to have passed first.
 */
namespace IxreLor
{
    using System;
    using System.Runtime.InteropServices;

    public class LnPlNullPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// Line geometry chosen by hasOneLine. isInputGeomAvailable tests it and its GeomWrapper
        /// for null.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line;

        /// <summary>
        /// Plane geometry chosen by hasOnePlane. Its runtime subtype (AngleGeom_c,
        /// PerpendicularGeom_c, ParallelGeom_c and so on) selects which case applies.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane;

        public LnPlNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
            this.m_line = this.hasOneLine();
            this.m_plane = this.hasOnePlane();
        }

        /// <summary>
        /// Once both types pass the base line and plane screens, the rules are tried in order and
        /// the first match wins: a perpendicular line; a coincident or projection line with a
        /// coincident plane; a projection line with a parallel plane; a mid-plane plane; a distance
        /// plane. Example: projection line + mid-plane plane reports OnePlnMidPln, while coincident
        /// line + angle plane matches no rule and returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes()
        {
            Type b;
            Type c = this.getConstraintType(this.m_line);
            b = this.getConstraintType(this.m_plane);
            bool returnVal;
            if (this.isValidConstraintForLine(c) && this.isValidConstraintForPlane(b))
            {
                // A perpendicular line is rejected whatever the plane type, so it reports
                // PerpLineParallelPlane before any plane rule is tried.
                if (c == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c))
                {
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.PerpLineParallelPlane", true);
                    GC.KeepAlive(this);
                    returnVal = false;
                }
                else if (((c == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c)) || (c == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c))) && (b == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c)))
                {
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                    GC.KeepAlive(this);
                    returnVal = false;
                }
                else if ((c == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)) && (b == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c)))
                {
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                    GC.KeepAlive(this);
                    returnVal = false;

                }
                else if (b == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c))
                {
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.OnePlnMidPln", true);
                    GC.KeepAlive(this);
                    returnVal = false;
                }
                else if (b == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c))
                {
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                    GC.KeepAlive(this);
                    returnVal = false;
                }
                else
                {
                    returnVal = true;
                }
            }
            else
            {
                // Either type failed its base screen, so the generic InvalidConstraintSet key is
                // posted.
                base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                returnVal = false;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns true only when both fields and both of their GeomWrapper objects are non-null.
        /// The methods that pass native references rely on this check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isInputGeomAvailable()
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line = this.m_line;
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane = this.m_plane;
            bool returnVal;
            if (m_line != null && m_plane != null)
            {
                if ((m_line.GeomWrapper != null) && (m_plane.GeomWrapper != null))
                {
                    returnVal = true;
                }
                else
                {
                    GC.KeepAlive(this);
                    returnVal = false;
                }
            }
            else
            {
                returnVal = false;
            }
            return returnVal;
        }

        /// <summary>
        /// Starts from the base class result. Only for an index that IsSoft reports does it
        /// override DefaultType: a line defaults to coincident and a plane to perpendicular.
        /// Non-soft indices, and soft ones that are neither line nor plane, keep the base result as
        /// it is.
        /// </summary>
        public override ValidTypesData_c getConstrintTypes(int index)
        {
            ValidTypesData_c returnVal = base.getConstrintTypes(index);
            if (this.IsSoft(index))
            {
                if (this.IsLine(index))
                {
                    returnVal.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                }
                else if (this.IsPlane(index))
                {
                    returnVal.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                }
            }
            GC.KeepAlive(this);
            return returnVal;
        }

        /// <summary>
        /// Returns true without reading request or index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            return true;
        }

        /// <summary>
        /// Hands the native line and plane references to Module1.bqtk and returns its answer, which
        /// the callers treat as the parallel test. There are no null checks, so the wrappers must
        /// come from a pair that passed isInputGeomAvailable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLineAndPlaneParallel(GeometryWrapper_w line, GeometryWrapper_w plane)
        {
            moPlaneRef_w* ptr;

            ptr = plane.Plane.Ref;
            bool isLineAndPlaneParallel = Module1.bqtk(line.Line.Ref, ptr);
            GC.KeepAlive(this);
            return isLineAndPlaneParallel;
        }

        /// <summary>
        /// Has the same shape as isLineAndPlaneParallel but calls Module1.bqtl, and callers treat
        /// the answer as the perpendicular test.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isLineAndPlanePerpendicular(GeometryWrapper_w line, GeometryWrapper_w plane)
        {
            moPlaneRef_w* ptr;
            ptr = plane.Plane.Ref;
            bool isLinePerp = Module1.bqtl(line.Line.Ref, ptr);
            GC.KeepAlive(this);
            return isLinePerp;
        }

        /// <summary>
        /// Overload that works on the stored fields. It dereferences both GeomWrapper objects
        /// directly, so it must follow a successful isInputGeomAvailable, as it does in
        /// isProjLinePerpPlane and isCoincLinePerpPlane.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isLineAndPlanePerpendicular()
        {
            GeometryWrapper_w line;
            GeometryWrapper_w plane = this.m_plane.GeomWrapper;
            line = this.m_line.GeomWrapper;
            bool coPlanarity = this.isLineAndPlanePerpendicular(line, plane);
            GC.KeepAlive(this);
            return coPlanarity;
        }

        /// <summary>
        /// True only for a projection line with an angle plane whose geometry
        /// isLineAndPlaneParallel reports as parallel. Outside that case it stays false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isProjLineAtAnglePlane_ParallelCase()
        {
            bool returnVal = false;
            if (this.isProjLineAtAnglePlane() && this.isInputGeomAvailable())
            {
                GeometryWrapper_w line;
                GeometryWrapper_w plane = this.m_plane.GeomWrapper;
                line = this.m_line.GeomWrapper;
                returnVal = this.isLineAndPlaneParallel(line, plane);
            }
            GC.KeepAlive(this);
            return returnVal;
        }

        /// <summary>
        /// Starts from true and negates at the end. Outside the projection/angle case it therefore
        /// returns false, and inside it returns true exactly when the line is not parallel. Inside
        /// the case exactly one of this and isProjLineAtAnglePlane_ParallelCase is true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isProjLineAtAnglePlane_AngledCase()
        {
            GeometryWrapper_w line;
            GeometryWrapper_w plane;
            bool returnVal = true;
            if (this.isProjLineAtAnglePlane() && this.isInputGeomAvailable())
            {
                plane = this.m_plane.GeomWrapper;
                line = this.m_line.GeomWrapper;
                returnVal = this.isLineAndPlaneParallel(line, plane);
            }
            GC.KeepAlive(this);
            return !returnVal;
        }

        /// <summary>
        /// Tests types only: a ProjectionGeom_c line with an AngleGeom_c plane, given available
        /// geometry, with no geometric test.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isProjLineAtAnglePlane()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else if (!(this.m_line is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c))
            {
                returnVal = false;
            }
            else
            {
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c anglePlane = this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
                if (anglePlane != null)
                {
                    returnVal = true;
                }
                else
                {
                    returnVal = false;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Tests types only: a ProjectionGeom_c line with a PerpendicularGeom_c plane, given
        /// available geometry.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isProjLinePerpPlaneCase()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else if (!(this.m_line is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c))
            {
                returnVal = false;
            }
            else
            {
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c perpPlane = this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c;
                if (perpPlane != null)
                {
                    returnVal = true;
                }
                else
                {
                    returnVal = false;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Returns true only when the projection/perpendicular case holds, geometry is available
        /// and isLineAndPlanePerpendicular() answers false. Every other path falls through to 0,
        /// which the comparison with zero turns into false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isProjLinePerpPlane()
        {
            int returnValue;

            bool isProjLinePerpPlnCase = this.isProjLinePerpPlaneCase();
            if (isProjLinePerpPlnCase)
            {
                // Repeats the availability check made inside isProjLinePerpPlaneCase, and it
                // guards the direct GeomWrapper reads below.
                bool isInputAvail = this.isInputGeomAvailable();
                if (isInputAvail)
                {
                    bool isLinePerp = this.isLineAndPlanePerpendicular();
                    if (!isLinePerp)
                    {
                        returnValue = 1;
                        return returnValue != 0;
                    }
                }

            }

            returnValue = 0;

            return returnValue != 0;
        }

        /// <summary>
        /// Tests types only: a CoincidentGeom_c line with a ParallelGeom_c plane, given available
        /// geometry.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLineParallelPlaneCase()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else if (this.m_line is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c == false)
            {
                returnVal = false;
            }
            else if (this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c == null)
            {
                returnVal = false;
            }
            else
            {
                returnVal = true;
            }
            return returnVal;
        }

        /// <summary>
        /// True for the coincident/parallel case when isLineAndPlaneParallel confirms that the line
        /// and plane are parallel.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLineParallelPlane()
        {

            bool returnVal = false;
            if (this.isCoincLineParallelPlaneCase() && this.isInputGeomAvailable())
            {
                GeometryWrapper_w line;
                GeometryWrapper_w plane = this.m_plane.GeomWrapper;
                line = this.m_line.GeomWrapper;
                returnVal = this.isLineAndPlaneParallel(line, plane);
            }
            GC.KeepAlive(this);
            return returnVal;
        }

        /// <summary>
        /// Within the coincident/parallel case this is the opposite of isCoincLineParallelPlane.
        /// Because the default true is negated, it returns false outside the case. Example: a
        /// coincident line with a parallel plane where the native test answers false returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLineParallelPlaneErr()
        {

            bool returnVal = true;
            if (this.isCoincLineParallelPlaneCase() && this.isInputGeomAvailable())
            {
                GeometryWrapper_w line;
                GeometryWrapper_w plane = this.m_plane.GeomWrapper;
                line = this.m_line.GeomWrapper;
                returnVal = this.isLineAndPlaneParallel(line, plane);
            }
            GC.KeepAlive(this);
            return !returnVal;
        }

        /// <summary>
        /// Tests types only: a CoincidentGeom_c line with a PerpendicularGeom_c plane, given
        /// available geometry.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLinePerpPlaneCase()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else if (this.m_line is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c == false)
            {
                returnVal = false;
            }
            else if (this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c == null)
            {
                returnVal = false;
            }
            else
            {
                returnVal = true;
            }
            return returnVal;

        }

        /// <summary>
        /// Follows the same flow as isProjLinePerpPlane, for a coincident line. It returns true
        /// only when the case holds, geometry is available and isLineAndPlanePerpendicular()
        /// answers false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLinePerpPlane()
        {

            bool returnVal;
            int returnFalse;

            bool isCoincLinePerpPlnCase = this.isCoincLinePerpPlaneCase();
            if (isCoincLinePerpPlnCase)
            {
                bool isInputAvail = this.isInputGeomAvailable();
                if (isInputAvail)
                {
                    bool isLinePerp = this.isLineAndPlanePerpendicular();
                    if (isLinePerp == false)
                    {
                        returnFalse = 1;
                        returnVal = returnFalse != 0;
                        return returnVal;
                    }
                }
            }

            returnFalse = 0;
            returnVal = returnFalse != 0;
            return returnVal;

        }

        /// <summary>
        /// True only for a coincident line with an angle plane whose geometry
        /// isLineAndPlaneParallel reports as parallel.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLineAtAnglePlane_ParallelCase()
        {
            bool returnVal = false;
            if (this.isCoincLineAtAnglePlane() && this.isInputGeomAvailable())
            {
                GeometryWrapper_w line;
                GeometryWrapper_w plane = this.m_plane.GeomWrapper;
                line = this.m_line.GeomWrapper;
                returnVal = this.isLineAndPlaneParallel(line, plane);
            }
            GC.KeepAlive(this);
            return returnVal;
        }

        /// <summary>
        /// Mirrors isProjLineAtAnglePlane_AngledCase for a coincident line. It null-checks the
        /// fields instead of calling isInputGeomAvailable. isCoincLineAtAnglePlane has already
        /// required both fields and wrappers, so that guard passes whenever the case holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLineAtAnglePlane_AngledCase()
        {
            bool returnVal = true;
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_plane;
            if (this.isCoincLineAtAnglePlane() && this.m_line != null)
            {
                m_plane = this.m_plane;
                if (m_plane != null)
                {
                    GeometryWrapper_w line;
                    GeometryWrapper_w plane = m_plane.GeomWrapper;
                    line = this.m_line.GeomWrapper;
                    returnVal = this.isLineAndPlaneParallel(line, plane);
                }
            }
            GC.KeepAlive(this);
            return !returnVal;
        }

        /// <summary>
        /// Tests types only: a CoincidentGeom_c line with an AngleGeom_c plane, given available
        /// geometry.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLineAtAnglePlane()
        {

            bool returnVal;

            if (!(this.isInputGeomAvailable()))
            {
                returnVal = false;
            }
            else if (!(this.m_line is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
            {
                returnVal = false;
            }
            else if (this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c == null)
            {
                returnVal = false;
            }
            else
            {
                returnVal = true;
            }
            return returnVal;
        }

        /// <summary>
        /// Precondition: m_plane must be an AngleGeom_c, as it is after isCoincLineAtAnglePlane.
        /// Otherwise the as-cast yields null and reading Angle throws NullReferenceException. The
        /// packet takes the Triplet's three geometries in order plus the plane's angle.
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincLineAtAnglePlnRefPlane()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = null;
            }
            else
            {
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c anglePlane = this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
                ConstrRefPlaneRequest_c.ConstraintCoincLineAtAnglePlaneRefPlane_c coincLineAtAnglePlane = new ConstrRefPlaneRequest_c.ConstraintCoincLineAtAnglePlaneRefPlane_c(base.Triplet.Geometry0, base.Triplet.Geometry1, base.Triplet.Geometry2, anglePlane.Angle);
                GC.KeepAlive(this);
                returnVal = coincLineAtAnglePlane;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns null when the geometry is not usable. Otherwise it builds the packet from the
        /// Triplet's Geometry0, Geometry1 and Geometry2 in order.
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincLinePerpPlane()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = null;
            }
            else
            {
                ConstrRefPlaneRequest_c.ConstraintCoincLinePerpPlaneRefplane_c coincLinePerpPlane = new ConstrRefPlaneRequest_c.ConstraintCoincLinePerpPlaneRefplane_c(base.Triplet.Geometry0, base.Triplet.Geometry1, base.Triplet.Geometry2);
                GC.KeepAlive(this);
                returnVal = coincLinePerpPlane;
            }
            return returnVal;
        }

        /// <summary>
        /// Same pattern: null without usable geometry, otherwise a packet built from the Triplet's
        /// three geometries.
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToProjLinePerpPlane()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = null;
            }
            else
            {
                ConstrRefPlaneRequest_c.ConstraintProjLinePerpPlaneRefPlane_c projLinePerpPlane = new ConstrRefPlaneRequest_c.ConstraintProjLinePerpPlaneRefPlane_c(base.Triplet.Geometry0, base.Triplet.Geometry1, base.Triplet.Geometry2);
                GC.KeepAlive(this);
                returnVal = projLinePerpPlane;
            }
            return returnVal;
        }

        /// <summary>
        /// Same pattern: null without usable geometry, otherwise a packet built from the Triplet's
        /// three geometries.
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincLineParallelPlane()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = null;
            }
            else
            {
                ConstrRefPlaneRequest_c.ConstraintCoincLineParallelPlaneRefPlane_c projLineParallelPlane = new ConstrRefPlaneRequest_c.ConstraintCoincLineParallelPlaneRefPlane_c(base.Triplet.Geometry0, base.Triplet.Geometry1, base.Triplet.Geometry2);
                GC.KeepAlive(this);
                returnVal = projLineParallelPlane;
            }
            return returnVal;
        }

        /// <summary>
        /// Builds an Angle_c from the angle plane's Plane, the line's Line, and the Angle and
        /// Reverse values on the AngleGeom_c, with the final flag false. The plane must be an
        /// AngleGeom_c, or the as-cast leaves null and the first member access throws.
        /// PlaneRefIndex and LineRefIndex record the Index of each constrained geometry.
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToAngle()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = null;
            }
            else
            {
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c anglePlane = this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
                ConstrRefPlaneRequest_c.Angle_c angle = new ConstrRefPlaneRequest_c.Angle_c(anglePlane.GeomWrapper.Plane, this.m_line.GeomWrapper.Line, anglePlane.Angle, anglePlane.Reverse, false);
                angle.PlaneRefIndex = this.m_plane.Index;
                angle.LineRefIndex = this.m_line.Index;
                GC.KeepAlive(this);
                returnVal = angle;
            }
            return returnVal;
        }

        /// <summary>
        /// Identical to convertToAngle except that the final constructor flag is true.
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToProjLineAnglePlane()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = null;
            }
            else
            {
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c anglePlane = this.m_plane as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
                ConstrRefPlaneRequest_c.Angle_c projLineAnglePlaneRefPlane = new ConstrRefPlaneRequest_c.Angle_c(anglePlane.GeomWrapper.Plane, this.m_line.GeomWrapper.Line, anglePlane.Angle, anglePlane.Reverse, true);
                projLineAnglePlaneRefPlane.PlaneRefIndex = this.m_plane.Index;
                projLineAnglePlaneRefPlane.LineRefIndex = this.m_line.Index;
                GC.KeepAlive(this);
                returnVal = projLineAnglePlaneRefPlane;
            }
            return returnVal;
        }
    }
}
