/*
 * Ties one node and stream of a native model context to an archive that can be read. The
 * constructor only records the context and the two names. Each Read method first sets the caller's
 * output pointer to null. Then, only if Open returns true, it reads the context's archive into
 * that pointer and calls Close. Close frees the helper objects and then releases the stream before
 * the node. Dispose reaches the same Close through Destroy.
 */
using System;
using IxreLor;
using System.Runtime.InteropServices;
namespace IxreLor
{
    internal partial class ArchiveStream : IDisposable
    {
        /// <summary>
        /// Close calls releaseNode only while this is true, then clears it.
        /// </summary>
        private bool m_attachedToNode;

        private bool m_attachedToStream;

        /// <summary>
        /// Close runs the destructor on this helper object before deleting its memory, then sets
        /// the pointer to null.
        /// </summary>
        private unsafe moArchiveHelperObject_c* m_aho;

        private unsafe moArchiveHelper_c* m_ah;

        private string m_node;

        private string m_stream;

        private unsafe ModelContext_c* m_modelContext;

        /// <summary>
        /// Stores the values and acquires nothing native. Both attachment flags start false, so a
        /// Close before any Open releases nothing from the context.
        /// </summary>
        public unsafe ArchiveStream(ModelContext_c* modelContext, string node, String stream)
        {
            m_attachedToNode = false;
            m_attachedToStream = false;
            m_aho = null;
            m_node = node;
            m_stream = stream;
            m_modelContext = modelContext;
        }

        private void Destroy()
        {
            Close();
        }

        public void Close()
        {
            unsafe
            {                   
                moArchiveHelperObject_c *aho = m_aho;
                if (aho != null)
                {
                    Module1.destructArchiveHelperObject(aho);
                    Module1.delete(aho, 2192UL);
                }
                // Set to null so a later Close skips the destructor and delete for this object.
                m_aho = null;

                Module1.delete(m_ah, 16UL);
                m_ah = null;

                // The stream is released before the node. Each flag is cleared once its release is
                // done, so a repeated Close does not release it again.
                if (m_attachedToStream)
                {
                    m_modelContext->releaseStream();
                    m_attachedToStream = false;
                }
                if (m_attachedToNode)
                {
                    m_modelContext->releaseNode();
                    m_attachedToNode = false;
                }                    

            }
        }

        public unsafe su_CArchive* Archive
        {
            get
            {
                // The archive is fetched from the context on every read. KeepAlive keeps this
                // wrapper reachable until that native call has returned.
                su_CArchive* retval = m_modelContext->Archive;
                GC.KeepAlive(this);
                return retval;
            }
        }

        public unsafe ModelContext_c* ModelContext
        {
            get { return m_modelContext; }
        }

        public unsafe moArchiveHelper_c* ArchiveHelper
        {
            get { return m_ah; }
        }

        public String Stream
        {
            get { return m_stream; }
            set { m_stream = value; }
        }


        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Cleanup runs only on the disposing path. A call with false does nothing.
            if (disposing)
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public unsafe void ReadConfigurationManager(moConfigurationMgr_c **obj)
        {
            *((long *) obj) = 0L;
            // The output is set to null before Open, so a failed Open leaves the caller holding
            // null. Close runs only after a successful Open.
            if (Open())
            {
                Module1.moReadArchive(Archive, obj);
                Close();
            }
        }

        public unsafe void ReadVersionHistory(moVersionHistory_c **obj)
        {
            *((long *) obj) = 0L;
            if (Open())
            {
                Module1.moReadArchive(Archive, obj);
                Close();
            }
        }

        public unsafe void ReadBiography(moBiography_c **obj)
        {
            *((long *) obj) = 0L;
            if (Open())
            {
                Module1.moReadArchive(Archive, obj);
                Close();
            }
        }
    }
}
