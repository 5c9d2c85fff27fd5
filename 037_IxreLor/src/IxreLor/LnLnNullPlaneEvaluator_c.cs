/*
 * Decides whether a constraint triplet built on two lines can define a reference plane, and builds
 * the matching data packet. The constructor picks the two line geometries with nthGeom and stores
 * them in m_line0 and m_line1, which the checks then read. hasValidConstraintTypes screens the
 * pair of constraint types, isValid runs geometric error tests before the success tests, and
 * createRefPlaneDataPacket turns an accepted pair into a packet. Geometric tests work on the
 * native line references inside GeomWrapper, and the predicates here call them only after
 * isInputGeomAvailable confirms both wrappers exist. Each rejection posts a status message key on
 * the shared Triplet.
 */
namespace IxreLor
{
    using System;
    using System.Runtime.InteropServices;

    public partial class LnLnNullPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// First line geometry; isInputGeomAvailable checks it and its GeomWrapper for null before
        /// any native access.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line0;

        /// <summary>
        /// Second line geometry, guarded by the same null checks as m_line0.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line1;

        public LnLnNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
            // The 0 and 1 arguments ask nthGeom for the first and second geometry matching IsLine.
            m_line0 = nthGeom(IsLine, 0);
            m_line1 = nthGeom(IsLine, 1);
        }

        /// <summary>
        /// Both types must first pass isValidConstraintForLine. A projection on either line is then
        /// rejected, and so is a perpendicular on both lines. Example: coincident + projection
        /// gives ProjLineNoPlane, perpendicular + perpendicular gives TwoLinesPerp, and coincident
        /// + perpendicular returns true. Each false result writes a message key to the Triplet with
        /// the flag true first. The U1 attribute marshals the bool as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes()
        {
            Type b;
            Type c = this.getConstraintType(this.m_line0);
            b = this.getConstraintType(this.m_line1);
            bool returnVal;
            if (this.isValidConstraintForLine(c) && this.isValidConstraintForLine(b))
            {
                // Projection is tested before the both-perpendicular rule, so projection +
                // perpendicular reports ProjLineNoPlane rather than TwoLinesPerp.
                if (!((c == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c)) || (b == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c))))
                {
                    if ((c == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c)) && (b == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c)))
                    {
                        base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoLinesPerp", true);
                        // GC.KeepAlive(this) keeps the evaluator reachable up to this point.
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
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ProjLineNoPlane", true);
                    GC.KeepAlive(this);
                    returnVal = false;
                }
            }
            else
            {
                base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                returnVal = false;
            }
            return returnVal;

        }

        /// <summary>
        /// Runs the type screen first and keeps its message when it fails. It then runs three error
        /// tests, each posting its own key, and finally two success tests. Example: two coincident
        /// lines that are not coplanar stop at isCoincTwoSkewLinesErr with CoincSkewLines. A pair
        /// that passes every error test and matches neither success test returns false without
        /// posting a new message.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid()
        {
            bool returnVal;
            if (this.hasValidConstraintTypes() == false)
            {
                returnVal = false;
            }
            else
            {
                // Collinearity is tested first, so collinear lines report TwoLinesCollinear even
                // when a later test would also fail.
                if (this.isTwoLinesCollinear())
                {
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoLinesCollinear", true);
                    GC.KeepAlive(this);
                    returnVal = false;
                }
                else if (this.isCoincTwoSkewLinesErr())
                {
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.CoincSkewLines", true);
                    GC.KeepAlive(this);
                    returnVal = false;
                }
                else if (this.isCoincLinePerpLineErr())
                {
                    base.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.SkewLinesNotPerp", true);
                    GC.KeepAlive(this);
                    returnVal = false;
                }
                else if (this.isCoincTwoLines())
                {
                    returnVal = true;
                }
                else if (this.isCoincLinePerpLine())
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
        /// Returns true only when both fields and both of their GeomWrapper objects are non-null.
        /// The predicates below gate every GeomWrapper dereference on this result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isInputGeomAvailable()
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line = this.m_line0;
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line2 = this.m_line1;
            bool returnVal;
            if (m_line != null && m_line2 != null)
            {
                if ((m_line.GeomWrapper != null) && (m_line2.GeomWrapper != null))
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
        /// Returns true without using request or index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            return true;
        }

        /// <summary>
        /// Passes the native line reference of each wrapper to Module1.bqtb and returns its result
        /// unchanged, and callers treat that result as the perpendicularity test. Neither wrapper
        /// is null-checked here, so the callers in this class pass only wrappers vetted by
        /// isInputGeomAvailable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isTwoLinesPerpendicular(GeometryWrapper_w line0, GeometryWrapper_w line1)
        {
            moLineRef_w* ptr;
            ptr = line1.Line.Ref;
            bool isTwoLinesPerp = Module1.bqtb(line0.Line.Ref, ptr);
            GC.KeepAlive(this);
            return isTwoLinesPerp;
        }

        /// <summary>
        /// Reads both GeomWrapper objects without a null check and hands them to the two-argument
        /// isTwoLinesCoplanar overload. The callers here reach it only after isInputGeomAvailable
        /// has passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isTwoLinesCoplanar()
        {
            GeometryWrapper_w line0;
            GeometryWrapper_w line1 = this.m_line1.GeomWrapper;
            line0 = this.m_line0.GeomWrapper;
            bool coPlanarity = this.isTwoLinesCoplanar(line0, line1);
            GC.KeepAlive(this);
            return coPlanarity;
        }

        /// <summary>
        /// True when geometry is available and both constrained geometries are CoincidentGeom_c or
        /// a subclass of it. The is test and the as-null test perform the same type check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincTwoLinesCase()
        {
            bool returnVal;
            if (!(this.isInputGeomAvailable()))
            {
                returnVal = false;
            }
            else if (!(this.m_line0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))
            {
                returnVal = false;
            }
            else if (this.m_line1 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c == null)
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
        /// True for two coincident lines that also pass isTwoLinesCoplanar. A coincident pair that
        /// fails coplanarity is picked up by isCoincTwoSkewLinesErr instead, so the two results
        /// never hold together.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincTwoLines()
        {
            bool coincLines;
            if (this.isInputGeomAvailable() == false)
            {
                coincLines = false;
            }
            else
            {
                bool b = false;
                if (this.isCoincTwoLinesCase())
                {
                    b = this.isTwoLinesCoplanar();
                }
                coincLines = b;
            }
            return coincLines;
        }

        /// <summary>
        /// The test is order-insensitive: it accepts a perpendicular line0 with a coincident line1,
        /// or the reverse.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLinePerpLineCase()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else
            {
                bool b = false;
                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line0 = this.m_line0;
                if ((((m_line0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c) && (this.m_line1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c)) || ((this.m_line1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c) && (m_line0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c))))
                {
                    b = true;
                }
                returnVal = b;
            }
            return returnVal;
        }

        /// <summary>
        /// Starts from true. Only a perpendicular/coincident pair whose lines fail
        /// isTwoLinesPerpendicular turns the result false, and missing geometry also gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLinePerpLine()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else
            {
                bool b = true;
                if (this.isCoincLinePerpLineCase())
                {
                    GeometryWrapper_w line0;
                    GeometryWrapper_w line1 = this.m_line1.GeomWrapper;
                    line0 = this.m_line0.GeomWrapper;
                    if (this.isTwoLinesPerpendicular(line0, line1) == false)
                    {
                        b = false;
                    }
                }
                GC.KeepAlive(this);
                returnVal = b;
            }
            return returnVal;
        }

        /// <summary>
        /// True for a coincident pair that fails isTwoLinesCoplanar, which isValid maps to
        /// CoincSkewLines.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincTwoSkewLinesErr()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else
            {
                bool b = false;
                if (this.isCoincTwoLinesCase())
                {
                    b = this.isTwoLinesCoplanar() == false;
                }
                returnVal = b;
            }
            return returnVal;
        }

        /// <summary>
        /// True for a perpendicular/coincident pair whose lines pass isTwoLinesCoplanar, and false
        /// for missing geometry or any other pairing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLinePerpLineCoplanarErr()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else
            {
                bool b = false;
                if (this.isCoincLinePerpLineCase())
                {
                    b = this.isTwoLinesCoplanar();
                }
                returnVal = b;
            }
            return returnVal;
        }

        /// <summary>
        /// True only for a perpendicular/coincident pair that isTwoLinesPerpendicular rejects. When
        /// geometry is available it returns the exact opposite of isCoincLinePerpLine.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isCoincLinePerpLineErr()
        {
            bool returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = false;
            }
            else
            {
                bool b = false;
                if (this.isCoincLinePerpLineCase())
                {
                    GeometryWrapper_w line0;
                    GeometryWrapper_w line1 = this.m_line1.GeomWrapper;
                    line0 = this.m_line0.GeomWrapper;
                    if (this.isTwoLinesPerpendicular(line0, line1))
                    {
                        b = false;
                    }
                    else
                    {
                        b = true;
                    }
                }
                GC.KeepAlive(this);
                returnVal = b;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns null when the geometry is not usable. Otherwise it builds the packet from the
        /// Triplet's Geometry0, Geometry1 and Geometry2 in that order, not from m_line0 and
        /// m_line1.
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincTwoLinesRefPlane()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = null;
            }
            else
            {
                ConstrRefPlaneRequest_c.ConstraintCoincTwoLinesRefPlane_c coincTwoLinesPlnRef = new ConstrRefPlaneRequest_c.ConstraintCoincTwoLinesRefPlane_c(base.Triplet.Geometry0, base.Triplet.Geometry1, base.Triplet.Geometry2);
                GC.KeepAlive(this);
                returnVal = coincTwoLinesPlnRef;
            }
            return returnVal;
        }

        /// <summary>
        /// Follows the same pattern as convertToCoincTwoLinesRefPlane but produces the
        /// coincident-line/perpendicular-line packet from the Triplet's three geometries.
        /// </summary>
        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToCoincLinePerpLineRefPlane()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isInputGeomAvailable() == false)
            {
                returnVal = null;
            }
            else
            {
                ConstrRefPlaneRequest_c.ConstraintCoincLinePerpLineRefPlane_c coincLinePerpLinePlnRef = new ConstrRefPlaneRequest_c.ConstraintCoincLinePerpLineRefPlane_c(base.Triplet.Geometry0, base.Triplet.Geometry1, base.Triplet.Geometry2);
                GC.KeepAlive(this);
                returnVal = coincLinePerpLinePlnRef;
            }
            return returnVal;
        }

        /// <summary>
        /// The two-coincident test runs first, so a pair that satisfies it never reaches the second
        /// branch. Null is returned when neither predicate holds.
        /// </summary>
        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c returnVal;
            if (this.isCoincTwoLines())
            {
                returnVal = this.convertToCoincTwoLinesRefPlane();
            }
            else if (this.isCoincLinePerpLine())
            {
                returnVal = this.convertToCoincLinePerpLineRefPlane();
            }
            else
            {
                returnVal = null;
            }
            return returnVal;
        }
    }
}
