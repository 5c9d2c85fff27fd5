using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using CoreInterface;

namespace IxreLor
{
    /// <summary>
    /// manages all the data ralted to a feature 
    /// </summary>
    public class CoreFeature_c : CoreConcept_c, IDisposable
    {
        /// <summary>
        /// Native feature pointer; this class does not free it.
        /// </summary>
        unsafe protected moFeature_c* m_feature;
        
        // the sw version in which the concept for jthis feature was created
        protected uint m_versionCreated;  

        //the time the concept for this feature was created.
        protected uint m_dateCodeCreated;
        
        //the swversion that last modifie dthis feature
        protected uint m_versionUpdated;  

        //the time the feature was last modified (the lstupdate is true if this is zero
        protected uint       m_dateCodeUpdated;  

        private CoreModel_c m_coreModel;
        private bool isSuppressed = false;

        /// <summary>The model the feature belongs to, when it is known.</summary>
        public CoreModel_c CoreModel
        {
            get { return m_coreModel; }
            set { m_coreModel = value; }
        }


        /// <summary>
        /// copy constructor
        /// </summary>
        unsafe public CoreFeature_c(CoreFeature_c f)
        {
            m_feature = f.Feature;
        }

        unsafe public CoreFeature_c(CObject* feat)
        {
            m_feature = (moFeature_c*)feat;
        }

        unsafe public CoreFeature_c(moFeature_c* feat)
        {
            m_feature = feat;
        }

        //default constructor
        unsafe public CoreFeature_c()
        {
            m_feature = null;
        }

        ~CoreFeature_c()
        {
            DeleteResources();
        }

        private void DeleteResources()
        {
            
        }

        /// <summary>
        /// Ths method allows a feature of the same type that is in the
        /// utility code to the current application.
        /// </summary>
        public CoreFeature_c Copy()
        {
            CoreFeature_c ret;

            ret = new CoreFeature_c(this);
            ret.CopyFeature();

            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Access to native feature
        /// </summary>
        
        [CLSCompliant(false)]
        virtual unsafe public moFeature_c* Feature
        {
            get { return m_feature; }
            set { m_feature = value; }
        }

        public override ConceptList_c ChildConcepts
        {
            get
            {
                return base.ChildConcepts;
            }
        }

        [System.CLSCompliant(false)]
        public override unsafe moConcept_c* Concept
        {
            get
            {
                // A feature is reached as a concept through a direct pointer cast.
                return (moConcept_c*)Feature;
            }
        }

        public uint VersionCreated
        {
            get { return m_versionCreated; }
        }
        public uint DateCodeCreated
        {
            get { return m_dateCodeCreated; }
        }

        public uint VersionUpdated
        {
            get { return m_versionUpdated; }
        }

        public uint DateCodeUpdated
        {
            get { return m_dateCodeUpdated; }
        }

        public override string ToString()
        {
            return Name;
        }

        [CLSCompliant(false)]
        unsafe private void CopyFeature()
        {
            moFeature_c* feature;
            CRuntimeClass* c;

            feature = this.Feature;

            // Configuration data takes the configuration copy path and every other feature takes
            // the general feature copy path.
            c = (CRuntimeClass*)NativeMethods.ConfigData();
            if (((CObject*)feature)->IsKindOf(c) != 0)
            {
                new DoCopyConfiguration_c(this);
            }
            else
            {
                new DoCopyFeature_c(this);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {

            if (disposing)
            {
                DeleteResources();
                return;
            }

            DeleteResources();

        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// A plane in the feature tree
    /// </summary>
    public class CoreRefPlane_c : CoreFeature_c
    {
        unsafe public CoreRefPlane_c(CObject* feat)
            : base((moFeature_c*)feat)
        {
        }

        public CoreRefPlane_c()
            : base()
        {
        }
    }
}
