/*
 * Evaluates a triplet holding a single point constraint: the constructor caches that geometry, and
 * isValid first checks its constraint type, then accepts it as a projection (with a warning),
 * coincident, or parallel-to-screen point, in that order. Every type test goes through
 * isInputGeomAvailable, so a missing point or geometry wrapper makes all of them false. Only the
 * parallel-to-screen case yields a data packet, built by convertToParallelToScreen from the cached
 * geometry.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public class PtNullNullPlaneEvaluator_c: RefPlaneEvaluator_c
    {
        /// <summary>
        /// Set once from hasOnePoint at construction and may be null; every check below tolerates
        /// that through isInputGeomAvailable.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_point;
        public PtNullNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c point = default(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c);
            point = hasOnePoint();
            m_point = point;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes() 
        {
            // An unacceptable constraint type sets InvalidConstraintSet before returning false, so
            // isValid can return without a message of its own.
            System.Type b = getConstraintType(m_point);
            if (isValidConstraintForPoint(b) == false)
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid() 
        {
            // First match wins: type check, then projection (valid but warned with the flag
            // false), then coincident, then parallel-to-screen; anything else, including a missing
            // point, is invalid.
            if (hasValidConstraintTypes() == false)
            {
                return false;
            }
            else if (isProjPointNoSurfPlaneIncomp())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnWarnMsg.ProjPointNoSurf", false);
                GC.KeepAlive(this);
                return true;
            }
            else if (isCoincSinglePoint())
            {
                return true;
            }
            else if (isPTSSinglePoint())
            {
                return true;
            }
            return false;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool isInputGeomAvailable() 
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c point = m_point;
            // A null point or a null wrapper means there is no usable input; the is-helpers and
            // convertToParallelToScreen rely on this guard before touching GeomWrapper.
            if (point == null)
            {
                return false;
            }
            if (m_point.GeomWrapper == null)
            {
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        public override ValidTypesData_c getConstrintTypes(int index) 
        {
            ValidTypesData_c validTypesData = base.getConstrintTypes(index);
            bool isSoft;
            isSoft = IsSoft(index);
            bool isSoftPoint = false;
            // Only a soft index that IsPoint accepts gets CoincidentGeom_c as its default type;
            // for a hard index IsPoint is not consulted and the base data is returned unchanged.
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
        public bool isCoincSinglePoint() 
        {
            if (isInputGeomAvailable() == false)
            {
                return false;
            }
            return m_point is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public bool isProjPointNoSurfPlaneIncomp() 
        {
            if (isInputGeomAvailable() == false)
            {
                return false;
            }
            return m_point is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public bool isPTSSinglePoint() 
        {
            if (isInputGeomAvailable() == false)
            {
                return false;
            }
            return m_point is ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c;
        }

        public override ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket() 
        {
            // Coincident and projection points yield null, so only a parallel-to-screen point
            // produces a packet.
            if (isPTSSinglePoint())
            {
                return convertToParallelToScreen();
            }
            return null;
        }

        public ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c convertToParallelToScreen() 
        {
            if (isInputGeomAvailable() == false)
            {
                return null;
            }
            // The as-cast is non-null only when m_point is ParallelToScreenGeom_c;
            // createRefPlaneDataPacket ensures this through isPTSSinglePoint before calling.
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c screenGeom = m_point as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c;
            // Distance, point location and reverse flag go to the constructor; normal, X axis and
            // the geometry's Index as PlaneRefIndex are copied afterwards.
            ConstrRefPlaneRequest_c.ParallelToScreen_c parallelToScreen = new ConstrRefPlaneRequest_c.ParallelToScreen_c(screenGeom.PTSDistance, screenGeom.GeomWrapper.Point, screenGeom.PTSReverse);
            parallelToScreen.Normal = screenGeom.Normal;
            parallelToScreen.XAxis = screenGeom.XAxis;
            parallelToScreen.PlaneRefIndex = screenGeom.Index;
            GC.KeepAlive(this);
            return parallelToScreen;
        }
    }
}
