using System;
using System.IO;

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
