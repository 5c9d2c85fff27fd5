/*
 * Answers questions about the three constraint slots of a reference plane: which slot holds a
 * point, line, curve, plane or surface, what kind of surface it is, and how two geometries lie to
 * each other. The index-free hasOne lookups delegate to overloads that also report the slot. The
 * compound tests build on those lookups. isLineCoincAxisConeCyl, for example, first finds the
 * single line and the single cone or cylinder, and only then asks the kernel through CInterface.
 * The compound tests return false when a lookup finds nothing.
 */
using System;

namespace IxreLor
{
    using ConstrainedGeom_c = ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c;

    public abstract partial class RefPlaneEvaluator_c
    {
        // The evaluators ask for "the one point" (etc.) without caring where it sits.
        public unsafe ConstrainedGeom_c hasOnePoint() { int index; return hasOnePoint(&index); }
        /// <summary>
        /// The slot index the overload writes into the local is dropped after the call.
        /// </summary>
        public unsafe ConstrainedGeom_c hasOneLine() { int index; return hasOneLine(&index); }
        public unsafe ConstrainedGeom_c hasOneCurve() { int index; return hasOneCurve(&index); }
        public unsafe ConstrainedGeom_c hasOnePlane() { int index; return hasOnePlane(&index); }
        public unsafe ConstrainedGeom_c hasOneSurface() { int index; return hasOneSurface(&index); }

        /// <summary>The n-th slot (0-based, in slot order) whose geometry passes the test, or null.</summary>
        protected ConstrainedGeom_c nthGeom(Func<int, bool> isKind, int n)
        {
            // Slots are scanned in the order 0, 1, 2.
            for (int i = 0; i < 3; i++)
            {
                // Because && stops early, n is decremented only for a slot that has geometry and
                // passes the test. n-- == 0 compares the old value, so with lines in slots 0 and
                // 2, n = 0 gives slot 0 and n = 1 gives slot 2.
                if (GeomWrapper(i) != null && isKind(i) && n-- == 0)
                    return Triplet.GetConstrainedGeom(i);
            }
            // Fewer than n + 1 matching slots give null, and so does a negative n, since it only
            // moves further from zero.
            return null;
        }

        public unsafe bool isSurfAConeSurface(GeometryWrapper_w surf)
        {
            // Each link is checked before the kernel query, so a missing wrapper, surface or
            // reference gives false.
            return surf != null && surf.Surface != null && surf.Surface.Ref != null && CInterface.moIsConeSurface(surf.Surface.Ref);
        }

        public unsafe bool isSurfACylinderSurface(GeometryWrapper_w surf)
        {
            return surf != null && surf.Surface != null && surf.Surface.Ref != null && CInterface.moIsCylinderSurface(surf.Surface.Ref);
        }

        public bool isSurfANonCylOrConeSurface(GeometryWrapper_w surf)
        {
            // A missing wrapper or surface gives false, so false alone does not mean the surface
            // is a cone or cylinder.
            return surf != null && surf.Surface != null && !isSurfAConeOrCylinderSurface(surf);
        }

        /// <summary>The single surface when it is a sphere, else null.</summary>
        public ConstrainedGeom_c hasOneSphereSurface()
        {
            ConstrainedGeom_c surf = hasOneSurface();
            // A null from hasOneSurface gives null here; otherwise its result is only filtered.
            return surf != null && isSurfASphereSurface(surf.GeomWrapper) ? surf : null;
        }

        /// <summary>The single surface when it is a cone or a cylinder, else null.</summary>
        public ConstrainedGeom_c hasOneConeOrCylSurface()
        {
            ConstrainedGeom_c surf = hasOneSurface();
            return surf != null && isSurfAConeOrCylinderSurface(surf.GeomWrapper) ? surf : null;
        }

        public unsafe bool isLineCoincAxisConeCyl()
        {
            // Both lookups must succeed before the kernel is asked about the axis.
            ConstrainedGeom_c line = hasOneLine(), surf = hasOneConeOrCylSurface();
            return line != null && surf != null && CInterface.moIsLineOnAxis(line.GeomWrapper.Line.Ref, surf.GeomWrapper.Surface.Ref);
        }

        public unsafe bool isLineInsideCylinder()
        {
            // The lookup accepts a cone as well as a cylinder, so a cone's surface is also tested.
            ConstrainedGeom_c line = hasOneLine(), surf = hasOneConeOrCylSurface();
            return line != null && surf != null && CInterface.moIsLineInsideSurface(line.GeomWrapper.Line.Ref, surf.GeomWrapper.Surface.Ref);
        }

        public unsafe bool isPointOnAxisConeCyl()
        {
            // The point must lie on the axis of the single cone or cylinder.
            ConstrainedGeom_c point = hasOnePoint(), surf = hasOneConeOrCylSurface();
            return point != null && surf != null && CInterface.moIsPointOnAxis(point.GeomWrapper.Point.Ref, surf.GeomWrapper.Surface.Ref);
        }

        public unsafe bool isPointInsideConeCyl()
        {
            // Both lookups must succeed before the kernel query runs.
            ConstrainedGeom_c point = hasOnePoint(), surf = hasOneConeOrCylSurface();
            return point != null && surf != null && CInterface.moIsPointInsideSurface(point.GeomWrapper.Point.Ref, surf.GeomWrapper.Surface.Ref);
        }

        /// <summary>A point on the axis of a circle gives a plane for every rotation about it.</summary>
        public unsafe bool isCirleHasInfiniteSoutions()
        {
            // The curve slot may hold a wrapper with no curve, so Curve is checked before its Ref
            // is read.
            ConstrainedGeom_c point = hasOnePoint(), curve = hasOneCurve();
            return point != null && curve != null && curve.GeomWrapper.Curve != null && CInterface.moIsPointOnCurveAxis(point.GeomWrapper.Point.Ref, curve.GeomWrapper.Curve.Ref);
        }

        public unsafe bool isTwoLinesCoplanar(GeometryWrapper_w line0, GeometryWrapper_w line1)
        {
            // The lines come from the caller, not from the slots, so any two wrappers can be
            // compared.
            return line0 != null && line1 != null && line0.Line != null && line1.Line != null && CInterface.moAreLinesCoplanar(line0.Line.Ref, line1.Line.Ref);
        }

        public unsafe bool isTwoLinesCollinear()
        {
            // The first and second line slots in slot order: with lines in slots 1 and 2, line0 is
            // slot 1 and line1 is slot 2.
            ConstrainedGeom_c line0 = nthGeom(IsLine, 0), line1 = nthGeom(IsLine, 1);
            return line0 != null && line1 != null && CInterface.moAreLinesCollinear(line0.GeomWrapper.Line.Ref, line1.GeomWrapper.Line.Ref);
        }
    }
}
