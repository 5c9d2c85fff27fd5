/*
 * Gives revolve requests typed moRevolution_c pointers by reinterpreting the base request's
 * moFeature_c pointers. RevolveRequest_c carries two flags, direction 2 and thin feature.
 * InitializePacket builds a root packet, which creates a MainRevolvePacket_c at index 0. That
 * packet holds the profile, axis and contour data, two end-condition sub-packets and a
 * thin-feature sub-packet, all supplied through settable properties. During Initialize the
 * end-condition and thin sub-packets copy the request's flags. The hint attributes on Axis, Point
 * and Surface decide whether a selected wrapper is accepted by finding the matching sub-packet on
 * the main packet.
 */
using System;
using System.Collections.Generic;

namespace IxreLor
{
    public abstract class RevolveRequestBase : FeatureRequest_c
    {
        public unsafe moRevolution_c* ModelFeature
        {
            // The cast does not convert anything: the same address the base stores is returned as
            // moRevolution_c*.
            get { return (moRevolution_c*)Feature.Feature; }
            set
            {
                // The pointer goes through void* so it can be stored in the base's moFeature_c*
                // field.
                this.Feature.Feature = (moFeature_c*)((void*)value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// PrimaryRevolveData_c reaches this indexer through (request as RevolveRequest_c)[index]
        /// to find the revolution for its entry.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ModelFeatureList")]
        public unsafe moRevolution_c* this[int index]
        {
            get { return (moRevolution_c*)base[index].Feature; }
            set
            {
                base[index].Feature = (moFeature_c*)((void*)value);
                GC.KeepAlive(this);
            }
        }

        public RevolveRequestBase(CoreComponent_c coreComp) : base(coreComp) { }
        public RevolveRequestBase(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f) { }
    }
        
    public partial class RevolveRequest_c : RevolveRequestBase
    {
        /// <summary>
        /// Both flags start false in each constructor. RevolveEndSpecSubPacket_c.Initialize reads
        /// the direction-2 flag and ThinFeatureSubPacket_c.Initialize reads the thin flag.
        /// </summary>
        private bool m_isDirection2Checked;
        private bool m_isThinFeatChecked;

        public RevolveRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(coreComp, coreFeat) 
        { 
            this.m_isDirection2Checked = false; 
            this.m_isThinFeatChecked = false; 
        }
        
        public RevolveRequest_c(CoreComponent_c coreComp) : base(coreComp) 
        { 
            this.m_isDirection2Checked = false; 
            this.m_isThinFeatChecked = false; 
        }

        public override DataPacket_c InitializePacket()
        {
            RevolveRequest_c.RootRevolvePacket_c rootRevolvePacket = new RevolveRequest_c.RootRevolvePacket_c();
            // The root packet is initialized for index 0.
            rootRevolvePacket.Initialize(this, 0);
            return rootRevolvePacket;
        }

        public bool IsDirection2Checked
        {
            get { return this.m_isDirection2Checked; }
            set { this.m_isDirection2Checked = value; }
        }

        public bool IsThinFeatChecked
        {
            get { return this.m_isThinFeatChecked; }
            set { this.m_isThinFeatChecked = value; }
        }

        public new class RootRevolvePacket_c : RootDataPacket_c
        {
            public override bool Initialize(Request_c request, int index)
            {
                // A request of another type becomes null here and is forwarded to the main
                // packet's Initialize as is.
                RevolveRequest_c revolveRequest_c = request as RevolveRequest_c;
                this.ActivePacket = new RevolveRequest_c.MainRevolvePacket_c();
                this.ActivePacket.Initialize(revolveRequest_c, index);
                // Keeps the root packet reachable until its active packet is in place.
                GC.KeepAlive(this);
                return true;
            }
        }

        public partial class MainRevolvePacket_c : MainDataPacket_c
        {
            /// <summary>
            /// Every sub-packet reference is null until assigned through its property; the
            /// constructor creates none of them.
            /// </summary>
            private PrimaryRevolveData_c m_PrimaryRevolveData;
            private RevolveEndSpecSubPacket_c m_dirOnePacket;
            private RevolveEndSpecSubPacket_c m_dirTwoPacket;
            private ThinFeatureSubPacket_c m_thinPacket;
            /// <summary>
            /// These flags are separate from the request's IsThinFeatChecked and
            /// IsDirection2Checked, and nothing shown here copies values between the two sets.
            /// </summary>
            private bool m_isThinFeature;
            private bool m_isDirection2;

            public MainRevolvePacket_c()
            {
                this.m_isThinFeature = false;
                this.m_isDirection2 = false;
            }

            /// <summary>
            /// Validate always succeeds, whatever the sub-packets contain.
            /// </summary>
            public override bool Validate(Request_c request)
            {
                return true;
            }

            public PrimaryRevolveData_c PrimaryRevolveData
            {
                get { return this.m_PrimaryRevolveData; }
                set{ this.m_PrimaryRevolveData = value;}
            }

            public RevolveEndSpecSubPacket_c RevolveEndSpec1
            {
                get { return this.m_dirOnePacket; }
                set{ this.m_dirOnePacket = value;}
            }

            /// <summary>
            /// PointSubmittable and SurfaceSubmittable examine this second end condition only when
            /// RevolveEndSpec1 is not of the type they look for.
            /// </summary>
            public RevolveEndSpecSubPacket_c RevolveEndSpec2
            {
                get { return this.m_dirTwoPacket; }
                set{ this.m_dirTwoPacket = value;}
            }

            public ThinFeatureSubPacket_c ThinFeatureSubPacket
            {
                get { return this.m_thinPacket; }
                set{ this.m_thinPacket = value;}
            }

            public bool IsThinFeature
            {
                get { return m_isThinFeature; }
                set { m_isThinFeature = value; }
            }

            public bool IsDirection2
            {
                get { return m_isDirection2; }
                set { m_isDirection2 = value; }
            }

            public partial class PrimaryRevolveData_c : SubDataPacket_c
            {
                private ProfileWrapper_w m_ProfFeat;
                private List<ContourWrapper_w> m_ContourArray;
                private LineWrapper_w m_Axis;
                private bool m_Merge;
                private bool m_flip;
                private bool m_onContourSelection;

                /// <summary>
                /// Merge starts true and Flip false. The contour list stays null until Initialize
                /// finds no revolution or a caller assigns Contours.
                /// </summary>
                public PrimaryRevolveData_c()
                {
                    this.m_ProfFeat = null;
                    this.m_Axis = null;
                    this.m_Merge = true;
                    this.m_flip = false;
                    this.m_onContourSelection = false;
                }

                public override unsafe bool Initialize(Request_c request, int index)
                {
                    // The request must be a RevolveRequest_c: if the cast yields null, indexing it
                    // throws NullReferenceException.
                    moRevolution_c* revolution = (request as RevolveRequest_c)[index];
                    // When no revolution is stored at this index, Merge and Flip are reset and an
                    // empty contour list with capacity 8 is created. When one exists, nothing is
                    // loaded here, and true is returned in both cases.
                    if (revolution == null)
                    {
                        this.m_Merge = true;
                        this.m_flip = false;
                        Contours = new List<ContourWrapper_w>(8);
                        return true;
                    }
                    return true;
                }

                public override unsafe bool Apply(Request_c request, int index)
                {
                    moRevolution_c* revolution = (request as RevolveRequest_c)[index];
                    // Apply fails when no revolution exists at this index; otherwise it writes
                    // this packet's values into that native revolution through ApplyToModel.
                    if (revolution == null)
                    {
                        // Keeps this sub-packet reachable until the failure result is returned.
                        GC.KeepAlive(this);
                        return false;
                    }
                    this.ApplyToModel(revolution);
                    return true;
                }

                public ProfileWrapper_w Profile
                {
                    get { return this.m_ProfFeat; }
                    set{ this.m_ProfFeat = value;}
                }

                [OptionalVariableSizeArray]
                public List<ContourWrapper_w> Contours
                {
                    get { return this.m_ContourArray; }
                    set { this.m_ContourArray = value; }
                }

                /// <summary>
                /// The AxisSubmittable hint on this property decides whether a selected wrapper may
                /// be taken as the axis.
                /// </summary>
                [OptionalModelRef]
                [AxisSubmittable]
                public LineWrapper_w Axis
                {
                    get { return this.m_Axis; }
                    set{ this.m_Axis = value;}
                }

                public bool Flip
                {
                    get { return m_flip; }
                    set { m_flip = value; }
                }
                    
                public bool Merge
                {
                    get { return m_Merge; }
                    set { m_Merge = value; }
                }

                public bool OnContourSelection
                {
                    get { return this.m_onContourSelection; }
                    set{ this.m_onContourSelection = value;}
                }

                public class AxisSubmittable : IsSubmittableHintAttr
                {
                    public AxisSubmittable() { }

                    /// <summary>
                    /// Only a MainRevolvePacket_c can accept an axis: for that packet the decision
                    /// goes to its isAxisSubmittable, and any other packet type gets false.
                    /// </summary>
                    public override bool IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
                    {
                        if (packet is RevolveRequest_c.MainRevolvePacket_c)
                        {
                            bool submittable = (packet as RevolveRequest_c.MainRevolvePacket_c).isAxisSubmittable(wrapper, request);
                            GC.KeepAlive(this);
                            return submittable;
                        }
                        return false;
                    }
                }
            }

            /// <summary>
            /// Base for all four end conditions. Initialize copies the request's direction-2 flag,
            /// and both Initialize and Apply return false. LoadFromModel and ApplyToModel default
            /// to doing nothing, and the subclasses shown also leave them empty.
            /// </summary>
            public abstract class RevolveEndSpecSubPacket_c : SubDataPacket_c
            {
                private bool isDir2Checked;

                public RevolveEndSpecSubPacket_c()
                {
                    this.isDir2Checked = false;
                }

                public override bool Initialize(Request_c request, int index)
                {
                    RevolveRequest_c revolveRequest_c = request as RevolveRequest_c;
                    // If request is not a RevolveRequest_c, Direction2Selected keeps its previous
                    // value.
                    if (revolveRequest_c != null)
                    {
                        this.isDir2Checked = revolveRequest_c.IsDirection2Checked;
                    }
                    GC.KeepAlive(this);
                    // Initialize returns false even when the flag was copied.
                    return false;
                }

                public override bool Apply(Request_c request, int index)
                {
                    return false;
                }

                public bool Direction2Selected
                {
                    get { return this.isDir2Checked; }
                    set { this.isDir2Checked = value; }
                }

                internal virtual unsafe void LoadFromModel(moRevolution_c* revolve){}
                internal virtual unsafe void ApplyToModel(moRevolution_c* revolve){}
            }

            public class BlindEndSpec_c : RevolveEndSpecSubPacket_c
            {
                /// <summary>
                /// The default 3.1415926535898 is half of 6.2831853071796, the attribute's second
                /// argument; the setter stores any value without checking it.
                /// </summary>
                private double m_RevolveAngle = 3.1415926535898;

                public BlindEndSpec_c(){}

                [AngleUnitsAttr(1e-05, 6.2831853071796)]
                public double Angle
                {
                    get { return this.m_RevolveAngle; }
                    set { this.m_RevolveAngle = value; }
                }

                internal override unsafe void LoadFromModel(moRevolution_c* revolve){}
                internal override unsafe void ApplyToModel(moRevolution_c* revolve){}
            }

            public partial class ToPointEndSpec_c : RevolveEndSpecSubPacket_c
            {
                private PointWrapper_w m_Point;

                public ToPointEndSpec_c()
                {
                    // Point starts as a fresh PointWrapper_w rather than null.
                    this.m_Point = new PointWrapper_w();
                }

                [PointSubmittable]
                [OptionalModelRef]
                public PointWrapper_w Point
                {
                    get { return this.m_Point; }
                    set{ this.m_Point = value;}
                }

                /// <summary>
                /// Releasing data does nothing, so the Point wrapper is kept.
                /// </summary>
                public override void ReleaseData(Request_c request){}

                internal override unsafe void LoadFromModel(moRevolution_c* revolve){}
                internal override unsafe void ApplyToModel(moRevolution_c* revolve){}

                public class PointSubmittable : IsSubmittableHintAttr
                {
                    public PointSubmittable(){}

                    public override bool IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
                    {
                        if (packet is RevolveRequest_c.MainRevolvePacket_c)
                        {
                            RevolveRequest_c.MainRevolvePacket_c revolveRequestMainPacket = packet as RevolveRequest_c.MainRevolvePacket_c;
                            // RevolveEndSpec1 is used if it is a ToPointEndSpec_c, otherwise
                            // RevolveEndSpec2. For example, with spec 1 Blind and spec 2 ToPoint,
                            // spec 2 is asked. If neither is ToPoint, pt is null and the hint
                            // returns false.
                            ToPointEndSpec_c pt = (revolveRequestMainPacket.RevolveEndSpec1 as ToPointEndSpec_c) ?? (revolveRequestMainPacket.RevolveEndSpec2 as ToPointEndSpec_c);
                            bool submittable = pt != null && pt.isToPointSubmittable(wrapper, request);
                            GC.KeepAlive(this);
                            return submittable;
                        }
                        return false;
                    }
                }
            }

            public partial class ToSurfaceEndSpec_c : RevolveEndSpecSubPacket_c
            {
                private FaceOrPlaneWrapper_w m_surface;

                public ToSurfaceEndSpec_c()
                {
                    // Surface starts as a fresh FaceOrPlaneWrapper_w rather than null.
                    this.m_surface = new FaceOrPlaneWrapper_w();
                }

                [SurfaceSubmittable]
                [OptionalModelRef]
                public FaceOrPlaneWrapper_w Surface
                {
                    get { return this.m_surface; }
                    set{ this.m_surface = value;}
                }

                /// <summary>
                /// Releasing data does nothing, so the surface wrapper is kept.
                /// </summary>
                public override void ReleaseData(Request_c request){}

                internal override unsafe void LoadFromModel(moRevolution_c* revolve){}
                internal override unsafe void ApplyToModel(moRevolution_c* revolve){}

                public class SurfaceSubmittable : IsSubmittableHintAttr
                {
                    public SurfaceSubmittable(){}

                    public override bool IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
                    {
                        if (packet is RevolveRequest_c.MainRevolvePacket_c)
                        {
                            RevolveRequest_c.MainRevolvePacket_c revolveRequestMainPacket = packet as RevolveRequest_c.MainRevolvePacket_c;
                            // The offset test must come first because OffsetFromSurfaceEndSpec_c
                            // derives from ToSurfaceEndSpec_c. If the plain to-surface test ran
                            // first, an offset spec would match it and be checked with the
                            // to-surface type.
                            if (revolveRequestMainPacket.RevolveEndSpec1 is OffsetFromSurfaceEndSpec_c ||
                                revolveRequestMainPacket.RevolveEndSpec2 is OffsetFromSurfaceEndSpec_c )
                            {
                                // Spec 1 is taken if it is an offset spec; otherwise the outer
                                // test guarantees that spec 2 is one, so the direct cast succeeds.
                                OffsetFromSurfaceEndSpec_c ofs = (revolveRequestMainPacket.RevolveEndSpec1 as OffsetFromSurfaceEndSpec_c) ?? (OffsetFromSurfaceEndSpec_c)revolveRequestMainPacket.RevolveEndSpec2;
                                int surface_subIndex_offset;
                                // The sub-index tells isToSurfSubmittable which end condition is
                                // involved: 0 for spec 1, 1 for spec 2. Given the outer test, the
                                // else branch yields 1.
                                if (revolveRequestMainPacket.RevolveEndSpec1 is OffsetFromSurfaceEndSpec_c)
                                {
                                    surface_subIndex_offset = 0;
                                }
                                else
                                {
                                    surface_subIndex_offset = revolveRequestMainPacket.RevolveEndSpec2 as OffsetFromSurfaceEndSpec_c == null ? -1 : 1;
                                }
                                // The offset end-spec type goes with the chosen sub-index, so the
                                // check knows it is dealing with an offset surface.
                                bool flag = ofs.isToSurfSubmittable(wrapper, request, gcEndSpecType_e.gcSURFOFFSETENDSPEC_Type, 
                                                                    surface_subIndex_offset);
                                GC.KeepAlive(this);
                                return flag;
                            }
                            else if ( revolveRequestMainPacket.RevolveEndSpec1 is ToSurfaceEndSpec_c ||
                                    revolveRequestMainPacket.RevolveEndSpec2 is ToSurfaceEndSpec_c )
                            {
                                ToSurfaceEndSpec_c ss = (revolveRequestMainPacket.RevolveEndSpec1 as ToSurfaceEndSpec_c) ?? (ToSurfaceEndSpec_c)revolveRequestMainPacket.RevolveEndSpec2;
                                int surface_subIndex;
                                if (revolveRequestMainPacket.RevolveEndSpec1 is ToSurfaceEndSpec_c)
                                {
                                    surface_subIndex = 0;
                                }
                                else
                                {
                                    surface_subIndex = revolveRequestMainPacket.RevolveEndSpec2 as ToSurfaceEndSpec_c == null ? -1 : 1;
                                }
                                // The same check as above, but called with the plain to-surface
                                // end-spec type.
                                bool flag = ss.isToSurfSubmittable(wrapper, request, gcEndSpecType_e.gcTOSURFACEENDSPEC_Type, 
                                                                surface_subIndex);
                                GC.KeepAlive(this);
                                return flag;
                            }
                        }
                        // Returns false when the packet is not a MainRevolvePacket_c or when
                        // neither end condition takes a surface.
                        return false;
                    }
                }
            }

            /// <summary>
            /// Reuses the Surface property and its SurfaceSubmittable hint from ToSurfaceEndSpec_c
            /// and adds a thickness that starts at 0.0.
            /// </summary>
            public class OffsetFromSurfaceEndSpec_c : ToSurfaceEndSpec_c 
            {
                private double m_offset_thickness;
                public OffsetFromSurfaceEndSpec_c() { m_offset_thickness = 0.0; }

                /// <summary>
                /// Returns false for every wrapper; SurfaceSubmittable calls the inherited
                /// isToSurfSubmittable instead.
                /// </summary>
                public bool isOffsetFromSurfSubmittable(GeometryWrapper_w gw)
                {
                    return false;
                }

                [LengthUnitsAttr(1e-05, 1000.0)]
                public double Thickness
                {
                    get { return m_offset_thickness; }
                    set { m_offset_thickness = value; }
                }

                internal override unsafe void LoadFromModel(moRevolution_c* revolve){}
                internal override unsafe void ApplyToModel(moRevolution_c* revolve){}
            }

            /// <summary>
            /// Base for the three thin-feature kinds. Flip starts false, Thickness 1.0 and the thin
            /// flag false, and Initialize copies the request's thin flag.
            /// </summary>
            public abstract class ThinFeatureSubPacket_c : SubDataPacket_c
            {
                private bool m_flip;
                private double m_thickness;
                private bool m_isThinFeatChecked;

                public ThinFeatureSubPacket_c() 
                {
                    this.m_flip = false;
                    this.m_thickness = 1.0;
                }

                public override bool Initialize(Request_c request, int index)
                {
                    RevolveRequest_c revolveRequest_c = request as RevolveRequest_c;
                    // If request is not a RevolveRequest_c, IsThinFeatSelected keeps its previous
                    // value.
                    if (revolveRequest_c != null)
                    {
                        this.IsThinFeatSelected = revolveRequest_c.IsThinFeatChecked;
                    }
                    GC.KeepAlive(this);
                    // Initialize returns false even after the flag has been copied.
                    return false;
                }

                public bool Flip
                {
                    get { return this.m_flip; }
                    set { this.m_flip = value; }
                }

                public bool IsThinFeatSelected
                {
                    get { return this.m_isThinFeatChecked; }
                    set { this.m_isThinFeatChecked = value; }
                }

                [LengthUnitsAttr]
                public double Thickness
                {
                    get { return this.m_thickness; }
                    set { this.m_thickness = value; }
                }
            }

            public class ThinFeatureUniDirectional_c : ThinFeatureSubPacket_c
            {
                public ThinFeatureUniDirectional_c(){}
            }

            /// <summary>
            /// Only the bidirectional kind stores a second thickness, which defaults to 1.0 like
            /// the first.
            /// </summary>
            public class ThinFeatureBiDirectional_c : ThinFeatureSubPacket_c
            {
                private double m_thickness2 = 1.0;

                public ThinFeatureBiDirectional_c(){}

                [LengthUnitsAttr]
                public double ThicknessDirTwo
                {
                    get { return this.m_thickness2; }
                    set { this.m_thickness2 = value; }
                }
            }

            public class ThinFeatureMidPlane_c : ThinFeatureSubPacket_c
            {
                public ThinFeatureMidPlane_c(){}
            }
        }
    }
}
