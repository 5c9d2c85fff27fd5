using System;

namespace IxreLor;
/// <summary>
/// GtolRequest Class
/// </summary>
public class GtolRequest_c : FeatureRequestBase
{
    /// <summary>
    /// GtolRequest constructor with an existing feature.
    /// </summary>
    /// <param name="coreComp">Core Component</param>
    /// <param name="coreFeat">Core Feature</param>
    public GtolRequest_c ( CoreComponent_c coreComp, CoreFeature_c coreFeat )
        : base (coreComp, coreFeat)
    {
    }
    /// <summary>
    /// GtolRequest constructor.
    /// </summary>
    /// <param name="coreComp">Core Component</param>
    public GtolRequest_c ( CoreComponent_c coreComp )
        : base (coreComp)
    {
    }
    /// <summary>
    /// Gtol dose not create feature. It returns false.
    /// </summary>
    /// <param name="packet">data packet</param>
    /// <returns>false</returns>
    public override bool FinishCreation ( DataPacket_c packet )
    {
        // Always false, so creation through this request never reports success.
        return false;
    }
    /// <summary>
    /// Initializes packet.
    /// </summary>
    /// <returns>New DataPacket</returns>
    public override DataPacket_c InitializePacket ()
    {
        // Returns the main packet directly, not wrapped in RootGtolPacket_c. Unlike the other
        // requests here, Initialize is not called on it first.
        return new MainGtolPacket_c();
    }
    /// <summary>
    /// Root Gtol packet.It currently  not used.
    /// </summary>
    [Serializable]
    public class RootGtolPacket_c : RootDataPacket_c
    {
        /// <summary>
        /// Dose not intialized packet.
        /// </summary>
        /// <param name="request">request</param>
        /// <param name="index">index</param>
        /// <returns>false</returns>
        public override bool Initialize ( Request_c request, int index )
        {
            // Always false, whatever request or index is given.
            return false;
        }
    }
    /// <summary>
    /// Main Gtol packet.Has implemention for all methods .
    /// </summary>
    public class MainGtolPacket_c : MainDataPacket_c
    {
        private bool m_tol;
        
        /// <summary>
        /// MainGtolPacket constructor.
        /// </summary>
        public MainGtolPacket_c ()
        {
            // CoreTol is only stored; no method of this packet reads it.
            m_tol = false;
        }
        /// <summary>
        /// Validates the packet.
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>false</returns>
        public override bool Validate ( Request_c request )
        {
            // Validate, Initialize, Apply and CreateFeature all return false regardless of input
            // or CoreTol.
            return false;
        }
        /// <summary>
        /// Initializes the packet.
        /// </summary>
        /// <param name="request">request</param>
        /// <param name="index">index</param>
        /// <returns>false</returns>
        public override bool Initialize ( Request_c request, int index )
        {
            return false;
        }
        /// <summary>
        /// Applies the packet.
        /// </summary>
        /// <param name="request">request</param>
        /// <param name="index">index</param>
        /// <returns>false</returns>
        public override bool Apply ( Request_c request, int index )
        {

            return false;
        }
        /// <summary>
        /// Creates the feature.
        /// </summary>
        /// <param name="request">request</param>
        /// <param name="index">index</param>
        /// <returns>false</returns>
        public override bool CreateFeature ( Request_c request, int index )
        {
            return false;
        }
        /// <summary>
        /// Property Coretol
        /// </summary>
        public bool CoreTol
        {
            set
            {
                m_tol = value;
            }
            get
            {
                return m_tol;
            }
        }
    }
}
