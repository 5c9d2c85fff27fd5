/*
 * Wraps native faces, edges and bodies for managed callers and reports their geometry as text
 * labels and mass values. CoreFace_c and CoreEdge_c keep the native geometry pointer they receive
 * and build a native component face or edge that ties it to a component. GeometryType asks the
 * native surface or curve for its type id and compares it, in turn, with the static type id of
 * each known class. CoreBody_c maps the body subtype to a label and reads area, volume and
 * centroid from a mass-property object that it creates on first use and then keeps.
 * FaceCollection_c and EdgeCollection_c are string-keyed dictionaries of these wrappers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CoreInterface;

namespace IxreLor
{
    public partial class CoreFace_c : IDisposable
    {
        /// <summary>
        /// Native face that GeometryType reads. The pointer is stored as given.
        /// </summary>
        private unsafe gcFace_w* m_gcFace;
        /// <summary>
        /// Native component face built in the constructor around m_gcFace and the component. It is
        /// null if the allocation returned null.
        /// </summary>
        private unsafe moCompFace_c* m_compFace;

        public unsafe CoreFace_c(gcFace_w* gcFace, moComponent_c* component)
        {
            m_gcFace = gcFace;
            // Raw native memory is allocated first, and the component-face constructor then runs
            // on it in place.
            moCompFace_c* cf = (moCompFace_c*)NativeMethods.GlobalNew(320UL);
            {
                try
                {
                    m_compFace = (cf != null) ? NativeMethods.moCompFace_c__ctor_gcFace_moComponent(cf, gcFace, component, 1) : null;
                }
                catch
                {
                    // A throwing constructor frees the raw block before the exception propagates.
                    NativeMethods.GlobalDeleteArray(cf); throw;
                }
            }
        }

        ~CoreFace_c()
        {
            Dispose(false);
        }

        /// <summary>
        /// Exposes the component face built by the constructor for use in other native calls.
        /// </summary>
        public unsafe moCompFace_c* CompFace
        {
            get
            {
                return m_compFace;
            }
        }

        public unsafe string GeometryType
        {
            get
            {
                gcSurface_w* surface;
                // A face without a surface reports "none" before any type comparison is made.
                surface = NativeMethods.gcFace_w_getSurface(m_gcFace);
                if (surface == null)
                {
                    GC.KeepAlive(this);
                    return "none";
                }
                
                // The surface id is tested against each class's static id in the order written,
                // and the first match picks the label. For example, an id equal to the cylinder
                // class id fails the plane test and then returns "cylinder".
                int type = NativeMethods.gcSurface_w_getType(surface);
                if (type == NativeMethods.gcPlane_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "plane";
                }
                else if (type == NativeMethods.gcCylinder_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "cylinder";
                }
                else if (type == NativeMethods.gcCone_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "cone";
                }
                else if (type == NativeMethods.gcSphere_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "sphere";
                }
                else if (type == NativeMethods.gcTorus_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "torus";
                }
                else if (type == NativeMethods.gcSplineSurface_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "splineSurf";
                }
                else if (type == NativeMethods.gcBlendSurface_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "blending";
                }
                else if (type == NativeMethods.gcOffsetSurface_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "offset";
                }
                else if (type == NativeMethods.gcExtruSurface_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "extru";
                }
                else if (type == NativeMethods.gcRevolvedSurface_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "revolved";
                }
                else if (type == NativeMethods.gcForeignSurface_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "foreign";
                }
                else if (type == NativeMethods.gcUnknownSurface_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "unknown";
                }

                // An id that matches none of the listed classes falls through to "unrecognised".
                return "unrecognised";
            }
        }

        /// <summary>
        /// Both explicit disposal and the finalizer release native state through ReleaseNative.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit dispose stops the finalizer from
            // releasing a second time.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// DefaultMember marks the Item indexer as the default member for late-bound callers. Keys are
    /// strings mapped to face wrappers.
    /// </summary>
    [DefaultMember("Item")]
    public class FaceCollection_c : Dictionary<string, CoreFace_c>
    {
    }

    public partial class CoreEdge_c : IDisposable
    {
        private unsafe gcEdge_w* m_gcEdge;
        /// <summary>
        /// Native component edge built in the constructor. It stays null if the allocation returned
        /// null.
        /// </summary>
        private unsafe moCompEdge_c* m_compEdge;

        public unsafe CoreEdge_c(gcEdge_w* gcEdge, moComponent_c* component)
        {
            m_gcEdge = gcEdge;
            // Uses the same in-place pattern as the face constructor, with the edge constructor
            // and a final argument of 0.
            moCompEdge_c* ce = (moCompEdge_c*)NativeMethods.GlobalNew(464UL);
            {
                try
                {
                    m_compEdge = (ce != null) ? NativeMethods.moCompEdge_c__ctor_gcEdge_moComponent(ce, gcEdge, component, 0) : null;
                }
                catch
                {
                    // Frees the raw block when the edge constructor throws, then rethrows.
                    NativeMethods.GlobalDeleteArray(ce); throw;
                }
            }
        }

        ~CoreEdge_c()
        {
            Dispose(false);
        }
        /// <summary>
        /// Exposes the component edge made by the constructor for other native calls.
        /// </summary>
        public unsafe moCompEdge_c* CompEdge
        {
            get
            {
                return m_compEdge;
            }
        }

        public unsafe string GeometryType
        {
            get
            {
                gcCurve_w* curve;
                // The curve is fetched with a default second argument, and an edge without a curve
                // reports "none".
                curve = NativeMethods.gcEdge_w_getCurve(m_gcEdge, default);
                if (curve == null)
                {
                    GC.KeepAlive(this);
                    return "none";
                }

                // Compared like the face surface: the first listed class whose static id equals
                // the curve's id names the result. For example, an id equal to the line class id
                // returns "line" without any further tests.
                int type = NativeMethods.gcCurve_w_getType(curve);
                if (type == NativeMethods.gcLine_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "line";
                }
                else if (type == NativeMethods.gcCircle_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "circle";
                }
                else if (type == NativeMethods.gcEllipse_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "ellipse";
                }
                else if (type == NativeMethods.gcParabola_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "parabola";
                }
                else if (type == NativeMethods.gcSplineCurve_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "splineCurve";
                }
                else if (type == NativeMethods.gcAcisProceduralCurve_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "acisProceduralCurve";
                }
                else if (type == NativeMethods.gcIntCurve_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "intersection";
                }
                else if (type == NativeMethods.gcSurfParametricCurve_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "surfaceParametric";
                }
                else if (type == NativeMethods.gcSplineCurve_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "splineCurve";
                }
                else if (type == NativeMethods.gcTrimmedCurve_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "trimmed";
                }
                else if (type == NativeMethods.gcUnknownCurve_c__getTypeStaticAll())
                {
                    GC.KeepAlive(this);
                    return "unknown";
                }

                // Ids outside the listed classes end here with "unrecognised".
                GC.KeepAlive(this);
                return "unrecognised";
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Releases native state on both the explicit and the finalizer paths.
            ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// A string-keyed dictionary of edge wrappers whose indexer is marked as the default member.
    /// </summary>
    [DefaultMember("Item")]
    public class EdgeCollection_c : Dictionary<string, CoreEdge_c>
    {
    }

    public partial class CoreBody_c : IDisposable
    {
        /// <summary>
        /// Native body that BodyType, Area, Volume and MassProps read.
        /// </summary>
        protected unsafe gcBody_w* m_body;
        protected unsafe moComponent_c* m_component;
        /// <summary>
        /// Cached mass properties. It is null until MassProps first fills it and is then reused by
        /// Area, Volume and Centroid.
        /// </summary>
        protected unsafe moMassProp_c* m_massProps;

        ~CoreBody_c()
        {
            Dispose(false);
        }

        public unsafe string BodyType
        {
            get
            {
                // Each named subtype returns its own label, and any other enum value falls through
                // to "unrecognised".
                switch (NativeMethods.gcBody_w_getSubType(m_body))
                {
                    case gcBodyType.gcSolidType:
                        {
                            GC.KeepAlive(this);
                            return "solid";
                        }
                    case gcBodyType.gcSheetType:
                        {
                            GC.KeepAlive(this);
                            return "sheet";
                        }
                    case gcBodyType.gcMinimumType:
                        {
                            GC.KeepAlive(this);
                            return "minimum";
                        }
                    case gcBodyType.gcWireType:
                        {
                            GC.KeepAlive(this);
                            return "wire";
                        }
                    case gcBodyType.gcGeneralType:
                        {
                            GC.KeepAlive(this);
                            return "general";
                        }
                    case gcBodyType.gcInvalidType:
                        {
                            GC.KeepAlive(this);
                            return "invalid";
                        }
                }

                GC.KeepAlive(this);
                return "unrecognised";
            }
        }

        public unsafe double Area
        {
            get
            {
                double dAreaOut;
                // Solids report area through getArea and sheets through getContourArea. Every
                // other subtype yields 0.0 without touching MassProps, so no mass properties are
                // computed for them.
                switch (NativeMethods.gcBody_w_getSubType(m_body))
                {
                    case gcBodyType.gcSolidType:
                        {
                            dAreaOut = NativeMethods.gcMassProp_w_getArea(MassProps);
                            break;
                        }

                    case gcBodyType.gcSheetType:
                        {
                            dAreaOut = NativeMethods.gcMassProp_w_getContourArea(MassProps);
                            break;
                        }

                    default:
                        {
                            dAreaOut = 0.0;
                            break;
                        }
                }

                GC.KeepAlive(this);
                return dAreaOut;
            }
        }

        /// <summary>
        /// Only solid bodies give a non-zero result, and all other subtypes return 0.0. The value
        /// is read through the volume getter.
        /// </summary>
        public unsafe double Volume
        {
            get
            {
                double dVolumeOut;
                // Non-solid bodies skip MassProps entirely, so reading Volume on a sheet triggers
                // no mass-property computation.
                switch (NativeMethods.gcBody_w_getSubType(m_body))
                {
                    case gcBodyType.gcSolidType:
                        {
                            dVolumeOut = NativeMethods.gcMassProp_w_getVolume(MassProps);
                            break;
                        }

                    default:
                        {
                            dVolumeOut = 0.0;
                            break;
                        }
                }

                GC.KeepAlive(this);
                return dVolumeOut;
            }
        }

        public unsafe CorePoint_s Centroid
        {
            get
            {
                // Builds the point from the value getFirstMoments returns for the cached mass
                // properties. The first read may trigger the MassProps computation.
                CorePoint_s result = new CorePoint_s(NativeMethods.gcMassProp_w_getFirstMoments((gcMassProp_c*)MassProps));
                GC.KeepAlive(this);
                return result;

            }
        }

        /// <summary>
        /// Gives other wrappers in this assembly access to the native body pointer.
        /// </summary>
        internal unsafe gcBody_w* GcBody
        {
            get
            {
                return m_body;
            }
        }

        /// <summary>
        /// Creates and fills the native mass-property object on first access. Later reads return
        /// the cached pointer without recomputing.
        /// </summary>
        internal unsafe moMassProp_c* MassProps
        {
            get
            {
                if (m_massProps == null)
                {
                    // Allocated with the plain native new. The failure path frees it with the
                    // matching delete and the same size.
                    moMassProp_c* mp = (moMassProp_c*)NativeMethods.@new(496UL);
                    {
                        try
                        {
                            m_massProps = (mp != null) ? NativeMethods.moMassProp_c__ctor(mp, default) : null;
                        }
                        catch
                        {
                            NativeMethods.delete(mp, 496UL); throw;
                        }
                    }
                    // The body writes its mass properties into the new object, and that object is
                    // then kept for all later reads.
                    NativeMethods.gcBody_w_getMassProp(m_body, (gcMassProp_c*)m_massProps, 1.0, -1.0, default, default);
                }
                GC.KeepAlive(this);
                return m_massProps;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native state is released through ReleaseNative on both disposal paths.
            ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
