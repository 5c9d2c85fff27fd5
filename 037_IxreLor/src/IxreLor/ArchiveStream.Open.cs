using System;

namespace IxreLor
{
    internal partial class ArchiveStream
    {
        /// <summary>
        /// Attaches the model context to the storage node and then to the stream; false (with
        /// whatever was attached left for Close) when either is absent.
        /// </summary>
        private unsafe bool Open()
        {
            fixed (char* node = m_node)
            {
                m_attachedToNode = m_modelContext->attachNode(node) != 0;
            }
            if (!m_attachedToNode)
                return false;
            fixed (char* stream = m_stream)
            {
                m_attachedToStream = m_modelContext->attachStream(stream) != 0;
            }
            return m_attachedToStream;
        }
    }

    partial class DoCopyFeature_c
    {
        /// <summary>Copies the feature into its model.</summary>
        public unsafe DoCopyFeature_c(CoreFeature_c coreFeat)
        {
            m_coreFeat = coreFeat;
            m_model = coreFeat.Feature == null ? null : coreFeat.Feature->getModel();
            DoCopy();
        }

        private unsafe void SerializedCopy()
        {
            NativeMethods.moSerializedCopy(m_coreFeat.Feature, m_model);
        }
    }

    partial class DoCopyConfiguration_c
    {
        private unsafe moBaseConfiguration_c* BaseConfig => (moBaseConfiguration_c*)CoreFeature.Feature;
    }
}
