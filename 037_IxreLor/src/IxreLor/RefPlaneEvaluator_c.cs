/*
 * Base for evaluators that judge a triplet of up to three constrained geometries for a constructed
 * reference plane. The request and triplet given at construction are the shared state. Every
 * classification helper (IsPoint, IsLine, hasOnePoint and so on) goes through GeomWrapper(index),
 * so an empty slot simply counts as no geometry. getConstrintTypes turns one slot into the list of
 * allowed constraint kinds plus a default. The convertTo methods allocate native plane data and
 * pass it to native initializers. Virtual hooks such as isValid, Apply and the create methods have
 * permissive or null defaults for subclasses to override.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public abstract partial class RefPlaneEvaluator_c
    {

        /// <summary>
        /// Request this evaluator works on; it supplies the feature, the model feature and the
        /// per-index hard/soft flags.
        /// </summary>
        private ConstrRefPlaneRequest_c m_request;
        /// <summary>
        /// Holds the constrained geometries, addressed here by index 0 to 2.
        /// </summary>
        private ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c m_triplet;

        /// <summary>
        /// Stored without null checks; GeomWrapper and IsSoft tolerate null, but getConstrintTypes
        /// and the two old-feature checks dereference these fields directly.
        /// </summary>
        public RefPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
        {
            m_request = request;
            m_triplet = triplet;
        }

        public ConstrRefPlaneRequest_c Request { get { return m_request; } }
        public ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c Triplet { get { return m_triplet; } }

        /// <summary>
        /// Returns false when the request has no feature; otherwise it compares the value
        /// Module1.bqcp returns (called with zero arguments) against the fixed threshold 4150.
        /// Below the threshold gives true.
        /// </summary>
        public unsafe bool isOldRefPlaneFeature()
        {
            bool result = false;

            if (m_request.Feature.Feature != null)
            {
                result = (Module1.bqcp(m_request.Feature.Feature, 0L, 0L, 0L, 0L) < 4150U) ? true : false;
            }
			// Keeps this evaluator reachable until after the native call has returned; the same
			// reason applies to each GC.KeepAlive below.
			GC.KeepAlive(this);
			
			return result;
        }

        /// <summary>
        /// Reads the native plane data from the model feature. It is true only when both the model
        /// feature and that data exist and Module1.bqss returns nonzero; otherwise false.
        /// </summary>
        public unsafe bool isCreatedByOldApi()
        {
            bool result = false;            
            if (m_request.ModelFeature != null)
            {
                moRefPlnData_c* data = Module1.bqne(m_request.ModelFeature);
                if (data != null)
                {
                    bool is3D = (Module1.bqss(data) == 0) ? false : true;
                    result = is3D;
                }
            }

			GC.KeepAlive(this);
			return result;
        }

        public bool isOldRefPlaneOrCreatedByApi()
        {
            // Short-circuits, so isCreatedByOldApi runs only when isOldRefPlaneFeature is false.
            return (isOldRefPlaneFeature() || isCreatedByOldApi()) ? true : false;
        }

        /// <summary>
        /// Returns null when the triplet is null or the slot holds no constrained geometry, so
        /// callers need no separate emptiness check.
        /// </summary>
        public GeometryWrapper_w GeomWrapper(int index)
        {
            if (m_triplet != null)
            {

                ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c constrainedGeom = m_triplet.GetConstrainedGeom(index);
                if (constrainedGeom != null)
                {
					GeometryWrapper_w result = constrainedGeom.GeomWrapper;
					GC.KeepAlive(this);
					return result;
                }
            }
			GC.KeepAlive(this);

			return null;
        }

        /// <summary>
        /// Soft means not hard for that index; with no request it reports false, not soft.
        /// </summary>
        public bool IsSoft(int index)
        {
            if (m_request != null)
            {
                bool result = !m_request.getHardConstraint(index);
				GC.KeepAlive(this);
				return result;
            }
			GC.KeepAlive(this);
			return false;
        }

        public bool IsPoint(int index)
        {
            GeometryWrapper_w constrainedGeom = GeomWrapper(index);
            bool result = (constrainedGeom != null) ? (constrainedGeom.Point != null) : false;
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// A Line wrapper counts as a line only when isLinear confirms it. A nonlinear Line wrapper
        /// is treated as a curve by IsCurve and hasOneCurve.
        /// </summary>
        public bool IsLine(int index)
        {
            GeometryWrapper_w constrainedGeom = GeomWrapper(index);
            if (constrainedGeom != null)
            {
                if (constrainedGeom.Line == null)
                {
					GC.KeepAlive(this);
					return false;
                }

                return this.isLinear(constrainedGeom);
            }
            return false;
        }

        /// <summary>
        /// True for a Curve wrapper, or for a Line wrapper that isLinear rejects. So for a wrapper
        /// that holds only a Line, IsLine and IsCurve never agree.
        /// </summary>
        public bool IsCurve(int index)
        {
            GeometryWrapper_w constrainedGeom = GeomWrapper(index);
            if (constrainedGeom != null)
            {
                bool result;
                result = true;

                // Linear lines are excluded
                if (constrainedGeom.Curve != null || (constrainedGeom.Line != null && !isLinear(constrainedGeom)))
                {
					
                    return result;
                }
            }
            return false;
        }

        public bool IsPlane(int index)
        {
            GeometryWrapper_w constrainedGeom = GeomWrapper(index);
            bool result = (constrainedGeom != null) ? (constrainedGeom.Plane != null) : false;
			GC.KeepAlive(this);
			return result;
        }

        public bool IsSurface(int index)
        {
            GeometryWrapper_w constrainedGeom = GeomWrapper(index);
            bool result = (constrainedGeom != null) ? (constrainedGeom.Surface != null) : false;
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// A null geom yields null instead of throwing; otherwise it delegates to the geom's own
        /// answer.
        /// </summary>
        public Type getConstraintType(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c geom)
        {
            if (geom == null)
            {
                return null;
            }

			var result = geom.getConstraintType();
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// Accepted kinds for a point match the list the point branch of getConstrintTypes offers:
        /// coincident, projection and parallel-to-screen.
        /// </summary>
        public bool isValidConstraintForPoint(Type constrType)
        {
            bool result = false;
            if (constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c))
            {
                result = true;
            }
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// Matches the linear-line branch of getConstrintTypes: coincident, projection and
        /// perpendicular.
        /// </summary>
        public bool isValidConstraintForLine(Type constrType)
        {
            bool result = false;
            if (constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c))
            {
                result = true;
            }
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// Coincident or perpendicular; getConstrintTypes may narrow a curve further to
        /// perpendicular only.
        /// </summary>
        public bool isValidConstraintForCurve(Type constrType)
        {
            bool result = false;
            if (constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c))
            {
                result = true;
            }
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// The same six kinds that the plane branch of getConstrintTypes lists.
        /// </summary>
        public bool isValidConstraintForPlane(Type constrType)
        {
            bool result = false;
            if (constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c) || constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c))
            {
                result = true;
            }
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// A surface accepts only tangent.
        /// </summary>
        public bool isValidConstraintForSurf(Type constrType)
        {
            bool result = false;
            result = constrType == typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c);
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// Scans slots 0, 1 and 2 and counts point wrappers. The geom and its index come back only
        /// when exactly one is found. Example: point, plane, point gives a count of 2, so it
        /// returns null and leaves *pntIndex unwritten. The pointer must be writable whenever a
        /// single point exists.
        /// </summary>
        public unsafe ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c hasOnePoint(int* pntIndex)
        {
            int count = 0;

            GeometryWrapper_w constrainedGeom;

            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c pointGeom = null;
            int foundIndex = -1;

            for (int i = 0; i < 3; i++)
            {
                constrainedGeom = GeomWrapper(i);
                if (constrainedGeom != null && constrainedGeom.Point != null)
                {
                    count++;
                    // The geom is re-read from the triplet because the caller needs the
                    // constrained geom, not just its wrapper.
                    pointGeom = m_triplet.GetConstrainedGeom(i);
                    foundIndex = i;
                }
            }

            if (count != 1)
            {
                GC.KeepAlive(this);
                return null;
            }

            *pntIndex = foundIndex;
			return pointGeom;
        }

        /// <summary>
        /// Counts only linear Line wrappers, so a nonlinear line does not stop a single straight
        /// line from being found here.
        /// </summary>
        public unsafe ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c hasOneLine(int* lineIndex)
        {
            int count = 0;

            GeometryWrapper_w constrainedGeom;

            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c lineGeom = null;
            int foundIndex = -1;

            for (int i = 0; i < 3; i++)
            {
                constrainedGeom = GeomWrapper(i);
                if (constrainedGeom != null && constrainedGeom.Line != null && isLinear(constrainedGeom))
                {
                    count++;
                    lineGeom = m_triplet.GetConstrainedGeom(i);
                    foundIndex = i;
                }
            }

            if (count != 1)
            {
                GC.KeepAlive(this);
                return null;
            }

            *lineIndex = foundIndex;
			return lineGeom;
        }

        /// <summary>
        /// Uses the same classification as IsCurve: Curve wrappers plus nonlinear Line wrappers.
        /// </summary>
        public unsafe ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c hasOneCurve(int* curveIndex)
        {
            int count = 0;

            GeometryWrapper_w constrainedGeom;

            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c curveGeom = null;
            int foundIndex = -1;

            for (int i = 0; i < 3; i++)
            {
                constrainedGeom = GeomWrapper(i);
                if (constrainedGeom != null && (constrainedGeom.Curve != null || (constrainedGeom.Line != null && !isLinear(constrainedGeom))))
                {
                    count++;
                    curveGeom = m_triplet.GetConstrainedGeom(i);
                    foundIndex = i;
                }
            }

            if (count != 1)
            {
                GC.KeepAlive(this);
                return null;
            }

            *curveIndex = foundIndex;
			return curveGeom;
        }

        /// <summary>
        /// Same counting pattern for plane wrappers; zero or two or more planes give null.
        /// </summary>
        public unsafe ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c hasOnePlane(int* planeIndex)
        {
            int count = 0;

            GeometryWrapper_w constrainedGeom;

            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c pointGeom = null;
            int foundIndex = -1;

            for (int i = 0; i < 3; i++)
            {
                constrainedGeom = GeomWrapper(i);
                if (constrainedGeom != null && constrainedGeom.Plane != null)
                {
                    count++;
                    pointGeom = m_triplet.GetConstrainedGeom(i);
                    foundIndex = i;
                }
            }

            if (count != 1)
            {
                GC.KeepAlive(this);
                return null;
            }

            *planeIndex = foundIndex;
			return pointGeom;
        }

        /// <summary>
        /// Same counting pattern for surface wrappers.
        /// </summary>
        public unsafe ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c hasOneSurface(int* surfIndex)
        {
            int count = 0;

            GeometryWrapper_w constrainedGeom;

            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c pointGeom = null;
            int foundIndex = -1;

            for (int i = 0; i < 3; i++)
            {
                constrainedGeom = GeomWrapper(i);
                if (constrainedGeom != null && constrainedGeom.Surface != null)
                {
                    count++;
                    pointGeom = m_triplet.GetConstrainedGeom(i);
                    foundIndex = i;
                }
            }

            if (count != 1)
            {
                GC.KeepAlive(this);
                return null;
            }

            *surfIndex = foundIndex;
			return pointGeom;
        }

        /// <summary>
        /// False for a null wrapper, a missing Surface or a missing Ref; otherwise a nonzero result
        /// from Module1.bqry gives true.
        /// </summary>
        public unsafe bool isSurfASphereSurface(GeometryWrapper_w surf)
        {
            bool result = false;
            if (surf == null)
            {
                return false;
            }

            if (surf.Surface != null && surf.Surface.Ref != null)
            {
                result = Module1.bqry(surf.Surface.Ref) != 0;
            }

            GC.KeepAlive(this);
            return result;
        }

        public bool isSurfAConeOrCylinderSurface(GeometryWrapper_w surf)
        {
            // The cylinder check runs first; the cone check runs only if it fails.
            return (isSurfACylinderSurface(surf) || isSurfAConeSurface(surf)) ? true : false;
        }

        /// <summary>
        /// The wrapper itself must not be null because it is dereferenced unchecked. A wrapper
        /// without a Line gives false.
        /// </summary>
        public unsafe bool isLinear(GeometryWrapper_w line)
        {
            bool result = false;
            if (line.Line != null)
            {
                result = Module1.bqsp(line.Line.Ref) ? true : false;
            }

			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// A Curve takes precedence and is judged by Module1.bqsq. A Line counts when it is not
        /// linear. A wrapper with neither gives false.
        /// </summary>
        public unsafe bool isCurveNonlinearPlanar(GeometryWrapper_w curve)
        {
            bool result = false;
            if (curve.Curve != null)
            {
                result = (Module1.bqsq(curve.Curve.Ref));
            }
            else if (curve.Line != null)
            {
                result = isLinear(curve) ? false : true;
            }

            return result;
        }

        /// <summary>
        /// False if either wrapper is null or either one lacks a Point; only two points reach the
        /// native comparison.
        /// </summary>
        public unsafe bool isTwoPointsCoincident(GeometryWrapper_w point0, GeometryWrapper_w point1)
        {
            bool result = false;
            if (point0 != null && point1 != null)
            {
                if (point0.Point != null && point1.Point != null)
                {
                    result = Module1.bqsy(point0.Point.Ref, point1.Point.Ref) != 0;
					GC.KeepAlive(this);
					return result;
                }

                return result;
            }

			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// No null checks here; both wrappers must hold planes with references.
        /// </summary>
        public unsafe bool isTwoPlanesParallel(GeometryWrapper_w plane0, GeometryWrapper_w plane1)
        {
            bool result = Module1.bqpm(plane0.Plane.Ref, plane1.Plane.Ref);
			GC.KeepAlive(this);
			return result;
        }

        public unsafe bool isTwoPlanesCoincident(GeometryWrapper_w plane0, GeometryWrapper_w plane1)
        {
            bool result = Module1.bqsr(plane0.Plane.Ref, plane1.Plane.Ref);
			GC.KeepAlive(this);
			return result;
        }

        /// <summary>
        /// Permissive default; InvalidPlane_c overrides it to false.
        /// </summary>
        public virtual bool hasValidConstraintTypes()
        {
            return true;
        }

        /// <summary>
        /// Validity defaults to hasValidConstraintTypes, so a subclass that overrides only that
        /// method also changes isValid.
        /// </summary>
        public virtual bool isValid()
        {
            return (hasValidConstraintTypes()) ? true : false;
        }

        public virtual bool isInputGeomAvailable()
        {
            return true;
        }

        /// <summary>
        /// Returns null for an empty slot. Otherwise it takes the first branch that matches the
        /// wrapper, in the order Point, Line, Curve, Plane, Surface. Each branch fills the allowed
        /// kinds and a default. The default is usually the slot's current constraint class when
        /// that class is allowed, and a branch-specific fallback otherwise. A wrapper matching none
        /// of the kinds gives an empty list and a null default.
        /// </summary>
        public virtual ValidTypesData_c getConstrintTypes(int index)
        {
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c constrainedGeom = m_triplet.GetConstrainedGeom(index);

            if (constrainedGeom == null)
            {
				GC.KeepAlive(this);
				return null;
            }
			
			GeometryWrapper_w constrainedGeomWrapper;

            // The hard flag is read once here and drives the plane branch below.
            bool isHardConstraint = m_request.getHardConstraint(index);

            constrainedGeomWrapper = constrainedGeom.GeomWrapper;

            Type defaultConstrintType = null;
            // 9 is only an initial capacity; at most six kinds are added.
            List<Type> validConstraintTypes = new List<Type>(9);

            // A slot with a geom but no wrapper still gets a single coincident option.
            if (constrainedGeomWrapper == null)
            {
                defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c));
            }
            else if (constrainedGeomWrapper.Point != null)
            {
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c));
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c));
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c));

                // Exactly one of these casts can succeed, and it decides the default; any other
                // current class falls back to coincident.
                var projectionGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c;
                var parallelToScreeGeo = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c;

                if (projectionGeom != null)
                {
                    defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c);
                }
                else if (parallelToScreeGeo != null)
                {
                    defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c);
                }
                else
                {
                    defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                }

            }
            else if (constrainedGeomWrapper.Line != null)
            {
                // A straight line also allows projection; a nonlinear Line wrapper gets only
                // coincident and perpendicular, like a planar curve.
                if (isLinear(constrainedGeomWrapper))
                {
                    validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c));
                    validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c));
                    validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c));

                    var projectionGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c;
                    var perpendicularGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c;

                    if (projectionGeom != null)
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c);
                    }
					else if (perpendicularGeom != null )
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                    }
                    else
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                    }
                }
                else
                {
                    validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c));
                    validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c));

                    var perpendicularGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c;
                    if (perpendicularGeom != null)
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                    }
                    else
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                    }
                }
            }
            else if (constrainedGeomWrapper.Curve != null)
            {
                var coincidentConstrainedGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c;

                // && binds tighter than ||, so this reads (coincident and hard) or nonlinear
                // planar. Example: a soft coincident on a curve that isCurveNonlinearPlanar
                // rejects takes the else branch, which offers perpendicular only.
                if (coincidentConstrainedGeom != null && m_request.getHardConstraint(index) || isCurveNonlinearPlanar(constrainedGeomWrapper))
                {
                    validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c));
                    validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c));
                    var perpendicularGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c;

                    if (perpendicularGeom != null)
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                    }
                    else
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                    }
                }
                else
                {
                    validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c));
                    defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                }
            }
            else if (constrainedGeomWrapper.Plane != null)
            {
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c));
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c));
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c));
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c));
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c));
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c));

                // A hard plane constraint keeps its current class as the default, falling back to
                // distance. A soft one always defaults to distance.
                if (isHardConstraint)
                {
                    var coincidentConstrainedGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c;
                    var angleConstrainedGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c;
                    var parallelConstrainedGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c;
                    var perpendicularConstrainedGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c;
                    var midPlaneConstrainedGeom = constrainedGeom as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c;

                    if (coincidentConstrainedGeom != null)
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c);
                    }
                    else if (angleConstrainedGeom != null)
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c);
                    }
                    else if (parallelConstrainedGeom != null)
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c);
                    }
					else if (perpendicularConstrainedGeom != null)
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c);
                    }
                    else if (midPlaneConstrainedGeom != null)
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c);
                    }
                    else
                    {
                        defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c);
                    }
                }
                else
                {
                    defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c);
                }
            }
            else if (constrainedGeomWrapper.Surface != null)
            {
                validConstraintTypes.Add(typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c));
                defaultConstrintType = typeof(ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c);
            }


            // Packs the chosen default together with the allowed list for the caller.
            ValidTypesData_c validTypesData = new ValidTypesData_c(defaultConstrintType, validConstraintTypes);

            GC.KeepAlive(this);
            return validTypesData;
        }

        /// <summary>
        /// Default builds nothing and returns null; subclasses that create new-type data override
        /// it.
        /// </summary>
        public virtual unsafe moRefPlnData_c* createRefPlaneDataNewType(moRefPlane_c* dataOwner)
        {
            return null;
        }

        /// <summary>
        /// Allocates a 232-byte block with Module1.bqaw. If the allocation is non-null,
        /// Module1.bqst initializes it from geoms and dataOwner, and the result is returned as base
        /// plane data. A null allocation returns null.
        /// </summary>
        public unsafe moRefPlnData_c* convertToConstraintGenRefPlane(moRefPlaneGeometry_c** geoms, moRefPlane_c* dataOwner)
        {
            moConstraintGenRefplaneData_c* refPlaneData = (moConstraintGenRefplaneData_c*)Module1.bqaw((ulong)232);

            bool exceptionOccurred = false;
            try
            {
                if (refPlaneData != null)
                {
					var result = Module1.bqst(refPlaneData, geoms, dataOwner);
					GC.KeepAlive(this);
					return (moRefPlnData_c*)result;
                }

				GC.KeepAlive(this);
				return null;
            }
            catch
            {
                // On an exception the block is passed to PInvoke.commonCallUnwindDelDtor with
                // Module1.bqck, and the exception is rethrown to the caller.
                if (!exceptionOccurred)
                {
                    PInvoke.commonCallUnwindDelDtor(Module1.bqck, refPlaneData);
                }
                throw;
            }
        }

        /// <summary>
        /// Same allocate, initialize and unwind pattern as convertToConstraintGenRefPlane, but
        /// initialized by Module1.bqsu into default-plane data.
        /// </summary>
        public unsafe moRefPlnData_c* convertToADefaultPlane(moRefPlaneGeometry_c** geoms, moRefPlane_c* dataOwner)
        {
            moConstraintDefaultPlaneRefplaneData_c* refPlaneData = (moConstraintDefaultPlaneRefplaneData_c*)Module1.bqaw((ulong)232);

            bool exceptionOccurred = false;
            try
            {
                if (refPlaneData != null)
                {
					var result = Module1.bqsu(refPlaneData, geoms, dataOwner);
					GC.KeepAlive(this);
					return (moRefPlnData_c*)result;
                }

				GC.KeepAlive(this);
				return null;
            }
            catch
            {
                if (!exceptionOccurred)
                {
                    PInvoke.commonCallUnwindDelDtor(Module1.bqck, refPlaneData);
                }
                throw;
            }
        }

        /// <summary>
        /// Same pattern with a 288-byte block initialized by Module1.bqsv.
        /// </summary>
        public unsafe moRefPlnData_c* convertToPTSRefPlane(moRefPlaneGeometry_c** geoms, moRefPlane_c* dataOwner)
        {
            moConstraintPTSPlaneRefPlnData_c* refPlaneData = (moConstraintPTSPlaneRefPlnData_c*)Module1.bqaw((ulong)288);

            bool exceptionOccurred = false;
            try
            {
                if (refPlaneData != null)
                {
					var result = Module1.bqsv(refPlaneData, geoms, dataOwner);
					GC.KeepAlive(this);
					return (moRefPlnData_c*)result;
                }

				GC.KeepAlive(this);
				return null;
            }
            catch
            {
                if (!exceptionOccurred)
                {
                    PInvoke.commonCallUnwindDelDtor(Module1.bqck, refPlaneData);
                }
                throw;
            }
        }

        /// <summary>
        /// Default provides no packet; subclasses that produce one override this.
        /// </summary>
        public virtual ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c createRefPlaneDataPacket()
        {
            return null;
        }

        /// <summary>
        /// The result is marshalled as a one-byte boolean. The base accepts any request and index
        /// without doing anything, while InvalidPlane_c refuses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            return true;
        }
    }
}
