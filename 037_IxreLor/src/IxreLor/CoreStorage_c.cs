/*
 * Wraps a native file storage pointer and hands out its archive and raw storage.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
    /// <summary>
    /// This class wraps the CoreStorage used in Core New methods
    /// </summary>
    public partial class CoreStorage_c : IDisposable
    {
        unsafe private suFileStorage* m_rootStorage;
        private int m_version;

        public int Version
        {
            get { return m_version; }
        }

        /// <summary>
        /// Get the su archive
        /// </summary>
        [CLSCompliant(false)]
        public unsafe su_CArchive* Archive
        {
            get
            {
                su_CArchive* ret;

                // The archive is fetched from the native storage on each read rather than cached.
                ret = m_rootStorage->GetArchive();

                GC.KeepAlive(this);
                return ret;
            }
        }

        [CLSCompliant(false)]
        public unsafe suFileStorage* StructuredStorage
        {
            get
            {
                return m_rootStorage;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Native resources are released only on an explicit Dispose, because the finalizer
            // path, with disposing false, does nothing here.
            if (disposing)
            {
                DeleteResources();
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
