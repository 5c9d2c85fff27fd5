using System;

namespace IxreLor;
/// <summary>
/// OptObjectiveRequest_c request class for Optimization Objective
/// </summary>
public class OptObjectiveRequest_c : CopyingFeatureRequest
{
    /// <summary>
    /// OptObjective Request class constructor
    /// </summary>
    /// <param name="coreComp">Core Component object</param>
    /// <param name="coreFeat">Core Feature object</param>
    public OptObjectiveRequest_c ( CoreComponent_c coreComp, CoreFeature_c coreFeat )
        : base (coreComp, coreFeat)
    {
    }

    /// <summary>
    /// OptObjective Request Class Constructor
    /// </summary>
    /// <param name="coreComp">Core Component object</param>
    public OptObjectiveRequest_c (CoreComponent_c coreComp)
    : base( coreComp )
    {
    }

    /// <summary>
    /// Abstract method that must be implemented to create an 
    /// OptObjectiveRequest Packet class
    /// </summary>
    /// <remarks>This will be called when request to be executed is generated</remarks>
    /// <returns>Packet of type RootOptObjectivePacket_c</returns>
    public override DataPacket_c InitializePacket ()
    {

        // Initialized here, so the root packet already holds a MainOptObjectivePacket_c as its
        // active packet when returned.
        RootOptObjectivePacket_c packet = new RootOptObjectivePacket_c();
        // Index 0 is only forwarded; neither packet uses it.
        packet.Initialize ( this, 0 );
        return packet;
    }

    /// <summary>
    /// OptObjectiveRequest Finish Creation function
    /// </summary>
    /// <param name="packet">Core Data Packet</param>
    /// <returns>True</returns>
    public override bool FinishCreation ( DataPacket_c packet )
    {
        // Always true; no packet data is read and the model is not changed.
        return true;
    }


    /// <summary>
    /// OptObjectiveRequest Finish Edit function
    /// </summary>
    /// <param name="packet">Core Data Packet</param>
    /// <returns>True</returns>
    public override bool FinishEdit ( DataPacket_c packet )
    {
        // Same as FinishCreation: reports success without reading the packet.
        return true;
    }

    /// <summary>
    /// OptObjectiveRequest class function for Cancel Creation
    /// </summary>
    /// <param name="packet">Core Data Packet</param>
    /// <param name="rebuild">bool</param>
    public override void CancelCreation ( DataPacket_c packet, bool rebuild )
    {
    }
    /// <summary>
    /// OptObjectiveRequest class function for Cancel Edit
    /// </summary>
    public override void CancelEdit ()
    {
    }

    /// <summary>
    /// Class for Core OptObjective Packet
    /// </summary>
    public class RootOptObjectivePacket_c : RootDataPacket_c
    {
        /// <summary>
        /// Method that MUST be implemented to call OptObjectivePacket
        /// </summary>
        /// <param name="request">Core Request Object</param>
        /// <param name="index">index</param>
        /// <remarks>Index not used for this packet and request</remarks>
        /// <returns>True</returns>
        public override bool Initialize ( Request_c request, int index )
        {
            // The as cast yields null for any other request type. The main packet's Initialize
            // ignores its arguments, so a null does not fail here.
            OptObjectiveRequest_c OptObjectiveComp = request as OptObjectiveRequest_c;
            // A new main packet is created on every Initialize, discarding any GeomWrapper set on
            // the previous one.
            ActivePacket = new MainOptObjectivePacket_c();
            ActivePacket.Initialize ( OptObjectiveComp, index );
            GC.KeepAlive( this );
            return true;
        }
    }

    /// <summary>
    /// Class for MainOptObjective packet 
    /// </summary>
    public class MainOptObjectivePacket_c : MainDataPacket_c
    {
        /// <summary>
        /// Local parameter
        /// </summary>
        private GeometryWrapper_w m_geometry;
        /// <summary>
        /// MainOptObjectivePacket class constructor
        /// </summary>
        public MainOptObjectivePacket_c ()
        {
            // Only the GeomWrapper setter changes this field.
            this.m_geometry = null;
        }
        /// <summary>
        ///  Method defined to set validate the type to the data packet.
        /// </summary>
        /// <param name="request">Request_c request object.</param>
        /// <returns>True</returns>
        public override bool Validate ( Request_c request )
        {
            // Accepts the packet even while GeomWrapper is null.
            return true;
        }
        /// <summary>
        ///  This method is defined to set the data packet values in the model.
        /// </summary>
        /// <param name="request">Request_c request</param>
        /// <param name="index">Feature index</param>
        /// <returns>True</returns>
        public override bool Initialize ( Request_c request, int index )
        {
            return true;
        }
        /// <summary>
        ///  This method is defined to set the data packet values in the model.
        /// </summary>
        /// <param name="request">Request_c request</param>
        /// <param name="index">Feature index</param>
        /// <returns>True</returns>
        public override bool Apply ( Request_c request, int index )
        {
            // Reports success without applying anything to the request or the model.
            return true;
        }
        /// <summary>
        /// Used to create & contain optimization objective feature.
        /// </summary>
        /// <param name="request">ModelRequest_c request</param>
        /// <param name="index">index</param>
        /// <returns>True</returns>
        public override bool CreateFeature ( Request_c request, int index )
        {
            // Reports success without creating a feature, regardless of the index or geometry.
            return true;
        }
        /// <summary>
        /// Property defined to get and set GeometryWrapper 
        /// </summary>
        public virtual GeometryWrapper_w GeomWrapper
        {
            set
            {
                this.m_geometry = value;
            }
            get
            {
                return this.m_geometry;
            }
        }
    }
}
