/*
 * Checks whether a reference-plane request built from one constrained line can be used, and
 * reports problems as status messages on the triplet. The constructor stores the line slot once.
 * Each query first calls isInputGeomAvailable, so a missing line or a line without a geometry
 * wrapper makes every type predicate report false. isValid first screens the constraint type, then
 * sorts the line constraint into one of three cases: projection (accepted with a warning),
 * coincident or perpendicular (accepted), or anything else (rejected).
 */
using System;
using IxreLor;

namespace IxreLor
{
    public class LnNullNullPlaneEvaluator_c : RefPlaneEvaluator_c
    {
        /// <summary>
        /// Found once by hasOneLine in the constructor and never reassigned; if it is null, every
        /// predicate below returns false.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c m_line;
        
        public LnNullNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
        : base(request, triplet)
        {
            m_line = hasOneLine();
        }

        public override bool hasValidConstraintTypes()
        {
            Type constrTypeForGeom = getConstraintType(m_line);
            if (!isValidConstraintForLine(constrTypeForGeom))
            {
                // The true flag goes with an ErrMsg key here, while the projection case below
                // passes false with a WarnMsg key.
                Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidConstraintSet", true);
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        public override bool isValid()
        {
            if (!hasValidConstraintTypes())
            {
                return false;
            }
            // Projection is tested first, and it returns valid with only a warning, so a projected
            // line never reaches the coincident/perpendicular test.
            if (isProjLineNoPlaneIncomp())
            {
                Triplet.setCoreStatusMessage("ConstrRefPlnWarnMsg.ProjLineNoPlane", false);
                GC.KeepAlive(this);
                return true;
            }
            // Any other line constraint type fails here without setting a status message.
            // Unavailable geometry also ends here, because all three predicates then return false.
            if (!isCoincLineIncomp() && !isPerpLineIncomp())
            {
                return false;
            }
            return true;
        }

        public override bool isInputGeomAvailable()
        {
            if (m_line == null)
            {
                return false;
            }
            if (m_line.GeomWrapper == null)
            {
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        public override ValidTypesData_c getConstrintTypes(int index)
        {
            ValidTypesData_c constrintTypes = base.getConstrintTypes(index);
            if (IsSoft(index) && IsLine(index))
            {
                // A soft line slot defaults to coincident, which is one of the two types isValid
                // accepts without a warning.
                constrintTypes.DefaultType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
            }
            GC.KeepAlive(this);
            return constrintTypes;
        }

        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            // Accepts any request and index and changes nothing.
            return true;
        }

        public bool isProjLineNoPlaneIncomp()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }
            // The as-cast test is also true for any subclass of ProjectionGeom_c, not just the
            // exact type.
            return m_line as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c != null;
        }

        public bool isCoincLineIncomp()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }
            return m_line as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c != null;
        }

        public bool isPerpLineIncomp()
        {
            if (!isInputGeomAvailable())
            {
                return false;
            }
            return m_line as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c != null;
        }
    }
}
