/*
 * An import request whose data packet carries a body package string. ApplyPacket first turns the
 * packet into a serialized copy through SerializePacket. If the slot at the index has no native
 * feature, it creates one from that copy. Otherwise it applies the copy to the existing feature.
 */
using System;
using System.Runtime.InteropServices;
using CoreInterface;
using IxreLor;
namespace IxreLor
{
    public class BodyImportRequest_c : ModelFeatureRequest
    {
        public class BodyPacket_c : DataPacket_c
        {
            /// <summary>
            /// Package contents. The parameterless constructor leaves it null.
            /// </summary>
            private string m_bodyPackage;
            

            public BodyPacket_c(string package)
            {
                m_bodyPackage = package;
            }

            public BodyPacket_c() : base()
            {
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                bool retval;
                // Validation passes whenever the package differs from the empty string, so a null
                // package also passes because null != "".
                string text = "";
                retval = m_bodyPackage != text;
                GC.KeepAlive(this);
                return retval;
            }

            public string Package
            {
                get { return m_bodyPackage; }
                set { m_bodyPackage = value; }
            }
        }
        

        public BodyImportRequest_c(CoreFeature_c coreFeat) : base(null, coreFeat)
        {
        }

        public unsafe BodyImportRequest_c(CoreModel_c coreModel)
            : base(new CoreComponent_c(coreModel.Model->getTopLevelModel()))
        {
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ApplyPacket(DataPacket_c packet, int index)
        {
            // The copy returned here is used, not the caller's packet. The index must name an
            // existing slot, or the list indexer throws.
            DataPacket_c temp = SerializePacket(packet);
            if (((FeatureRequest_c) this)[index].Feature == null)
            {
                GC.KeepAlive(this);
                return temp.CreateFeature(this, index);
            }
            else
            {
                return temp.Apply(this, index);
            }
        }

        public override DataPacket_c InitializePacket()
        {
            BodyPacket_c retval = new BodyPacket_c();
            // The new packet is initialized against slot 0.
            retval.Initialize(this, 0);
            return retval;
        }
    }
}
