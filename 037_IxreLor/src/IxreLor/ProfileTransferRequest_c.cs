/*
 * Defines a model request for moving profile data whose own packet hooks do little:
 * InitializePacket produces no packet and ApplyPacket leaves the work to the packet's Apply. Two
 * nested packets carry the data in opposite directions. TransferOut_c holds a profile wrapper
 * object for use within the same process. TransferIn_c holds a string package for handing profile
 * data to a new instance. Both accept any request in Validate.
 */
using System;

namespace IxreLor
    {
    public class ProfileTransferRequest_c : ModelRequest_c
        {
        public unsafe ProfileTransferRequest_c(CoreModel_c coreModel) : base(new CoreComponent_c(coreModel.Model))
            {
            // Keeps the request reachable until construction finishes, after the base has been
            // given a component built from the model's Model.
            GC.KeepAlive(this);
            }

        public override DataPacket_c InitializePacket()
            {
            // Returns null instead of reading the current state into a packet, so any packet
            // passed to ApplyPacket has to be built by the caller.
            return null;
            }

        public override bool ApplyPacket(DataPacket_c packet, int index)
            {
            // Lets the packet decide how to apply itself to this request at the given index; a
            // null packet throws NullReferenceException here.
            return packet.Apply(this, index);
            }

        public class TransferOut_c : DataPacket_c
            {
            ProfileWrapper_w m_profileWrapper;
            string m_profilePackage;

            // OUT uses a profile wrapper, for in-process transfer.
            public TransferOut_c(ProfileWrapper_w profile)
                {
                m_profileWrapper = profile;
                }

            /// <summary>
            /// Leaves the wrapper null until the Profile setter assigns one.
            /// </summary>
            public TransferOut_c()
                {
                }

            public override bool Validate(Request_c request)
                {
                // Accepts any request, including null, without checking it.
                return true;
                }

            public ProfileWrapper_w Profile
                    {
                    set
                        {
                        m_profileWrapper = value;
                        }
                    get
                        {
                        return m_profileWrapper;
                        }
                    }

            public string Package
                    {
                    get
                        {
                        return m_profilePackage;
                        }
                    }
            }

        public class TransferIn_c : DataPacket_c
            {
            ProfileWrapper_w m_profileWrapper;
            string m_profilePackage;

            // IN uses a package - the only way to pass profile data to a new instance. The format is a string!
            public TransferIn_c(string profile)
                {
                m_profilePackage = profile;
                }

            /// <summary>
            /// Leaves the package null until the Package setter assigns one.
            /// </summary>
            public TransferIn_c()
                {
                }

            public override bool Validate(Request_c request)
                {
                return true;
                }

            /// <summary>
            /// Reports success without reading anything from the request; the package string is
            /// this packet's only state.
            /// </summary>
            public override bool Initialize(Request_c request, int index)
                {
                return true;
                }

            /// <summary>
            /// Reports success without creating or storing any native feature on the request.
            /// </summary>
            public override bool CreateFeature(Request_c request, int index)
                {
                return true;
                }

            public ProfileWrapper_w Profile
                    {
                    get
                        {
                        return m_profileWrapper;
                        }
                    }

            public string Package
                    {
                    set
                        {
                        m_profilePackage = value;
                        }
                    get
                        {
                        return m_profilePackage;
                        }
                    }
            }
        }
    }
