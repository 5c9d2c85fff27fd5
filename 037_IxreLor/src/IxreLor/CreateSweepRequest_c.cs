using IxreLor;
using System;

namespace IxreLor;
/// <summary>
/// Class CreateSweepRequest_c
/// </summary>
public partial class CreateSweepRequest_c : ModelRequest_c
{
    /// <summary>
    /// CreateSweep Request class constructor
    /// </summary>
    /// <param name="coreModel">Core model</param>
    public unsafe CreateSweepRequest_c ( CoreModel_c coreModel )
         : base( new CoreComponent_c( Module1.bqbu( coreModel.Model ) ) )
    {
        GC.KeepAlive( this );
    }
    /// <summary>
    /// ApplyPacket for the CreateSweepReqest.
    /// </summary>
    /// <param name="dp">Data Packet</param>
    /// <param name="index">Index</param>
    /// <returns>True if Applied Successfully</returns>
    public override bool ApplyPacket ( DataPacket_c dp, int index )
    {
        // Success is whatever the packet's Apply reports; the request adds no checks of its own.
        return dp.Apply( this, index );
    }
    /// <summary>
    /// Initialize this packet.
    /// </summary>
    /// <returns>DataPacket_c</returns>
    public override DataPacket_c InitializePacket ()
    {
        // Each call returns a fresh packet with null package strings, CreateThinSweep false,
        // WallThickness 0.0 and ErrorID 0.
        return new CreateSweepPacket_c();
    }

    /// <summary>
    /// Class CreateSweepPacket
    /// </summary>    
    public partial class CreateSweepPacket_c : MainDataPacket_c
    {
        /// <summary>
        /// Class CreateSweepPacket Constructor
        /// </summary>
        public CreateSweepPacket_c ()
        {
        }
        #region Properties
        /// <summary>
        /// Local properties
        /// </summary>
        private string m_sweepBodyPackage;
        /// <summary>
        /// None of the package strings is checked for null or empty anywhere in this packet.
        /// </summary>
        private string m_sectionProfilePackage;
        private string m_pathProfilePackage;
        private bool m_createThinSweep;
        private double m_WallThickness;
        private int m_ErrorID;
        /// <summary>
        ///  Overriden Validate method to validate the data in the data packet.
        /// </summary>
        /// <param name="request">Request_c request.</param>  
        /// <returns>True if success</returns>
        public override bool Validate ( Request_c request )
        {
            // Always true here, so the early return in CreateFeature only takes effect when a
            // derived class overrides Validate.
            return true;
        }
        /// <summary>
        ///  Overriden CreateFeature method to create the feature using the data from the packet.
        /// </summary>
        /// <param name="request">Request_c request.</param>  
        /// <returns>True if success</returns>
        public override bool CreateFeature ( Request_c request, int index )
        {
            // The virtual call lets a subclass's Validate decide whether creation proceeds.
            if ( !Validate (request) )
            {
                return false;
            }
            // ErrorID is reset only on the success path; a failed validation leaves the earlier
            // value in place.
            this.ErrorID = 0;
            return true;
        }
        /// <summary>
        /// Gets or Sets the property which defines the sweep body packet to import
        /// </summary>        
        public virtual string SweepBodyPackage
        {
            get { return m_sweepBodyPackage; }
            set { m_sweepBodyPackage = value; }
        }
        /// <summary>
        /// Gets or Sets the property which defines the profile package to form the section in the sweep
        /// </summary>        
        public virtual string SectionProfilePackage
        {
            get { return m_sectionProfilePackage; }
            set { m_sectionProfilePackage = value; }
        }

        /// <summary>
        /// Gets or Sets the property which defines the plane which holds the section path.
        /// </summary>        
        public virtual string PathProfilePackage
        {
            get { return m_pathProfilePackage; }
            set { m_pathProfilePackage = value; }
        }

        /// <summary>
        /// Gets or Sets the boolean to create a thin sweep
        /// </summary>        
        public virtual bool CreateThinSweep
        {
            get
            {
                return m_createThinSweep;
            }
            set
            {
                m_createThinSweep = value;
            }
        }

        /// <summary>
        /// Gets or Sets the property which defines the thin wall thickness created in the sweep operation.
        /// </summary>        
        public virtual double WallThickness
        {
            // Stored whatever CreateThinSweep holds, and with no range check, so zero or negative
            // values are accepted.
            get { return m_WallThickness; }
            set { m_WallThickness = value; }
        }

        /// <summary>
        /// Gets or Sets the property to track any errors during validate, initialize or createfeature.
        /// </summary>        
        public virtual int ErrorID
        {
            get { return m_ErrorID; }
            set { m_ErrorID = value; }
        }
        #endregion
    }
}
