/*
 * A request that holds an ordered list of feature slots. Slot 0 is the main feature, and both
 * isEditFeatureMode and RequiresWarning read it. A request counts as editing when that slot
 * already points at a native feature. ApplyPacket creates a native feature for an empty slot
 * before applying the packet. SerializePacket makes a copy of a packet by serializing it to XML
 * and reading it back. It draws XmlSerializer instances from a static cache shared by all requests
 * and keyed by packet type and extra types.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CoreInterface;
using IxreLor;
namespace IxreLor
{
    public abstract partial class FeatureRequest_c : ModelRequest_c
    {
        private CoreFeature_c m_coreFeature;
        
        private List<CoreFeature_c> m_coreFeatureList;
        
        private CoreProfileFeature_c m_profile;
        
        /// <summary>
        /// Created on first use and never cleared, so each type combination gets one serializer for
        /// the life of the process.
        /// </summary>
        private static Dictionary<serializerCache, XmlSerializer> m_serializers;
        

        public FeatureRequest_c(CoreComponent_c coreComp)
            : base(coreComp)
        {
            // A fresh empty feature fills slot 0, so the list starts with exactly one entry.
            m_coreFeature = new CoreFeature_c();
            m_profile = null;
            m_coreFeatureList = new List<CoreFeature_c>(8);
            m_coreFeatureList.Insert(0, m_coreFeature);
            GC.KeepAlive(this);
        }

        public FeatureRequest_c(CoreComponent_c coreComp, CoreFeature_c f)
            : base(coreComp)
        {
            m_coreFeature = f;
            m_profile = null;
            // The field has not been assigned yet at this point. The else branch therefore builds
            // a one-entry list with f at slot 0.
            List<CoreFeature_c> retval = m_coreFeatureList;
            if (retval != null)
            {
                retval.Add(f);
            }
            else
            {
                retval = new List<CoreFeature_c>(1);
                m_coreFeatureList = retval;
                retval.Insert(0, f);
            }
            GC.KeepAlive(this);
        }

        public CoreFeature_c Feature
        {
            get { return m_coreFeature; }
            set { m_coreFeature = value; }
        }

        [IndexerName("FeatureList")]
        public CoreFeature_c this[int index]
        {
            get
            {
                CoreFeature_c retval = m_coreFeatureList[index];
                GC.KeepAlive(this);
                return retval;
            }
            set
            {
                // The setter inserts instead of replacing. Assigning C to index 1 of [A, B] gives
                // [A, C, B], and the count grows by one.
                m_coreFeatureList.Insert(index, value);
                GC.KeepAlive(this);
            }
        }

        public CoreProfileFeature_c SketchBasedProfileFeature
        {
            get { return m_profile; }
            set { m_profile = value; }
        }

        protected unsafe DataPacket_c SerializePacket(DataPacket_c packet)
        {
            MemoryStream fs = new MemoryStream();
            DataPacket_c result;
            XmlSerializer serializer;
            try
            {
                XmlPacketReader reader;
                Type[] types = packet.SerializeTypes();
                serializer = Serializer(packet.GetType(), types);
                // Serializes the packet, rewinds, then deserializes through a reader that carries
                // the model pointer. Without the rewind, deserialization would start at the end of
                // the stream.
                serializer.Serialize(fs, packet);
                fs.Position = 0L;
                reader = new XmlPacketReader(fs, CoreModel.Model);
                // With the resolver set to null, no external resources named in the XML are
                // fetched.
                reader.XmlResolver = null;
                result = (serializer.Deserialize(reader) as DataPacket_c);
                // The original packet is told about its replacement before the bytes are
                // journaled.
                packet.NotifyPacketChanged(result);
                // ToArray is called before fs.Close in the finally block.
                JournalOut(fs.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                fs.Close();
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ApplyPacket(DataPacket_c packet, int index)
        {
            CoreFeature_c feature = m_coreFeatureList[index];
            GC.KeepAlive(this);
            // A slot without a native feature needs CreateFeature to succeed. If it fails, the
            // method returns false and Apply never runs.
            if (feature.Feature == null && !packet.CreateFeature(this, index))
            {
                packet.CoreStatus = packet.CoreStatus;
                GC.KeepAlive(this);
                return false;
            }
            else
            {
                // Runs when the slot already had a feature or creation succeeded, and its result
                // decides the outcome.
                if (packet.Apply(this, index))
                {
                    return true;
                }
                else
                {
                    packet.CoreStatus = packet.CoreStatus;
                    GC.KeepAlive(this);
                    return false;
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool initialiseFeatureList(int count)
        {
            // Grows only when count is larger than the current size. New features are inserted at
            // positions 1 to count-1, so count-1 entries are added. One entry with count 3 gives 3
            // entries. Two entries [A, B] with count 3 gives [A, new, new, B].
            if (count > m_coreFeatureList.Count)
            {
                int index = 1;
                if (1 < count)
                {
                    do
                    {
                        m_coreFeatureList.Insert(index, new CoreFeature_c());
                        index++;
                    }

                    while (index < count);
                }
            }
            GC.KeepAlive(this);
            // Returns true whether or not anything was added.
            return true;
        }

        public override unsafe CoreStatus_c RequiresWarning(DataPacket_c packet)
        {
            CoreFeature_c feature = m_coreFeatureList[0];
            GC.KeepAlive(this);
            // A warning is requested only in edit mode. A request that is still creating its
            // feature returns null.
            if (feature.Feature != null)
            {
                GC.KeepAlive(this);
                return packet.DataRequiresPreApplyWarning(this);
            }
            else
            {
                return null;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isEditFeatureMode()
        {
            CoreFeature_c feature = m_coreFeatureList[0];
            GC.KeepAlive(this);
            // True only when slot 0 exists and already points at a native feature. The list must
            // not be empty, or the indexer throws.
            if (feature != null)
            {
                feature = m_coreFeatureList[0];
                GC.KeepAlive(this);
                if (feature.Feature != null)
                {
                    return true;
                }
            }
            GC.KeepAlive(this);
            return false;
        }

        private static XmlSerializer Serializer(Type packetType, Type[] types)
        {
            XmlSerializer result = null;
            if (m_serializers == null)
            {
                m_serializers = new Dictionary<serializerCache, XmlSerializer>(new CompareSerializers());
            }
            serializerCache key = new serializerCache(packetType, types);
            result = null;
            // A matching key returns the cached serializer. Otherwise a new one is built and
            // stored under the key.
            if (m_serializers.TryGetValue(key, out result))
            {
                return result;
            }
            else
            {
                result = new XmlSerializer(packetType, types);
                m_serializers[key] = result;
                return result;
            }
        }
        
        /// <summary>
        /// Cache key. The hash is the packet type's hash plus each extra type's hash, and int
        /// addition wraps if it overflows. The sum ignores order, so [A, B] and [B, A] share a
        /// hash, yet Equals treats them as different keys.
        /// </summary>
        private class serializerCache
        {
            public Type[] m_types;
            
            public Type m_packetType;
            
            public int m_key;
            

            public serializerCache(Type packetType, Type[] types)
            {
                m_types = types;
                m_packetType = packetType;
                m_key = packetType.GetHashCode();
                int i = 0;
                if (0 < types.Length)
                {
                    do
                    {
                        int hash = types[i].GetHashCode();
                        m_key = m_key + hash;
                        i++;
                    }

                    while (i < types.Length);
                }
                GC.KeepAlive(this);
            }
        }

        private class CompareSerializers : IEqualityComparer<FeatureRequest_c.serializerCache>
        {
            public CompareSerializers()
            {
            }

            public virtual int GetHashCode(serializerCache obj)
            {
                return obj.m_key;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool Equals(serializerCache x, serializerCache y)
            {
                // Keys are equal only when the packet type and hash match, the arrays have the
                // same length, and the types match position by position.
                if (x.m_packetType == y.m_packetType && x.m_key == y.m_key)
                {
                    Type[] xTypes = x.m_types;
                    Type[] yTypes = y.m_types;
                    if (xTypes.GetLength(0) == yTypes.GetLength(0))
                    {
                        int index = 0;
                        Type[] types = x.m_types;
                        while (index < types.GetLength(0))
                        {
                            if (x.m_types[index] != y.m_types[index])
                            {
                                return false;
                            }
                            index++;
                            types = x.m_types;
                        }
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
