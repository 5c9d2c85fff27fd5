/*
 * Evaluates a reference plane constrained by two surfaces, taken at construction from the
 * triplet's geometries. isValid runs a fixed sequence of checks: allowed constraint types, then
 * rejection of surfaces flagged by isSurfANonCylOrConeSurface, then the results of
 * isTangentTwoConesOrCylsErr, the cone-cylinder mix test, isTwoConeCylAxesCoinc and
 * isTwoCylsContainment. Each failure posts a status message to the triplet. Validation succeeds
 * only when isTangentTwoConesOrCyls holds, and that same condition makes createRefPlaneDataPacket
 * return a ConstraintTanTwoCylindersRefPlane_c packet; otherwise that method yields null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public class SfSfNullPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        // Private Fields
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_surf0;
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_surf1;

        public SfSfNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
            // IsSurface is passed as a predicate, so indexes 0 and 1 count only geometries it
            // accepts. Both fields are fixed for the evaluator's lifetime, and the checks below
            // allow for either one being null.
            m_surf0 = nthGeom(IsSurface, 0);
            m_surf1 = nthGeom(IsSurface, 1);
        }

        // Methods
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes()
        {
            // Each surface's constraint type must pass isValidConstraintForSurf. If either fails,
            // the triplet receives the InvalidConstraintSet message.
            Type t_surf0 = this.getConstraintType(this.m_surf0);
            Type t_surf1 = this.getConstraintType(this.m_surf1);

            if (this.isValidConstraintForSurf(t_surf0) && this.isValidConstraintForSurf(t_surf1))
            {
                return true;
            }

            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);

            GC.KeepAlive(this);

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid()
        {
            // Order matters here: the first failing check sets its status message and returns. A
            // set with several problems therefore reports only the earliest one.
            bool valid = this.hasValidConstraintTypes();

            if (valid == false)
            {
                return false;
            }

            // Each side is tested only when it is present, so a null surface does not trigger this
            // message.
            if ((this.m_surf0 != null && this.isSurfANonCylOrConeSurface(this.m_surf0.GeomWrapper)) ||
                (this.m_surf1 != null && this.isSurfANonCylOrConeSurface(this.m_surf1.GeomWrapper)))
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TangentTwoSurfs", true);

                GC.KeepAlive(this);

                return false;
            }

            if (this.isTangentTwoConesOrCylsErr())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.AxisOfConesNonParallel", true);

                GC.KeepAlive(this);

                return false;
            }

            if (this.isTangentConeCylinderMixErr())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ConeCylinderMix", true);

                GC.KeepAlive(this);

                return false;
            }

            if (this.isTwoConeCylAxesCoinc())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.AxesOfTwoConesCoinc", true);

                GC.KeepAlive(this);

                return false;
            }

            if (this.isTwoCylsContainment())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoConesContainment", true);

                GC.KeepAlive(this);

                return false;
            }

            // At this point every error check has passed. The result is true only for the tangent
            // case accepted by isTangentTwoConesOrCyls, and any other case returns false without
            // setting a message.
            if (this.isTangentTwoConesOrCyls())
            {
                // Only TangentGeom_c entries carry the flip-display flag, so other constraint
                // kinds are left unchanged.
                if (this.m_surf0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c)
                {
                    (this.m_surf0 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = false;
                }

                if (this.m_surf1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c)
                {
                    (this.m_surf1 as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = false;
                }

                GC.KeepAlive(this);

                return true;
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool isInputGeomAvailable()
        {
            // Both constrained geometries and both of their GeomWrapper values must be non-null.
            // Any missing piece gives false.
            if (this.m_surf0 != null && this.m_surf1 != null)
            {
                if (this.m_surf0.GeomWrapper != null && this.m_surf1.GeomWrapper != null)
                {
                    return true;
                }

                GC.KeepAlive(this);

                return false;
            }

            return false;
        }

        /// <summary>
        /// Starts from the base class's type data for the index. For a slot that is both soft and a
        /// surface, it makes TangentGeom_c the default constraint type.
        /// </summary>
        public override ValidTypesData_c getConstrintTypes(int index)
        {
            ValidTypesData_c ctd = base.getConstrintTypes(index);

            if (this.IsSoft(index) && this.IsSurface(index))
            {
                ctd.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c);
            }

            GC.KeepAlive(this);

            return ctd;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            // Accepts every index and request without changing anything.
            return true;
        }

        /// <summary>
        /// Reads both native surface references and reports whether Module1.bquu returns a nonzero
        /// value. It has no null checks of its own, so callers first confirm the geometry through
        /// isTangentTwoConesOrCylsCase.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isAxisOfTwoConesParallel(GeometryWrapper_w surf0, GeometryWrapper_w surf1)
        {
            bool parallel = false;

            moSurfaceRef_w* sr0 = surf0.Surface.Ref;
            moSurfaceRef_w* sr1 = surf1.Surface.Ref;

            if (Module1.bquu(sr0, sr1) != 0)
            {
                parallel = true;
            }

            GC.KeepAlive(this);

            return parallel;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isTwoCylinders()
        {
            if (this.isInputGeomAvailable() == false)
            {
                return false;
            }

            if (this.isSurfACylinderSurface(this.m_surf0.GeomWrapper) && this.isSurfACylinderSurface(this.m_surf1.GeomWrapper))
            {
                GC.KeepAlive(this);

                return true;
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isTwoCones()
        {
            if (this.isInputGeomAvailable() == false)
            {
                return false;
            }

            if (this.isSurfAConeSurface(this.m_surf0.GeomWrapper) && this.isSurfAConeSurface(this.m_surf1.GeomWrapper))
            {
                GC.KeepAlive(this);

                return true;
            }

            return false;
        }

        /// <summary>
        /// This is true only when both geometries are present, both constraints are TangentGeom_c,
        /// and both surfaces pass isSurfAConeOrCylinderSurface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isTangentTwoConesOrCylsCase()
        {
            bool valid = this.isInputGeomAvailable();

            if (valid == false)
            {
                return false;
            }

            if (!(this.m_surf0 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c))
            {
                return false;
            }

            if (!(this.m_surf1 is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c))
            {
                return false;
            }

            if (this.isSurfAConeOrCylinderSurface(this.m_surf0.GeomWrapper) && this.isSurfAConeOrCylinderSurface(this.m_surf1.GeomWrapper))
            {
                GC.KeepAlive(this);

                return true;
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isTangentTwoConesOrCyls()
        {
            // This starts false, so any pair outside the tangent case returns false.
            bool axisOfTwoConesParallel = false;

            if (this.isTangentTwoConesOrCylsCase())
            {
                GeometryWrapper_w geomWrapper = this.m_surf1.GeomWrapper;
                GeometryWrapper_w sw0 = this.m_surf0.GeomWrapper;

                axisOfTwoConesParallel = this.isAxisOfTwoConesParallel(sw0, geomWrapper);
            }

            GC.KeepAlive(this);

            return axisOfTwoConesParallel;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isTangentTwoConesOrCylsErr()
        {
            // This starts true, so outside the tangent case the method returns !true, which is
            // false. For example, a tangent pair for which bquu returns 0 makes
            // isTangentTwoConesOrCyls false and this method true.
            bool axisOfTwoConesParallel = true;

            if (this.isTangentTwoConesOrCylsCase())
            {
                GeometryWrapper_w geomWrapper = this.m_surf1.GeomWrapper;
                GeometryWrapper_w sw0 = this.m_surf0.GeomWrapper;

                axisOfTwoConesParallel = this.isAxisOfTwoConesParallel(sw0, geomWrapper);
            }

            GC.KeepAlive(this);

            return axisOfTwoConesParallel == false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isTwoConeCylAxesCoinc()
        {
            if (this.isInputGeomAvailable() == false)
            {
                return false;
            }

            // Unlike the containment check, this one runs for any two available surfaces, not only
            // cylinders, and simply passes their references to Module1.bquv.
            bool coinc = false;

            moSurfaceRef_w* sr0 = this.m_surf0.GeomWrapper.Surface.Ref;
            moSurfaceRef_w* sr1 = this.m_surf1.GeomWrapper.Surface.Ref;

            if (Module1.bquv(sr0, sr1) != 0)
            {
                coinc = true;
            }

            GC.KeepAlive(this);
            return coinc;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isTwoCylsContainment()
        {
            if (this.isInputGeomAvailable() == false)
            {
                return false;
            }

            // Only a pair of cylinders reaches bquw. Any other pair returns false.
            if (this.isTwoCylinders() == false)
            {
                return false;
            }

            bool result = false;

            moSurfaceRef_w* sr0 = this.m_surf0.GeomWrapper.Surface.Ref;
            moSurfaceRef_w* sr1 = this.m_surf1.GeomWrapper.Surface.Ref;

            if (Module1.bquw(sr0, sr1) != 0)
            {
                result = true;
            }

            GC.KeepAlive(this);
            
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool isTangentConeCylinderMixErr()
        {
            if (this.isInputGeomAvailable() == false)
            {
                return false;
            }

            GeometryWrapper_w surf0 = this.m_surf0.GeomWrapper;
            GeometryWrapper_w surf = this.m_surf1.GeomWrapper;

            // Either order counts here: cylinder then cone, or cone then cylinder.
            if ((this.isSurfACylinderSurface(surf0) && this.isSurfAConeSurface(surf)) ||
                (this.isSurfAConeSurface(surf0) && this.isSurfACylinderSurface(surf)))
            {
                return true;
            }

            return false;
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToTangentTwoConesRefPlane()
        {
            if (this.isInputGeomAvailable() == false)
            {
                return null;
            }

            // The packet is built from all three triplet geometries, not just the two surfaces
            // held by this evaluator.
            ConstrRefPlaneRequest_c.ConstraintTanTwoCylindersRefPlane_c packet = new ConstrRefPlaneRequest_c.ConstraintTanTwoCylindersRefPlane_c(Triplet.Geometry0, Triplet.Geometry1, Triplet.Geometry2);

            GC.KeepAlive(this);

            return packet;
        }

        /// <summary>
        /// Any case other than the one isTangentTwoConesOrCyls accepts returns null, so callers
        /// must handle a null packet.
        /// </summary>
        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            if (this.isTangentTwoConesOrCyls())
            {
                return this.convertToTangentTwoConesRefPlane();
            }

            return null;
        }
    }
}
