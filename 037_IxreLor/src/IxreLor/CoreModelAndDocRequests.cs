using System;
using System.IO;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public partial class CoreModel_c
    {
        private unsafe moModel_c* m_model;

        public unsafe CoreModel_c(moModel_c* model)
        {
            m_model = model;
        }

        /// <summary>The native model: the one given, else the one of the model context.</summary>
        public unsafe moModel_c* Model
        {
            get
            {
                if (m_model != null)
                    return m_model;
                return m_modelContext == null ? null : ((ModelContext_c*)m_modelContext)->getModel();
            }
        }

        public unsafe FeatureList Features
        {
            get
            {
                FeatureList features = new FeatureList();
                if (Model != null)
                    Model->getFeatures(features.ObList);
                return features;
            }
        }

        public unsafe BodyList Bodies
        {
            get
            {
                BodyList bodies = new BodyList();
                if (Model != null)
                    Model->getBodies(bodies.ObList);
                return bodies;
            }
        }

        public unsafe void Update()
        {
            if (Model != null)
                Model->rebuild();
        }
    }

    public partial class DocRequest_c
    {
        /// <summary>A request on a document that is already open in the host.</summary>
        public DocRequest_c()
        {
        }

        /// <summary>Opens the document through the kernel; a file the kernel cannot open throws.</summary>
        protected unsafe void Open(string filename)
        {
            fixed (char* path = filename)
            {
                m_modelContext = NativeMethods.moOpenDocument(path);
            }
            if (m_modelContext == null)
                throw new FileNotFoundException("The document could not be opened.", filename);
            m_coreModel = new CoreModel_c(m_modelContext);
        }

        public unsafe void Close()
        {
            if (m_modelContext != null)
            {
                NativeMethods.moCloseDocument(m_modelContext);
                m_modelContext = null;
            }
            Dispose();
        }
    }
}

namespace IxreLor
{
    public partial class MeshRequest_c
    {
        public partial class SimpleDisplayMesh_c
        {
            /// <summary>
            /// Tessellates the body through the kernel and keeps the vertex positions (x, y, z
            /// each), the triangle indices and the box (min x, y, z, max x, y, z).
            /// </summary>
            public override unsafe bool Apply(Request_c request, int index)
            {
                if (!Validate(request))
                    return false;
                ReleaseTessellation();
                m_tess = NativeMethods.gcTessellation_c__ctor((gcTessellation_c*)Module1.@new(816UL));
                NativeMethods.gcBody_w_tessellate(m_body.GcBody, m_tess);

                m_points = new double[3 * NativeMethods.gcTessellation_c_getPointCount(m_tess)];
                if (m_points.Length > 0)
                    Marshal.Copy((IntPtr)NativeMethods.gcTessellation_c_getPoints(m_tess), m_points, 0, m_points.Length);
                m_indices = new int[NativeMethods.gcTessellation_c_getIndexCount(m_tess)];
                if (m_indices.Length > 0)
                    Marshal.Copy((IntPtr)NativeMethods.gcTessellation_c_getIndices(m_tess), m_indices, 0, m_indices.Length);
                m_bbox = new double[6];
                fixed (double* box = m_bbox)
                {
                    NativeMethods.gcTessellation_c_getBox(m_tess, box);
                }
                return true;
            }
        }
    }

    public partial class CreateSweepRequest_c
    {
        public partial class CreateSweepPacket_c
        {
            /// <summary>Has the kernel sweep the section along the path and keeps the body package and error id.</summary>
            public override unsafe bool Apply(Request_c request, int index)
            {
                if (!Validate(request))
                    return false;
                CoreModel_c model = ((ModelRequest_c)request).CoreModel;
                int errorID;
                SweepBodyPackage = NativeMethods.moSweepFromPackages(model == null ? null : model.Model, SectionProfilePackage, PathProfilePackage, CreateThinSweep, WallThickness, out errorID);
                ErrorID = errorID;
                return true;
            }
        }
    }
}

namespace IxreLor
{
    public partial class Initialize
    {
        /// <summary>Starts the kernel once per process; Dispose stops it.</summary>
        public Initialize()
        {
            if (!m_initialized)
            {
                NativeMethods.Start();
                m_initialized = true;
            }
        }
    }
}
