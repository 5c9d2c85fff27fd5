/*
 * Reference-point request that carries one of several data packets, each naming the input geometry
 * for one kind of reference point: arc center, face center, curve-curve intersection, edge-face
 * intersection, edge-plane intersection, a point with a face or plane, and points along a curve.
 * Most Validate overrides only test whether the needed wrappers are non-null, and no geometry is
 * computed in these packets. InitializePacket builds a CoreRefPoint_c and falls back to a
 * FaceCenter_c packet when that fails to initialize. RefPointData reads and writes native point
 * data through the typed ModelFeature pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public partial class RefPointRequest_c : RefPointFeatureRequest
    {
        /// <summary>
        /// Shared base for the reference-point packets. Its Validate accepts every request, so a
        /// packet that defers to it, as Projection_c does, always passes validation.
        /// </summary>
        public abstract class RefPointDataPacket_c : MainDataPacket_c
        {
            public RefPointDataPacket_c()
            {
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                return true;
            }
        }

        /// <summary>
        /// Packet naming a single curve. Validate passes as soon as a curve is set.
        /// </summary>
        public class ArcCenter_c : RefPointDataPacket_c
        {
            private CurveWrapper_w m_curve;

            public ArcCenter_c(CurveWrapper_w curve)
            {
                this.m_curve = curve;
            }

            public ArcCenter_c()
            {
                this.m_curve = null;
            }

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

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                int valid;

                // The 0/1 flag is turned back into a bool, so the result is the same as Curve !=
                // null.
                if (this.Curve == null)
                {
                    valid = 0;
                }
                else
                {
                    valid = 1;
                }

                return valid != 0;
            }
        }

        /// <summary>
        /// Packet naming one face. InitializePacket also installs an empty one as a fallback, and
        /// that packet fails Validate until a Face is assigned.
        /// </summary>
        public class FaceCenter_c : RefPointDataPacket_c
        {
            private SingleFaceWrapper_w m_face;

            public FaceCenter_c(SingleFaceWrapper_w face)
            {
                this.m_face = face;
            }

            public FaceCenter_c()
            {
                this.m_face = null;
            }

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

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                int valid;

                if (this.Face == null)
                {
                    valid = 0;
                }
                else
                {
                    valid = 1;
                }

                return valid != 0;
            }
        }

        public class CurveCurveInt_c : RefPointDataPacket_c
        {
            private CurveWrapper_w[] m_curves;

            public CurveCurveInt_c(CurveWrapper_w[] curves)
            {
                this.m_curves = curves;
            }

            public CurveCurveInt_c()
            {
                this.m_curves = null;
            }

            /// <summary>
            /// The attribute lists two CurveWrapper_w types, which is the same count of entries
            /// that Validate requires.
            /// </summary>
            [FixedModelRefs(new Type[] { typeof(CurveWrapper_w), typeof(CurveWrapper_w) })]
            public CurveWrapper_w[] Curves
            {
                get
                {
                    return this.m_curves;
                }
                set
                {
                    this.m_curves = value;
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                int valid;

                // Expects an array of at least two entries; a null array or a shorter one
                // returns false.
                if (this.Curves != null && this.Curves.Length >= 2 && this.Curves[0] != null && this.Curves[1] != null)
                {
                    // Only the first two entries are checked. For example, an array of three
                    // curves whose third item is null still passes.
                    valid = 1;
                }
                else
                {
                    valid = 0;
                }

                return valid != 0;
            }
        }


        /// <summary>
        /// Packet pairing an edge curve with a surface. Validate needs both of them to be non-null.
        /// </summary>
        public class EdgeFaceInt_c : RefPointDataPacket_c
        {
            private CurveWrapper_w m_curve;
            private SurfaceWrapper_w m_surface;

            public EdgeFaceInt_c(CurveWrapper_w curve, SurfaceWrapper_w surface)
            {
                this.m_curve = curve;
                this.m_surface = surface;
            }

            public EdgeFaceInt_c()
            {
                this.m_curve = null;
                this.m_surface = null;
            }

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

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                int valid;

                if (this.Surface != null && this.Curve != null)
                {
                    valid = 1;
                }
                else
                {
                    valid = 0;
                }

                return valid != 0;
            }
        }

        /// <summary>
        /// Packet pairing a curve with a plane. Its Validate and Apply both return false, whatever
        /// fields are set.
        /// </summary>
        public class EdgePlaneInt_c : RefPointDataPacket_c
        {
            private CurveWrapper_w m_curve;
            private PlaneWrapper_w m_plane;

            public EdgePlaneInt_c(CurveWrapper_w curve, PlaneWrapper_w plane)
            {
                this.m_curve = curve;
                this.m_plane = plane;
            }

            public EdgePlaneInt_c()
            {
                this.m_curve = null;
                this.m_plane = null;
            }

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

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                return false;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Apply(Request_c refPoint, int index)
            {
                return false;
            }
        }

        /// <summary>
        /// Packet holding a FaceOrPlaneWrapper_w and a point wrapper.
        /// </summary>
        public class Projection_c : RefPointDataPacket_c
        {
            private FaceOrPlaneWrapper_w m_surface;
            private PointWrapper_w m_point;

            public Projection_c(FaceOrPlaneWrapper_w surface, PointWrapper_w point)
            {
                this.m_surface = surface;
                this.m_point = point;
            }

            public Projection_c()
            {
                // Unlike the other packets' default constructors, this one leaves Surface holding
                // a new, empty wrapper rather than null. Only Point starts null.
                this.m_surface = new FaceOrPlaneWrapper_w();
                this.m_point = null;
            }

            public FaceOrPlaneWrapper_w Surface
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

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                // This defers to RefPointDataPacket_c.Validate, which returns true, so neither
                // Surface nor Point is checked here.
                return base.Validate(request);
            }
        }

        /// <summary>
        /// Packet for points along a curve: it holds a curve, a count and a SubDataPacket_c in
        /// AlongData, with AlongDistance_c, AlongPercent_c and AlongSpread_c as the nested
        /// sub-packet kinds. Every Validate, Apply and Initialize in this class and its sub-packets
        /// returns true without inspecting any fields.
        /// </summary>
        public class RefPointAlong_c : RefPointDataPacket_c
        {
            public class AlongDistance_c : SubDataPacket_c
            {
                private double m_distance;

                public AlongDistance_c(double distance)
                {
                    this.m_distance = distance;
                }

                public AlongDistance_c()
                {
                    this.m_distance = 0.0;
                }

                [LengthUnitsAttr]
                public double Distance
                {
                    get
                    {
                        return this.m_distance;
                    }
                    set
                    {
                        this.m_distance = value;
                    }
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override bool Validate(Request_c request)
                {
                    return true;
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override bool Apply(Request_c refPoint, int index)
                {
                    return true;
                }

            }

            public class AlongPercent_c : SubDataPacket_c
            {
                private double m_percent;

                public AlongPercent_c(double percent)
                {
                    this.m_percent = percent;
                }

                public AlongPercent_c()
                {
                    this.m_percent = 0.0;
                }

                [LengthUnitsAttr]
                public double Percent
                {
                    get
                    {
                        return this.m_percent;
                    }
                    set
                    {
                        this.m_percent = value;
                    }
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override bool Validate(Request_c request)
                {
                    return true;
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override bool Apply(Request_c refPoint, int index)
                {
                    return true;
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override bool Initialize(Request_c request, int index)
                {
                    return true;
                }
            }

            public class AlongSpread_c : SubDataPacket_c
            {
                [return: MarshalAs(UnmanagedType.U1)]
                public override bool Validate(Request_c request)
                {
                    return true;
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override bool Apply(Request_c refPoint, int index)
                {
                    return true;
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override bool Initialize(Request_c request, int index)
                {
                    return true;
                }
            }

            private CurveWrapper_w m_curve;
            /// <summary>
            /// Count is stored as given, and nothing here rejects zero or negative values.
            /// </summary>
            private int m_count;
            private SubDataPacket_c m_data;

            public RefPointAlong_c(CurveWrapper_w pw, int count)
            {
                this.m_curve = pw;
                this.m_count = count;
                // The curve-and-count constructor starts with an AlongDistance_c at distance 0.0,
                // while the parameterless constructor leaves AlongData null. Code reading
                // AlongData must therefore handle both cases.
                this.m_data = new RefPointRequest_c.RefPointAlong_c.AlongDistance_c();
            }

            public RefPointAlong_c()
            {
                this.m_curve = null;
                this.m_count = 0;
                this.m_data = null;
            }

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

            public int Count
            {
                get
                {
                    return this.m_count;
                }
                set
                {
                    this.m_count = value;
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                return true;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Apply(Request_c refPoint, int index)
            {
                return true;
            }

            public SubDataPacket_c AlongData
            {
                get
                {
                    return this.m_data;
                }
                set
                {
                    this.m_data = value;
                }
            }

        }

        public RefPointRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(coreComp, coreFeat)
        {
        }

        public RefPointRequest_c(CoreComponent_c coreComp) : base(coreComp)
        {
        }

        /// <summary>
        /// Creates a CoreRefPoint_c and initializes it from this request at index 0. If Initialize
        /// returns false, the core packet's ActivePacket is replaced with a fresh FaceCenter_c
        /// whose Face is null, so a caller still gets a packet, but one that fails Validate.
        /// </summary>
        public override DataPacket_c InitializePacket()
        {
            RefPointRequest_c.CoreRefPoint_c t_point = new RefPointRequest_c.CoreRefPoint_c();

            if (!t_point.Initialize(this, 0))
            {
                t_point.ActivePacket = new RefPointRequest_c.FaceCenter_c();
            }

            // Keeps this request reachable until after Initialize has finished using it.
            GC.KeepAlive(this);

            return t_point;
        }

        /// <summary>
        /// Native reference-point data of the attached model feature, read with Module1.bqve and
        /// written with Module1.bqvh, which is passed a third argument of 1. Without a
        /// ModelFeature, the getter returns null and the setter silently does nothing.
        /// </summary>
        public unsafe moRefPointData_c* RefPointData
        {
            set
            {
                // ModelFeature casts the base Feature pointer, so null here means no native
                // feature is attached yet.
                if (this.ModelFeature != null)
                {
                    Module1.bqvh(this.ModelFeature, value, 1);

                    GC.KeepAlive(this);
                }
            }

            get
            {
                if (this.ModelFeature == null)
                {
                    return null;
                }

                moRefPointData_c* pointData = Module1.bqve(this.ModelFeature);

                GC.KeepAlive(this);

                return pointData;
            }
        }

    }
}
