using IxreLor;
using System;
namespace IxreLor;
/// <summary>
/// Class for ShrinkWrapRequest
/// </summary>
public class ShrinkWrapRequest_c : CopyingFeatureRequest
{
    /// <summary>
    /// Starts false in both constructors; only the PrecomputeDoneOnce setter changes it, so code
    /// outside this class decides when precompute counts as done.
    /// </summary>
    private bool m_PrecomputeDoneOnce;
    /// <summary>
    /// Not assigned anywhere in this class; it stays null until a caller sets EnvCoupler.
    /// </summary>
    private IShinkWrap m_EnvCoupler;
    /// <summary>
    /// ShrinkWrap Request class constructor
    /// </summary>
    /// <param name="coreComp">Core Component object</param>
    /// <param name="coreFeat">Core Feature object</param>
    public ShrinkWrapRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat)
        : base(coreComp, coreFeat)
    {
        m_PrecomputeDoneOnce = false;

    }

    /// <summary>
    /// ShrinkWrap Request Class Constructor
    /// </summary>
    /// <param name="coreComp">Core Component object</param>
    public ShrinkWrapRequest_c(CoreComponent_c coreComp)
    : base(coreComp)
    {
        m_PrecomputeDoneOnce = false;
    }

    /// <summary>
    /// Abstract method that must be implemented to create a 
    /// ShrinkWrapRequest Packet class
    /// </summary>
    /// <remarks>This will be called when request to be executed is generated</remarks>
    /// <returns>Packet of type CoreShrinkWrapPacket_c</returns>
    public override DataPacket_c InitializePacket()
    {

        // The packet is initialized before it is returned, so it already holds a GeomModePacket_c
        // as its active packet.
        CoreShrinkWrapPacket_c packet = new CoreShrinkWrapPacket_c();
        // Index 0 is passed only so it can be forwarded; the root packet and this request do not
        // use it.
        packet.Initialize(this, 0);
        return packet;
    }

    /// <summary>
    /// ShrinkWrapRequest Preview function
    /// </summary>    
    /// <returns>Always null</returns>
    public override unsafe gcBody_w* Preview
    {
        // Shrink-wrap produces no preview body, so callers must accept null here.
        get { return null; }

    }

    /// <summary>
    /// ShrinkWrap Request class function for Cancel Creation
    /// </summary>
    /// <param name="packet">Core Data Packet</param>
    /// <param name="rebuild">bool</param>
    public override void CancelCreation(DataPacket_c packet, bool rebuild)
    {
    }
    /// <summary>
    /// ShrinkWrap Request class function for Cancel Edit
    /// </summary>
    public override void CancelEdit()
    {
    }
    /// <summary>
    /// ShrinkWrap Request class definition for EnvCoupler property
    /// </summary>
    public IShinkWrap EnvCoupler
    {
        get { return this.m_EnvCoupler; }
        set { this.m_EnvCoupler = value; }
    }
    /// <summary>
    /// ShrinkWrap Request class definition for PrecomputeDoneOnce property
    /// </summary>
    public bool PrecomputeDoneOnce
    {
        get
        {
            return this.m_PrecomputeDoneOnce;
        }
        set
        {
            this.m_PrecomputeDoneOnce = value;
        }
    }

    /// <summary>
    /// Class for Core ShrinkWrap Packet
    /// </summary>
    public class CoreShrinkWrapPacket_c : RootDataPacket_c
    {
        /// <summary>
        /// Method that MUST be implemented to call ShrinkWrapPacket
        /// </summary>
        /// <param name="request">Core Request Object</param>
        /// <param name="index">index</param>
        /// <remarks>Index not used for this packet and request</remarks>
        /// <returns>True</returns>
        public override bool Initialize(Request_c request, int index)
        {
            this.ShowGroup = true;
            // The as cast yields null for any other request type, and that null is passed on to
            // the geometry packet unchecked.
            ShrinkWrapRequest_c rsr = request as ShrinkWrapRequest_c;
            // A new geometry packet is created on every Initialize, replacing the previous active
            // packet and all its settings.
            ActivePacket = new GeomModePacket_c();
            ActivePacket.Initialize(rsr, index);
            GC.KeepAlive(this);
            return true;
        }
    }
    /// <summary>
    /// Class for when GeomMode packet is used
    /// </summary>
    public class GeomModePacket_c : MainDataPacket_c
    {
        /// <summary>
        /// Local Parameters
        /// </summary>
        private bool m_RemoveGraphics;
        private System.Collections.Generic.List<FacePlaneAxisWrapper_w> m_FaceArray;
        private System.Collections.Generic.List<BodyWrapper_w> m_PartsArray;
        private double m_AllFacesThreshHold;
        private double m_PlanarFacesThreshHold;
        private double m_CylFacesThreshHold;
        private double m_NonAnalyticalFacesThreshHold;
        private double m_GeometryPartsThreshHold;
        private bool m_ActivatePowerSelect;

        /// <summary>
        /// GeometryMode Packet Constructor
        /// </summary>
        public GeomModePacket_c()
        {
            this.RemoveGraphics = false;
            // AllFacesThreshHold and GeometryPartsThreshHold start at -1.0, outside the 0 to 1
            // range (step 0.05) their attributes declare; the other three thresholds start at 0.0.
            this.AllFacesThreshHold = -1.0;
            this.PlanarFacesThreshHold = 0.0;
            this.CylFacesThreshHold = 0.0;
            this.NonAnalyticalFacesThreshHold = 0.0;
            this.GeometryPartsThreshHold = -1.0;
            // Both lists start empty rather than null, and 10 is only the initial capacity. The
            // setters can still replace them with null.
            this.m_FaceArray = new System.Collections.Generic.List<FacePlaneAxisWrapper_w>(10);
            this.m_PartsArray = new System.Collections.Generic.List<BodyWrapper_w>(10);
            this.ShowGroup = true;
            this.m_ActivatePowerSelect = false;

        }
        /// <summary>
        /// Gets or Sets whether graphics are removed
        /// </summary>
        [NoUnitsDoubleAttr]
        public bool RemoveGraphics
        {
            get
            {
                return this.m_RemoveGraphics;
            }
            set
            {
                this.m_RemoveGraphics = value;
            }
        }
        /// <summary>
        /// Property defined to get face array
        /// </summary>
        [OptionalVariableSizeArray]
        public System.Collections.Generic.List<FacePlaneAxisWrapper_w> FaceArray
        {
            get { return this.m_FaceArray; }
            set { this.m_FaceArray = value; }
        }

        /// <summary>
        /// Gets or Sets the property which defines the Face Recognition All faces treshhold parameter.
        /// </summary>
        [NoUnitsDoubleAttr(0, 1, 0.05)]
        public double AllFacesThreshHold
        {
            // The setter does not clamp to the declared 0 to 1 range; any double is stored as
            // given.
            get { return this.m_AllFacesThreshHold; }
            set { this.m_AllFacesThreshHold = value; }
        }

        /// <summary>
        /// Gets or Sets the property which defines the Face Recognition Planar faces when all faces flag is false.
        /// </summary>
        [NoUnitsDoubleAttr]
        public double PlanarFacesThreshHold
        {
            get { return this.m_PlanarFacesThreshHold; }
            set { this.m_PlanarFacesThreshHold = value; }
        }

        /// <summary>
        /// Gets or Sets the property which defines the Face Recognition Cylindrical faces when all faces flag is false.
        /// </summary>
        [NoUnitsDoubleAttr]
        public double CylFacesThreshHold
        {
            get { return this.m_CylFacesThreshHold; }
            set { this.m_CylFacesThreshHold = value; }
        }

        /// <summary>
        /// Gets or Sets the property which defines the Face Recognition Non - Analytical faces when all faces flag is false.
        /// </summary>
        [NoUnitsDoubleAttr]
        public double NonAnalyticalFacesThreshHold
        {
            get { return this.m_NonAnalyticalFacesThreshHold; }
            set { this.m_NonAnalyticalFacesThreshHold = value; }
        }

        /// <summary>
        /// Gets or Sets the property which defines the Geometry part Recognize threshold parameter.
        /// </summary>
        [NoUnitsDoubleAttr(0, 1, 0.05)]
        public double GeometryPartsThreshHold
        {
            // Like AllFacesThreshHold, this is stored unclamped despite its 0 to 1 attribute.
            get { return this.m_GeometryPartsThreshHold; }
            set { this.m_GeometryPartsThreshHold = value; }
        }

        /// <summary>
        /// Property defined to get parts array
        /// </summary>
        [OptionalVariableSizeArray]
        public System.Collections.Generic.List<BodyWrapper_w> PartsArray
        {
            get { return this.m_PartsArray; }
            set { this.m_PartsArray = value; }
        }
        /// <summary>
        /// Gets or Sets a boolean for whether power select is activated
        /// </summary>
        public bool ActivatePowerSelect
        {
            get
            {
                return this.m_ActivatePowerSelect;
            }
            set
            {
                this.m_ActivatePowerSelect = value;
            }
        }

        /// <summary>
        /// Implemented packet validator function
        /// </summary>
        /// <param name="request">IRequest object</param>
        /// <returns>True if validated</returns>
        public override bool Validate(Request_c request)
        {
            // Always accepts, whatever the thresholds or the face and part lists hold.
            return true;
        }
        /// <summary>
        /// Next, tell the system that any warnings associated with missing references
        /// are not important 
        /// </summary>
        /// <param name="pInfo">Property with the missing reference</param>
        /// <returns>False</returns>
        public override bool DisplayWarningForMissingRef(System.Reflection.PropertyInfo pInfo)
        {
            // Returning false suppresses missing-reference warnings for every property of this
            // packet.
            return false;
        }
    }
}
