/*
 * Describes an extrusion feature as a tree of data packets that are filled from a native extrusion
 * model object and written back to it. InitializePacket builds a CoreExtrusion_c root, whose
 * Initialize creates one ExtrusionPacket_c and initializes it with the same request and index. The
 * extrusion packet holds one start description (a FromSpecification_c subtype) and up to two end
 * descriptions (EndSpecification_c subtypes). It validates only when the start and the first end
 * are present. Each start or end sub-packet finds its native extrusion through the request's
 * indexer, then loads from it or applies to it; a null native pointer makes that call return
 * false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace IxreLor
{
    //==================================
    public partial class ExtrusionRequest_c : ExtrusionFeatureRequest
    {
        /// <summary>
        /// Both constructors only forward to the base request; this one also passes the core
        /// feature.
        /// </summary>
        public ExtrusionRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(coreComp, coreFeat)
        {
        }
        public ExtrusionRequest_c(CoreComponent_c coreComp)
            : base(coreComp)
        {
        }
        #region Packeting

        /// <summary>
        /// Always initializes the root with index 0, and the nested extrusion packet receives that
        /// same index.
        /// </summary>
        public override DataPacket_c InitializePacket()
        {
            CoreExtrusion_c packet = new CoreExtrusion_c();
            packet.Initialize(this, 0);
            return packet;
        }
        //---------------------------------------------
        public class CoreExtrusion_c : RootDataPacket_c
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                // The as-cast gives null rather than throwing when request is some other request
                // type.
                ExtrusionRequest_c cntr = request as ExtrusionRequest_c;
                ActivePacket = new ExtrusionPacket_c();
                // The nested result is not checked: this method returns true once the active
                // packet exists.
                ActivePacket.Initialize(cntr, index);
                // Keeps the root packet reachable until the nested initialization has finished.
                GC.KeepAlive(this);
                return true;
            }
        }

        //----------------------------------
        public partial class ExtrusionPacket_c : MainDataPacket_c
        {
            /// <summary>
            /// Start description of the extrusion, which Validate requires.
            /// </summary>
            private FromSpecification_c m_fromSpec;
            /// <summary>
            /// End descriptions for the two sides; Validate requires the first, and the second may
            /// stay null.
            /// </summary>
            private EndSpecification_c m_endSpec1;
            private EndSpecification_c m_endSpec2;

            public ExtrusionPacket_c()
            {
                m_fromSpec = null;
                m_endSpec1 = null;
                m_endSpec2 = null;
            }
            /// <summary>
            /// Validation checks only presence. For example, a start plus EndSpecification1 with
            /// EndSpecification2 null returns true, while a missing start or first end returns
            /// false.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                if (m_fromSpec == null)
                {
                    return false;
                }
                if (m_endSpec1 == null)
                {
                    return false;
                }
                return true;
            }
            public FromSpecification_c FromSpecification
            {
                get { return m_fromSpec; }
                set { m_fromSpec = value; }
            }
            /// <summary>
            /// The setter stamps Dir = 0 on the assigned spec, so the spec records which slot holds
            /// it; value must be non-null because Dir is written through it.
            /// </summary>
            public EndSpecification_c EndSpecification1
            {
                set
                {
                    m_endSpec1 = value;
                    m_endSpec1.Dir = 0;
                    GC.KeepAlive(this);
                }
                get { return m_endSpec1; }
            }
            public EndSpecification_c EndSpecification2
            {
                // The second slot stamps Dir = 1. If the same spec object is assigned to both
                // slots, Dir keeps the value from whichever setter ran last.
                set
                {
                    m_endSpec2 = value;
                    m_endSpec2.Dir = 1;
                    GC.KeepAlive(this);
                }
                get { return m_endSpec2; }
            }

            #region From Specifications
            //-------------------------------------
            public abstract partial class FromSpecification_c : SubDataPacket_c
            {
                private List<ProfileWrapper_w> m_profiles;

                internal FromSpecification_c()
                {
                    // 16 is only the starting capacity; the list grows beyond it as profiles are
                    // added.
                    m_profiles = new List<ProfileWrapper_w>(16);
                }

                /// <summary>
                /// Looks up the native extrusion for index and, if it is non-null, fills this
                /// packet through LoadFromModel; the hard cast throws InvalidCastException for any
                /// request that is not an ExtrusionRequest_c.
                /// </summary>
                [return: MarshalAs(UnmanagedType.U1)]
                public override unsafe bool Initialize(Request_c request, int index)
                {
                    moExtrusion_c* modelExtr = ((ExtrusionRequest_c)request)[index];
                    if (modelExtr == null)
                    {
                        GC.KeepAlive(this);
                        return false;
                    }

                    LoadFromModel(modelExtr);
                    return true;
                }
                /// <summary>
                /// Works like Initialize in the opposite direction: the same lookup, then
                /// ApplyToModel writes this packet onto the native extrusion; a null lookup returns
                /// false and writes nothing.
                /// </summary>
                [return: MarshalAs(UnmanagedType.U1)]
                public override unsafe bool Apply(Request_c modelObject, int index)
                {
                    moExtrusion_c* modelExtr = ((ExtrusionRequest_c)modelObject)[index];
                    if (modelExtr == null)
                    {
                        GC.KeepAlive(this);
                        return false;
                    }
                    ApplyToModel(modelExtr);
                    return true;
                }
                /// <summary>
                /// The setter replaces the list reference, so the packet then shares the caller's
                /// list object.
                /// </summary>
                [VariableSizeArray]
                public List<ProfileWrapper_w> Profiles
                {
                    get { return m_profiles; }
                    set { m_profiles = value; }
                }
            }

            //--------------------------------------------
            public class SketchPlaneFromSpec_c : FromSpecification_c
            {
                public SketchPlaneFromSpec_c()
                {
                }
                /// <summary>
                /// Only delegates to the base loader.
                /// </summary>
                internal override unsafe void LoadFromModel(moExtrusion_c* extrusion)
                {
                    base.LoadFromModel(extrusion);
                }
            }
            //------------------------------------------
            public class ProjectToSurfaceFromSpec_c : FromSpecification_c
            {
                private SurfaceWrapper_w m_surface;

                public ProjectToSurfaceFromSpec_c()
                {
                    m_surface = null;
                }
                public SurfaceWrapper_w Surface
                {
                    get { return m_surface; }
                    set { m_surface = value; }
                }
            }
            //------------------------------------------
            public class ProjectToPointFromSpec_c : FromSpecification_c
            {
                private PointWrapper_w m_point;

                public ProjectToPointFromSpec_c()
                {
                    m_point = null;
                }
                public PointWrapper_w Point
                {
                    get { return m_point; }
                    set { m_point = value; }
                }
            }
            //-------------------------------------------
            public class OffsetFromSketchFromSpec_c : FromSpecification_c
            {
                private double m_offset;

                public OffsetFromSketchFromSpec_c()
                {
                    m_offset = 0.0;
                }
                [LengthUnitsAttr]
                public double Offset
                {
                    get { return m_offset; }
                    set { m_offset = value; }
                }
            }

            #endregion // From Specifications
            #region End Specifications
            //------------------------------
            public abstract partial class EndSpecification_c : SubDataPacket_c
            {
                /// <summary>
                /// Slot index, overwritten with 0 or 1 by the EndSpecification1 and
                /// EndSpecification2 setters.
                /// </summary>
                private int m_dir;
                private bool m_flipDir;
                private CorePoint_s m_basePoint;
                private CoreVector_s m_direction;
                private LineWrapper_w m_dirLine;
                private double m_draftAngle;
                private bool m_draftOutward;

                public EndSpecification_c()
                {
                    m_dir = 0;
                    m_flipDir = false;
                    m_basePoint = new CorePoint_s();
                    // The default direction is the unit vector (0, 1, 0) until it is changed by
                    // loading or other class code.
                    m_direction = new CoreVector_s(0.0, 1.0, 0.0);
                    m_dirLine = null;
                    m_draftAngle = 0.0;
                    m_draftOutward = false;
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override unsafe bool Initialize(Request_c request, int index)
                {
                    moExtrusion_c* modelExtr = ((ExtrusionRequest_c)request)[index];
                    if (modelExtr == null)
                    {
                        GC.KeepAlive(this);
                        return false;
                    }

                    LoadFromModel(modelExtr);
                    return true;
                }

                [return: MarshalAs(UnmanagedType.U1)]
                public override unsafe bool Apply(Request_c request, int index)
                {
                    moExtrusion_c* modelExtr = ((ExtrusionRequest_c)request)[index];
                    if (modelExtr == null)
                    {
                        GC.KeepAlive(this);
                        return false;
                    }

                    ApplyToModel(modelExtr);
                    return true;
                }
                /// <summary>
                /// Publicly settable, but assigning the spec to an ExtrusionPacket_c slot
                /// overwrites it.
                /// </summary>
                public int Dir
                {
                    get { return m_dir; }
                    set { m_dir = value; }
                }
                /// <summary>
                /// BasePoint and Direction have no setters, so only code inside this class can
                /// replace these fields.
                /// </summary>
                public CorePoint_s BasePoint
                {
                    get { return m_basePoint; }
                }
                public CoreVector_s Direction
                {
                    get { return m_direction; }
                }
                public bool Flip
                {
                    // These booleans cross the native boundary as single bytes.
                    [return: MarshalAs(UnmanagedType.U1)]
                    get { return m_flipDir; }
                    [param: MarshalAs(UnmanagedType.U1)]
                    set { m_flipDir = value; }
                }
                // Only used if it is important to specify the direction as a model reference

                [OptionalModelRef]
                public LineWrapper_w DirectionGeometry
                {
                    get { return m_dirLine; }
                    // The helper runs after the field is assigned, so it sees the new line, even
                    // when that line is null.
                    set { m_dirLine = value; setDirectionFromGeometry(); }
                }

                public double DraftAngle
                {
                    get { return m_draftAngle; }
                    set { m_draftAngle = value; }
                }
                public bool DraftOutward
                {
                    [return: MarshalAs(UnmanagedType.U1)]
                    get { return m_draftOutward; }
                    [param: MarshalAs(UnmanagedType.U1)]
                    set { m_draftOutward = value; }
                }
            }

            //---------------------------------
            public class BlindEndSpec_c : EndSpecification_c
            {
                private double m_distance;

                public BlindEndSpec_c()
                {
                    m_distance = 0.0;
                }
                [LengthUnitsAttr]
                public double Distance
                {
                    get { return m_distance; }
                    set { m_distance = value; }
                }
            }
            //--------------------------------
            public class ToPointEndSpec_c : EndSpecification_c
            {
                private PointWrapper_w m_point;

                public ToPointEndSpec_c()
                {
                    m_point = null;
                }
                public PointWrapper_w Point
                {
                    get { return m_point; }
                    set { m_point = value; }
                }
            }
            //-------------------------------------
            public class ToSurfaceEndSpec_c : EndSpecification_c
            {
                private SurfaceWrapper_w m_surface;

                public ToSurfaceEndSpec_c()
                {
                    m_surface = null;
                }
                public SurfaceWrapper_w Surface
                {
                    get { return m_surface; }
                    set { m_surface = value; }
                }
            }
            //------------------------------
            public class OffsetFromSurfaceEndSpec_c : ExtrusionPacket_c.ToSurfaceEndSpec_c
            {
                private double m_offset;

                public OffsetFromSurfaceEndSpec_c()
                {
                    m_offset = 0.0;
                }
                [LengthUnitsAttr]
                public double Offset
                {
                    get { return m_offset; }
                    set { m_offset = value; }
                }
            }

            //----------------------------
            public class UpToBodyEndSpec_c : EndSpecification_c
            {
                private BodyWrapper_w m_body;

                public UpToBodyEndSpec_c()
                {
                    m_body = null;
                }
                public BodyWrapper_w Body
                {
                    get { return m_body; }
                    set { m_body = value; }
                }
            }

            //-------------------------------
            public class MidPlaneEndSpec_c : BlindEndSpec_c
            {
                public MidPlaneEndSpec_c()
                {
                }
                /// <summary>
                /// Only delegates to the base loader and reads nothing extra.
                /// </summary>
                internal override unsafe void LoadFromModel(moExtrusion_c* extrusion)
                {
                    base.LoadFromModel(extrusion);
                }
            }
            #endregion // End Specifications
        }

        #endregion

    }


}
