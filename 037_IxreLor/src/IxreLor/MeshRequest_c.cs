using IxreLor;
using System;
using System.Xml.Serialization;
namespace IxreLor;
/// <summary>
/// MeshRequest_c
/// </summary>
public partial class MeshRequest_c : ModelRequest_c
{
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="coreModel">The model</param>
    public unsafe MeshRequest_c(CoreModel_c coreModel)
        : base(new CoreComponent_c(Module1.bqbu(coreModel.Model)))
    {
        GC.KeepAlive(this);

    }
    /// <summary>
    /// initialize packet
    /// </summary>
    /// <returns>object</returns>
    public override DataPacket_c InitializePacket()
    {
        //return a new simple mesh packet
        return new SimpleDisplayMesh_c();

    }
    /// <summary>
    /// Apply packet
    /// </summary>
    /// <param name="packet">packet</param>
    /// <param name="index">index</param>
    /// <returns>bool</returns>
    public override bool ApplyPacket(DataPacket_c packet, int index)
    {
        //apply the mesh packet
        return packet.Apply(this, index);
    }
    /// <summary>
    /// simple display mesh packet
    /// </summary>
    public partial class SimpleDisplayMesh_c : DataPacket_c, IDisposable
    {
        /// <summary>
        /// Native tessellation owned by this packet; it is freed by ReleaseTessellation or when
        /// Body is assigned.
        /// </summary>
        private unsafe gcTessellation_c* m_tess;
        private CoreBody_c m_body;
        private int[] m_indices;
        private double[] m_points;
        private double[] m_bbox;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="body">the body</param>
        public SimpleDisplayMesh_c(CoreBody_c body)
        {
            // Goes through the Body setter, which also drops any cached tessellation.
            Body = body;
        }

        /// <summary>
        /// Constructor without a body.
        /// </summary>
        internal SimpleDisplayMesh_c()
        {
        }

        /// <summary>
        /// dispose
        /// </summary>
        private void ReleaseManaged()
        {
            ReleaseTessellation();
        }
        /// <summary>
        /// throw out mesh
        /// </summary>
        private unsafe void ReleaseTessellation()
        {
            // Release, delete, then null the field, so a second call does nothing. Unlike the Body
            // setter, this leaves m_indices, m_points and m_bbox unchanged.
            gcTessellation_c* ptr = m_tess;
            if (ptr != null)
            {
                Module1.brln(ptr);
                Module1.delete(ptr, 816ul);
                m_tess = null;
            }
        }
        /// <summary>
        /// Determines whether Packet is valid.
        /// </summary>
        /// <param name="request">IRequest object</param>
        /// <returns>true if valid</returns>
        public override bool Validate(Request_c request)
        {
            // Only a body is required; the mesh arrays may still be null when this returns true.
            return m_body != null;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="request">IRequest object</param>
        /// <param name="index">int</param>
        /// <returns>true</returns>
        public override bool Initialize(Request_c request, int index)
        {
            // Builds no mesh and reads neither argument.
            return true;
        }

        /// <summary>
        /// True if Feature is created.
        /// </summary>
        /// <param name="request">IRequest object</param>
        /// <param name="index">int</param>
        /// <returns>true</returns>
        public override bool CreateFeature(Request_c request, int index)
        {
            return true;
        }

        /// <summary>
        /// The index used to identify triangles
        /// </summary>
        public int[] TriangleIndices
        {
            // Returns the internal array itself, so changes made by callers reach this packet. It
            // is null after Body replaces an existing tessellation.
            get { return m_indices; }
        }

        /// <summary>
        /// The vector representing vertices
        /// </summary>
        public double[] Positions
        {
            get { return m_points; }
        }

        /// <summary>
        /// The vector representing model bounding box.
        /// This is used to calculate sag
        /// </summary>
        public double[] BBox
        {
            get { return m_bbox; }
        }

        /// <summary>
        /// The body which is to be included in the mesh
        /// </summary>
        public unsafe CoreBody_c Body
        {
            get
            {
                return m_body;
            }
            set
            {
                // The body is stored first. Any existing tessellation is then freed and the
                // derived arrays cleared so they cannot describe the old body. This happens even
                // when the same body is assigned again.
                m_body = value;
                gcTessellation_c* ptr = m_tess;
                if (ptr != null)
                {
                    Module1.brln(ptr);
                    Module1.delete(ptr, 816ul);
                    m_tess = null;
                    m_indices = null;
                    m_points = null;
                    m_bbox = null;
                }
            }
        }
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both branches free the native tessellation. The disposing flag only chooses
                // which helper runs.
                ReleaseManaged();
            }
            else
            {
                ReleaseTessellation();
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            // Finalization is suppressed only after the native memory has been released.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
