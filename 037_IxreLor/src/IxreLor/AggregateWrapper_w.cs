/*
 * Groups several geometry wrappers into composite selections and resolves each composite to one
 * native moRefWrapper_c pointer. Each composite class here derives from the abstract
 * AggregateWrapper_w, directly or through GeometryWrapper_w, and overrides RefWrapper. That
 * override walks the member wrappers in a fixed order and returns the first usable pointer, or
 * null when there is none. GeometryWrapper_w and FaceSurfaceWrapper_w also offer RefCopy, which
 * follows a similar order but throws when no member is set. MultipleConvertEntityWrapper_w holds a
 * list of ConvertEntitiesLoopWrapper_w items and forwards Loop, DrawingView and RefWrapper to its
 * leading entries.
 */
using System;
using System.Xml.Serialization;

#pragma warning disable 1591
namespace IxreLor{

    /// <remarks/>
    public abstract class AggregateWrapper_w : CoreWrapper_w
    {


        /// <remarks/>
        public AggregateWrapper_w()
        {
        }

    }

    /// <remarks/>
    public partial class CurvePointWrapper_w : AggregateWrapper_w
    {

        /// <summary>
        /// The curve in the pair, and the only member that supplies its native reference.
        /// </summary>
        private CurveWrapper_w m_curve;

        /// <summary>
        /// The point on the curve. It is stored and serialized, but RefWrapper never reads it.
        /// </summary>
        private PointWrapper_w m_point;

        /// <remarks/>
        public CurveWrapper_w Curve
        {
            get
            {
                return this.m_curve;
            }
            set
            {
                this.m_curve = value;
            }
        }
        /// <summary>
        /// Returns the curve's reference, or null when no curve is set. XmlIgnore keeps this
        /// pointer-valued property out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get
            {
                if (m_curve != null)
                    return m_curve.RefWrapper;
                else
                    return null;
            }
        }

        /// <remarks/>
        [InferredGeometryAttr("Curve")]
        public PointWrapper_w Point
        {
            get
            {
                return this.m_point;
            }
            set
            {
                this.m_point = value;
            }
        }
    }

    /// <remarks/>
    public class FaceOrPlaneWrapper_w : AggregateWrapper_w
    {

        private SingleFaceWrapper_w m_face;

        private PlaneWrapper_w m_plane;

        /// <remarks/>
        public SingleFaceWrapper_w Face
        {
            get
            {
                return this.m_face;
            }
            set
            {
                this.m_face = value;
            }
        }

        /// <remarks/>
        public PlaneWrapper_w Plane
        {
            get
            {
                return this.m_plane;
            }
            set
            {
                this.m_plane = value;
            }
        }

        /// <summary>
        /// A face wins only when it is set and its reference is non-null; otherwise a plane with a
        /// non-null reference is used, and failing both the result is null. For example, a face
        /// holding a null reference plus a plane holding one yields the plane's reference.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get
            {
                if ((Face != null) && (Face.RefWrapper != null))
                {
                    return Face.RefWrapper;
                }
                else if ((Plane != null) && (Plane.RefWrapper != null))
                {
                    return Plane.RefWrapper;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// A thin wrapper for a sketch entity. One constructor builds an empty wrapper; the other
    /// forwards an existing native reference to GeometryWrapperBase.
    /// </summary>
    public class SketchEntWrapper_w : GeometryWrapperBase
    {
        public SketchEntWrapper_w()
            : base()
        {
        }

        public unsafe SketchEntWrapper_w(moRefWrapper_c* _ref)
            : base(_ref)
        {
        }
    }

    /// <summary>
    /// Same shape as SketchEntWrapper_w, but a distinct type, so members typed for linear sketch
    /// entities accept only this wrapper.
    /// </summary>
    public class LinearSketchEntWrapper_w : GeometryWrapperBase
    {
        public LinearSketchEntWrapper_w()
            : base()
        {
        }

        public unsafe LinearSketchEntWrapper_w(moRefWrapper_c* _ref)
            : base(_ref)
        {
        }
    }

    public class SketchPointWrapper_w : GeometryWrapperBase
    {

        public SketchPointWrapper_w()
            : base()
        {
        }
        public unsafe SketchPointWrapper_w(moRefWrapper_c* _ref)
            : base(_ref)
        {
        }
    }

    public class SketchIntersectionPointWrapper_w : GeometryWrapperBase
    {

        public SketchIntersectionPointWrapper_w()
            : base()
        {
        }

        public unsafe SketchIntersectionPointWrapper_w(moRefWrapper_c* _ref)
            : base(_ref)
        {
        }
    }

    /// <remarks/>
    public class SingleSketchFilletWrapper_w : AggregateWrapper_w
    {

        /// <summary>
        /// Selection point kept with the fillet choice; neither RefWrapper nor getWrapperType reads
        /// it.
        /// </summary>
        private CorePoint_s m_selPoint;
        private SketchPointWrapper_w m_point;
        private SketchIntersectionPointWrapper_w m_intPoint;
        private SketchEntWrapper_w m_skEnt;

        public CorePoint_s SelPoint
        {
            get
            {
                return this.m_selPoint;
            }
            set
            {
                this.m_selPoint = value;
            }
        }

        /// <remarks/>
        public SketchIntersectionPointWrapper_w IntPoint
        {
            get
            {
                return this.m_intPoint;
            }
            set
            {
                this.m_intPoint = value;
            }
        }

        /// <remarks/>
        public SketchPointWrapper_w Point
        {
            get
            {
                return this.m_point;
            }
            set
            {
                this.m_point = value;
            }
        }

        /// <remarks/>
        public SketchEntWrapper_w SkEnt
        {
            get
            {
                return this.m_skEnt;
            }
            set
            {
                this.m_skEnt = value;
            }
        }

        /// <summary>
        /// Tries the point, then the intersection point, then the sketch entity, and returns the
        /// first reference that is non-null. A member that is set but holds a null reference is
        /// skipped, so later members still get a chance; null results when all three fail.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get
            {
                if ((this.Point != null) && (this.Point.RefWrapper != null))
                {
                    return this.Point.RefWrapper;
                }
                else if ((this.IntPoint != null) && (this.IntPoint.RefWrapper != null))
                {
                    return this.IntPoint.RefWrapper;
                }
                else if ((this.SkEnt != null) && (this.SkEnt.RefWrapper != null))
                {
                    return this.SkEnt.RefWrapper;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Uses the same order and skip rules as RefWrapper but returns the runtime Type of the
        /// chosen member, boxed as object, so a caller can tell which kind of entity supplied the
        /// reference. It returns null exactly when RefWrapper would.
        /// </summary>
        public unsafe object getWrapperType()
        {
            if ((this.Point != null) && (this.Point.RefWrapper != null))
            {
                return this.Point.GetType();
            }
            else if ((this.IntPoint != null) && (this.IntPoint.RefWrapper != null))
            {
                return this.IntPoint.GetType();
            }
            else if ((this.SkEnt != null) && (this.SkEnt.RefWrapper != null))
            {
                return this.SkEnt.GetType();
            }
            else
            {
                return null;
            }
        }
    }

    /// <remarks/>
    public class MultipleSketchFilletWrapper_w : AggregateWrapper_w
    {

        /// <summary>
        /// First fillet selection, and the only one RefWrapper consults.
        /// </summary>
        private SingleSketchFilletWrapper_w m_ent1;

        /// <summary>
        /// Second fillet selection, held for callers and serialization but not used to resolve the
        /// reference.
        /// </summary>
        private SingleSketchFilletWrapper_w m_ent2;

        /// <remarks/>
        public SingleSketchFilletWrapper_w Ent1
        {
            get
            {
                return this.m_ent1;
            }
            set
            {
                this.m_ent1 = value;
            }
        }

        /// <remarks/>
        public SingleSketchFilletWrapper_w Ent2
        {
            get
            {
                return this.m_ent2;
            }
            set
            {
                this.m_ent2 = value;
            }
        }

        /// <summary>
        /// Delegates to Ent1, which applies its own order of point, intersection point and sketch
        /// entity; the result is null when Ent1 is unset.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get
            {
                if (this.Ent1 != null)
                    return Ent1.RefWrapper;
                else
                    return null;
            }
        }
    }

    /// <remarks/>
    public class SketchIntersectionFaceWrapper_w : AggregateWrapper_w
    {

        /// <summary>
        /// Inside this class the name FaceWrapper_w refers to the nested type declared below,
        /// because name lookup finds nested types first.
        /// </summary>
        private FaceWrapper_w m_face;

        private BodyWrapper_w m_body;


        /// <remarks/>
        public FaceWrapper_w Face
        {
            get
            {
                return this.m_face;
            }
            set
            {
                this.m_face = value;
            }
        }

        /// <remarks/>
        [InferredGeometryAttr("Face")]
        public BodyWrapper_w Body
        {
            get
            {
                return this.m_body;
            }
            set
            {
                this.m_body = value;
            }
        }

        /// <summary>
        /// Only the face's reference is used. A selection that sets only the body therefore
        /// resolves to null.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get
            {
                if (Face != null)
                    return Face.RefWrapper;
                else
                    return null;
            }
        }

        /// <remarks/>
        public class FaceWrapper_w : GeometryWrapperBase
        {
            public FaceWrapper_w()
                : base()
            {
            }

            public unsafe FaceWrapper_w(moRefWrapper_c* _ref)
                : base(_ref)
            {
            }
        }
    }

    /// <remarks/>
    public partial class GeometryWrapper_w : AggregateWrapper_w
    {
        /// <summary>
        /// Copies the reference of the first member that is set, in the order point, line, curve,
        /// plane, surface. Unlike RefWrapper, it tests only whether a member is present, not
        /// whether its reference is non-null, and it never looks at CurvePoint. When none of the
        /// five is set it throws ApplicationException rather than returning null.
        /// </summary>
        public unsafe moRefWrapper_c* RefCopy()
        {
            if (Point != null)
                return (moRefWrapper_c*) Point.RefCopy();
            else if (Line != null)
                return (moRefWrapper_c*) Line.RefCopy();
            else if (Curve != null)
                return (moRefWrapper_c*) Curve.RefCopy();
            else if (Plane != null)
                return (moRefWrapper_c*)Plane.RefCopy();
            else if (Surface != null)
                return (moRefWrapper_c*)Surface.RefCopy();
            else
                throw new ApplicationException(String.Format("Invalid GeometryWrapper_w"));
        }

        private PointWrapper_w m_point;

        private LineWrapper_w m_line;

        private CurveWrapper_w m_curve;

        private CurvePointWrapper_w m_curvePoint;

        private PlaneWrapper_w m_plane;

        private SurfaceWrapper_w m_surface;

        /// <remarks/>
        public PointWrapper_w Point
        {
            get
            {
                return this.m_point;
            }
            set
            {
                this.m_point = value;
            }
        }

        /// <remarks/>
        public LineWrapper_w Line
        {
            get
            {
                return this.m_line;
            }
            set
            {
                this.m_line = value;
            }
        }

        /// <remarks/>
        public CurveWrapper_w Curve
        {
            get
            {
                return this.m_curve;
            }
            set
            {
                this.m_curve = value;
            }
        }
        
        /// <remarks/>
        public CurvePointWrapper_w CurvePoint
        {
            get
            {
                return this.m_curvePoint;
            }
            set
            {
                this.m_curvePoint = value;
            }
        }

        /// <remarks/>
        public PlaneWrapper_w Plane
        {
            get
            {
                return this.m_plane;
            }
            set
            {
                this.m_plane = value;
            }
        }

        /// <remarks/>
        public SurfaceWrapper_w Surface
        {
            get
            {
                return this.m_surface;
            }
            set
            {
                this.m_surface = value;
            }
        }

        /// <summary>
        /// Walks point, line, curve, plane, surface and finally curve point, returning the first
        /// non-null reference. For example, with Point set but holding a null reference and Line
        /// holding one, Line's reference comes back. CurvePoint is checked last, so it is used only
        /// when every simple geometry member is missing or empty.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get
            {
                if ((this.Point != null) && (this.Point.RefWrapper != null))
                {
                    return this.Point.RefWrapper;
                }
                else if ((this.Line != null) && (this.Line.RefWrapper != null))
                {
                    return this.Line.RefWrapper;
                }
                else if ((this.Curve != null) && (this.Curve.RefWrapper != null))
                {
                    return this.Curve.RefWrapper;
                }
                else if ((this.Plane != null) && (this.Plane.RefWrapper != null))
                {
                    return this.Plane.RefWrapper;
                }
                else if ((this.Surface != null) && (this.Surface.RefWrapper != null))
                {
                    return this.Surface.RefWrapper;
                }
                else if ((this.CurvePoint != null) && (this.CurvePoint.RefWrapper != null))
                {
                    return this.CurvePoint.RefWrapper;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Applies exactly RefWrapper's order and checks, but returns the runtime Type of the
        /// member that would supply the reference, or null when none would.
        /// </summary>
        public unsafe Type getWrapperType()
        {
            if ((this.Point != null) && (this.Point.RefWrapper != null))
            {
                return this.Point.GetType();
            }
            else if ((this.Line != null) && (this.Line.RefWrapper != null))
            {
                return this.Line.GetType();
            }
            else if ((this.Curve != null) && (this.Curve.RefWrapper != null))
            {
                return this.Curve.GetType();
            }
            else if ((this.Plane != null) && (this.Plane.RefWrapper != null))
            {
                return this.Plane.GetType();
            }
            else if ((this.Surface != null) && (this.Surface.RefWrapper != null))
            {
                return this.Surface.GetType();
            }
            else if ((this.CurvePoint != null) && (this.CurvePoint.RefWrapper != null))
            {
                return this.CurvePoint.GetType();
            }
            else
            {
                return null;
            }
        }
    }

    /// <remarks/>
    public class FaceSurfaceWrapper_w : AggregateWrapper_w
    {

        private SingleFaceWrapper_w m_face;

        private SurfaceWrapper_w m_surface;

        private ConstSurfWrapper_w m_constSurf;

        /// <remarks/>
        public SingleFaceWrapper_w Face
        {
            get
            {
                return this.m_face;
            }
            set
            {
                this.m_face = value;
            }
        }

        /// <remarks/>
        public SurfaceWrapper_w Surface
        {
            get
            {
                return this.m_surface;
            }
            set
            {
                this.m_surface = value;
            }
        }

        /// <remarks/>
        public ConstSurfWrapper_w ConstSurf
        {
            get
            {
                return this.m_constSurf;
            }
            set
            {
                this.m_constSurf = value;
            }
        }
        /// <summary>
        /// Picks face, then surface, then const surface by presence alone and copies that member's
        /// reference; ApplicationException signals that none of the three is set.
        /// </summary>
        public unsafe moRefWrapper_c* RefCopy()
        {
            if (Face != null)
                return (moRefWrapper_c*) Face.RefCopy();
            else if (Surface != null)
                return (moRefWrapper_c*) Surface.RefCopy();
            else if (ConstSurf != null)
                return (moRefWrapper_c*) ConstSurf.RefCopy();
            else
                throw new ApplicationException(String.Format("Invalid FaceSurfaceWrapper_w"));
        }

        /// <summary>
        /// Returns the first non-null reference among face, surface and const surface, in that
        /// order, or null.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get
            {
                if ((this.Face != null) && (this.Face.RefWrapper != null))
                {
                    return this.Face.RefWrapper;
                }
                else if ((this.Surface != null) && (this.Surface.RefWrapper != null))
                {
                    return Surface.RefWrapper;
                }
                else if ((this.ConstSurf != null) && (this.ConstSurf.RefWrapper != null))
                {
                    return ConstSurf.RefWrapper;
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <remarks/>
    public class ConvertEntitiesLoopWrapper_w : GeometryWrapper_w
    {

        private ProfileWrapper_w m_sketch;

        private CurveWrapper_w m_profileCurve;

        private SketchEntWrapper_w m_sketchent;

        private FaceSurfaceWrapper_w m_face;

        private LoopWrapper_w m_loop;

        /// <summary>
        /// Backing field shared by LoopEdge and Edge, so setting either property changes both.
        /// </summary>
        private EdgeWrapper_w m_loop_edge;

        /// <summary>
        /// Exposed through the BlockID property.
        /// </summary>
        private int m_RefId;

        /// <summary>
        /// Native drawing-view pointer that this class only stores and hands back through
        /// DrawingView.
        /// </summary>
        unsafe private moDrView* m_drawingView;

        /// <remarks/>
        public ProfileWrapper_w SketchProfile
        {
            get
            {
                return this.m_sketch;
            }
            set
            {
                this.m_sketch = value;
            }
        }

        /// <remarks/>
        public CurveWrapper_w SketchCurve
        {
            get
            {
                return this.m_profileCurve;
            }
            set
            {
                this.m_profileCurve = value;
            }
        }

        /// <remarks/>
        public SketchEntWrapper_w SketchEnt
        {
            get
            {
                return this.m_sketchent;
            }
            set
            {
                this.m_sketchent = value;
            }
        }

        /// <remarks/>
        public FaceSurfaceWrapper_w Face
        {
            get
            {
                return this.m_face;
            }
            set
            {
                this.m_face = value;
            }
        }

        /// <summary>
        /// Builds an item around a sketch entity, which then ranks first in RefWrapper; the base
        /// part is built by its parameterless constructor.
        /// </summary>
        public ConvertEntitiesLoopWrapper_w(SketchEntWrapper_w sketchent)
        {
            m_sketchent = sketchent;
        }

        public ConvertEntitiesLoopWrapper_w()
            : base()
        {
        }

        /// <summary>
        /// Base equality must hold first. Then, if obj is also a ConvertEntitiesLoopWrapper_w, the
        /// two loop fields are compared with the != operator. An obj that passes the base check but
        /// is of another type counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj) == false)
                return false;

            ConvertEntitiesLoopWrapper_w tmp = obj as ConvertEntitiesLoopWrapper_w;

            bool ret = true;

            if (tmp != null)
            {
                if (this.m_loop != tmp.m_loop)
                    ret = false;
            }

            return ret;
        }

        /// <remarks/>
        public LoopWrapper_w Loop
        {
            get
            {
                return this.m_loop;
            }
            set
            {
                this.m_loop = value;
            }
        }

        /// <remarks/>
        public int BlockID
        {
            get
            {
                return this.m_RefId;
            }
            set
            {
                this.m_RefId = value;
            }
        }

        /// <remarks/>
        public EdgeWrapper_w LoopEdge
        {
            get
            {
                return this.m_loop_edge;
            }
            set
            {
                this.m_loop_edge = value;
            }
        }

        /// <remarks/>
        public EdgeWrapper_w Edge
        {
            // Second name for the same edge field as LoopEdge.
            get
            {
                return this.m_loop_edge;
            }
            set
            {
                this.m_loop_edge = value;
            }
        }

        public unsafe moDrView* DrawingView
        {
            get
            {
                return m_drawingView;
            }
            set
            {
                m_drawingView = value;
            }
        }

        /// <summary>
        /// Chooses by presence alone, in the order sketch entity, face, loop edge, loop, sketch
        /// profile, and falls back to GeometryWrapper_w's resolution when none is set. Because
        /// reference values are not tested here, a set sketch entity holding a null reference
        /// returns null without trying the later members. SketchCurve is not consulted.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get
            {
                if (m_sketchent != null)
                    return m_sketchent.RefWrapper;
                else if (m_face!=null)
                    return m_face.RefWrapper;
                else if (m_loop_edge!=null)
                    return m_loop_edge.RefWrapper;
                else if (m_loop!=null)
                    return m_loop.RefWrapper;
                else if (m_sketch!=null)
                    return m_sketch.RefWrapper;
                else
                    return base.RefWrapper;
            }
        }
    }

    /// <remarks/>
    public class MultipleConvertEntityWrapper_w : AggregateWrapper_w
    {

        /// <summary>
        /// Convert items kept in insertion order; the list starts empty, and the ConvertItems
        /// setter replaces it as a whole.
        /// </summary>
        private System.Collections.Generic.List<ConvertEntitiesLoopWrapper_w> m_ConvertEntArray = new System.Collections.Generic.List<ConvertEntitiesLoopWrapper_w>();

        /// <remarks/>
        public System.Collections.Generic.List<ConvertEntitiesLoopWrapper_w> ConvertItems
        {
            get
            {
                return this.m_ConvertEntArray;
            }
            set
            {
                this.m_ConvertEntArray = value;
            }
        }

        /// <summary>
        /// The getter skips leading null slots and returns the first non-null item, or null when
        /// there is none. The setter adds the value only when the list is empty; on a non-empty
        /// list it does nothing, so an existing first item is never replaced.
        /// </summary>
        public ConvertEntitiesLoopWrapper_w FirstLoopEnt
        {
            get
            {
                foreach (ConvertEntitiesLoopWrapper_w wrap in m_ConvertEntArray)
                {
                    if (wrap != null)
                        return wrap;
                }
                return null;
            }

            set
            {
                if (m_ConvertEntArray.Count <= 0)
                {
                    m_ConvertEntArray.Add(value);
                }
            }
        }

        /// <summary>
        /// Reads or writes the loop of the first non-null item. With no such item the getter yields
        /// null and the setter is a no-op.
        /// </summary>
        public LoopWrapper_w Loop
        {
            get
            {
                if (FirstLoopEnt != null)
                {
                    return FirstLoopEnt.Loop;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                if (FirstLoopEnt != null)
                {
                    FirstLoopEnt.Loop = value;
                }
            }
        }

        /// <summary>
        /// Reads the drawing view of the first non-null item, or returns a null pointer when the
        /// list has none.
        /// </summary>
        public unsafe moDrView* DrawingView
        {
            get
            {
                foreach (ConvertEntitiesLoopWrapper_w wrap in m_ConvertEntArray)
                {
                    if (wrap != null)
                        return wrap.DrawingView;
                }
                return (moDrView*)0;
            }
        }

        /// <summary>
        /// Looks only at index 0. An empty list, or a null first slot, gives a null pointer even
        /// when later items exist, whereas FirstLoopEnt would skip past the null.
        /// </summary>
        [XmlIgnore]
        public override unsafe moRefWrapper_c* RefWrapper
        {
            get{
                if (m_ConvertEntArray.Count > 0 && m_ConvertEntArray[0] != null)
                    return m_ConvertEntArray[0].RefWrapper;
                else
                    return (moRefWrapper_c*)0;
            }
        }
    }
}
