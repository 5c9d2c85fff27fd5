/*
 * Ties a request to a document that the constructor opens by file name. It keeps the document's
 * core model, storage, model context and the created and current version numbers. The packet hooks
 * here do nothing and report success, and InitializePacket returns null. Update and
 * UnitsConversion forward to m_coreModel, so both need it set.
 */
using IxreLor;
using System;

namespace IxreLor
{
    public partial class DocRequest_c : Request_c, System.IDisposable
    {
        private void Cleanup()
        {
        }
        protected CoreModel_c m_coreModel;
        protected CoreStorage_c m_storage;
        protected uint m_versionCreated;
        protected uint m_versionCurrent;
        unsafe protected ModelContext_c* m_modelContext;

        /// <summary>
        /// The document opens during construction, so an exception from Open means no request
        /// object is built.
        /// </summary>
        public DocRequest_c(string filename)
        {
            Open(filename);
        }
        public virtual void ApplyToFeature(CoreFeature_c feat, DataPacket_c packet)
        {
        }
        public override bool ApplyPacket(DataPacket_c dp, int index)
        {
            return true;
        }
        public override bool FinishCreation(DataPacket_c packet)
        {
            return true;
        }
        public override bool FinishEdit(DataPacket_c packet)
        {
            return true;
        }

        public override DataPacket_c InitializePacket()
        {
            return null;
        }
        public void Update()
        {
            m_coreModel.Update();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The stored uint is cast to int, which wraps without a checked context: 3000000000 reads
        /// back as -1294967296.
        /// </summary>
        public int VersionCreated => (int)m_versionCreated;
        public int VersionCurrent => (int)m_versionCurrent;
        public CoreModel_c Model => m_coreModel;

        public override IUnitsConversion UnitsConversion
        {
            get {
                IUnitsConversion res;
                res = m_coreModel.UnitsConversion;
                GC.KeepAlive(this);
                return res;
            }
        }
        /// <summary>
        /// Returns 0 here; callers get only what an override reports.
        /// </summary>
        protected virtual int Save(string filename)
        {
            return 0;
        }
        /// <summary>
        /// Cleanup runs only on an explicit Dispose, where disposing is true; with disposing false
        /// nothing happens.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cleanup();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }
}
