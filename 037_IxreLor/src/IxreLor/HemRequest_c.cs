/*
 * Holds the settings of a sheet-metal hem feature request and defines the data packets that show
 * those settings to the user interface. HemRequest_c stores the hem's length, gap, radius, angle,
 * relief and bend allowance values, along with native pointers to the ancestor sheet-metal feature
 * and a backed-up hem data object. InitializePacket builds a HemRootPacket_c, whose active
 * HemMainPacket_c holds the edge selection, expander states and the table, type/size,
 * bend-position and relief sub-packets. Most sub-packets copy their values from the request in
 * Initialize; the closed, open, teardrop and rolled packets copy their own values back into the
 * request instead when IsSwitchingPktTypesFromRegSetting is set. ApplyPacket moves the edge chains
 * out of the active packet into the request before the base class applies the packet, and Dispose
 * releases the backed-up hem data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using CoreInterface;

using IxreLor;

namespace IxreLor
{
    public partial class HemRequest_c:HemRequestBase , IDisposable
    {
        #region PrivateMembers

        // Member vars common to all types
        public bool m_bIsCustomBendAllowanceSelected;
        /// <summary>
        /// Bend allowance method stored as a plain integer, numbered like HemBendAllowanceType_e,
        /// so the initial 0 means BendTable; HemMainPacket_c also starts with bendTable, which
        /// keeps the two in step.
        /// </summary>
        public int m_iBendAllowanceType = 0;
        public double m_KFactor;
        /// <summary>
        /// HemKFactor_c, HemBendAllowance_c and HemBendDeduction_c read these public fields
        /// directly in their Initialize. The deduction packet also takes its value from
        /// m_BendAllowance, so one field serves both the allowance and the deduction value.
        /// </summary>
        public double m_BendAllowance;
        public int m_iCurSelBendTableIndex;
        /// <summary>
        /// The Initialize methods of the table sub-packets, except HemBendCalculationTable_c, read
        /// this through OldGaugeTableSelected. They only ever set their own GaugeTableSelected to
        /// true, so a false here leaves a packet's flag unchanged.
        /// </summary>
        private bool m_OldgaugeTableSelected = false;
        /// <summary>
        /// Starts as OperationType_None and changes only through the OperationFinishType property;
        /// this class never reads it.
        /// </summary>
        private OperationFinishType_e m_operationFinishType = OperationFinishType_e.OperationType_None;

        //Edge chain list that we receive from native - to be passed to data packet
        private List<EdgeChainObject_c> m_featReqEdgeChainList;

        // member variables to store edgelist on which the feature gets created - its needed to support copy paste with flattening
        private unsafe moSheetMetal_c* m_ancestorSheetmetalFeat;


        // ------------Member variables mainly type and Size ---------------------

        // member vars for Closed or Rip
        private double m_HemLength;

        // member vars that are used for both torn and Rolled hem
        private double m_HemRadius;
        /// <summary>
        /// Held in radians. The teardrop packet checks it against pi and 3*pi/2, which its own
        /// comment calls 180 and 270 degrees. The teardrop and rolled packets share this field.
        /// </summary>
        private double m_HemAngle;

        // member vars for Open
        private double m_HemGapDistance;

        // --------Member variables Relief geo settings------------
        // Member vars to store Ratio relief data
        private bool m_UseReliefRatio;
        private double m_ReliefRatio; // Store as a Percentage instead of a ratio
        private double m_ReliefWidth;
        private double m_ReliefDepth;
        /// <summary>
        /// Holds the 0 or 1 of TearReliefSubPacket_c.HemRipExtendAction_e and is copied unchanged
        /// into that packet's RipOrExtend.
        /// </summary>
        private int m_TearRipOrExtend;
        private bool m_bIsCustomReliefTypeSelected = false;
        private bool m_bIsBackFromSketchEditDialog = false;

        // ------------ Manipulators for default params ----------------

        // Container to store the wrappers for the selected edges
        private readonly List<CoreWrapper_w> m_CurSelEdgeWrappers;
        /// <summary>
        /// When true, the closed, open, teardrop and rolled packets write their own stored values
        /// into the request during Initialize instead of reading the request's values. This is how
        /// values the user typed survive a switch to another packet type.
        /// </summary>
        private bool m_IsSwitchingPktTypesFromRegSetting = false;

        /// <summary>
        /// Container to store the wrappers for the edges on which the feature is created
        /// and the boolean flags to store the flip state information. Will be used in
        /// fallback case to correctly restore the direction of flip in case of customer
        /// hitting cancel
        /// </summary>
        private List<EdgeDirFlipBackUpWrapper_w> m_featReqEdgesArray;

        /// <summary>
        /// Boolean flag to mark if Edge manipulator directions has changed during edit
        /// Needed to disable reverse hem directiona and flip angle buttons if edge manipulator
        /// directions has changed
        /// </summary>
        private bool m_bEdgeManipDirChanged;
        /// <summary>
        /// Data member to store hem data that would be used as a backup to restore in case customer
        /// were to cancel when in edit mode
        /// </summary>
        private unsafe moHemData_c* m_pHemDataBackUp;
        /// <summary>
        /// bend table name
        /// </summary>
        private string m_iBendTableName = null;

        #endregion

        #region ClassConstructorDestructor

        /// <summary>
        /// An ordinary private method, not a C# destructor. Dispose(true) calls it, and it hands
        /// the backed-up hem data to deleteBackedUpHemData.
        /// </summary>
        private void finalize()
        {
            deleteBackedUpHemData();
        }

        #endregion

        #region InheritedFunctions

        /// <summary>
        /// Always builds a new root packet and initializes it with index 0. The root packet's
        /// Initialize then creates and initializes the HemMainPacket_c that the user interface
        /// edits.
        /// </summary>
        public override DataPacket_c InitializePacket()
        {
            DataPacket_c packet = new HemRootPacket_c();
            packet.Initialize(this, 0);
            return packet;
        }

        /// <summary>
        /// Adds nothing to the base cancel behaviour; any hem-specific undo, such as restoring edge
        /// flip states from FeatReqEdgesArray, is not done in this override.
        /// </summary>
        public override void CancelCreation(DataPacket_c packet, bool rebuild)
        {
            base.CancelCreation(packet, rebuild);
            
        }

        /// <summary>
        /// Also a plain pass-through to the base class.
        /// </summary>
        public override void CancelEdit()
        {
            base.CancelEdit();
           
        }

        /// <summary>
        /// Takes a copy of the edge chains from the active main packet before the base class
        /// applies the packet, so the request keeps its own chain list. The packet's list is
        /// emptied afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ApplyPacket(DataPacket_c packet, int index)
        {
            // Following logic needs to go in here so that when our User Code gets unloaded after Transition to HTML / Native,
            // we can get the copy of Edge Chain list from packet to use in our feature request
            HemRootPacket_c HemRootDataPacket = packet as HemRootPacket_c;
            // A packet that is not a HemRootPacket_c, or whose active packet is not a
            // HemMainPacket_c, skips the copy and goes straight to the base class.
            if (HemRootDataPacket != null)
            {
                HemMainPacket_c activePacket = HemRootDataPacket.ActivePacket as HemMainPacket_c;
                if (activePacket != null && activePacket.EdgeChainList != null)
                {
                    // An empty chain list leaves the previous m_featReqEdgeChainList in place
                    // rather than clearing it, so the request keeps whatever chains it had from an
                    // earlier apply.
                    if (activePacket.EdgeChainList.Count > 0)
                    {
                        // A new list replaces any earlier one instead of adding to it. For
                        // example, applying three chains after an earlier two leaves exactly three
                        // in the request.
                        m_featReqEdgeChainList = new List<EdgeChainObject_c>();
                        EdgeChainObject_c edgeChainObject;
                        foreach (var edgeChain in activePacket.EdgeChainList)
                        {
                            // The copy constructor builds fresh EdgeWrapper_w objects from each
                            // edge's RefWrapper. This is why the request's chains stay usable
                            // after the packet's list is cleared below, although the profile and
                            // memory-file pointers are shared.
                            edgeChainObject = new EdgeChainObject_c(edgeChain);
                            m_featReqEdgeChainList.Add(edgeChainObject);
                        }
                        // Clear the edgechain list in packet as its not needed
                        activePacket.EdgeChainList.Clear();
                    }
                }
            }
            
            // The base apply runs only after the copy and the clear, so it sees an empty
            // EdgeChainList on the active packet whenever chains were taken.
            return base.ApplyPacket(packet, index);
        }

        #endregion

        #region ClassAccessors

        public bool OldGaugeTableSelected
        {
            get { return m_OldgaugeTableSelected; }
            set { m_OldgaugeTableSelected = value; }
        }

        /// <summary>
        /// Shared by the closed and open type packets; whichever one initializes last decides the
        /// value.
        /// </summary>
        public double HemLength
        {
            get { return m_HemLength; }
            set { m_HemLength = value; }
        }

        /// <summary>
        /// The teardrop and rolled packets both read and write this value. The teardrop packet may
        /// also reset it when it lies outside its range.
        /// </summary>
        public double HemAngle
        {
            get { return m_HemAngle; }
            set { m_HemAngle = value; }
        }

        public double HemGapDistance
        {
            get { return m_HemGapDistance; }
            set { m_HemGapDistance = value; }
        }

        /// <summary>
        /// Like HemAngle, this radius is shared between the teardrop and rolled packets.
        /// </summary>
        public double HemRadius
        {
            get { return m_HemRadius; }
            set { m_HemRadius = value; }
        }

        public double KFactor
        {
            get { return m_KFactor; }
            set { m_KFactor = value; }
        }

        public double BendAllowance
        {
            get { return m_BendAllowance; }
            set { m_BendAllowance = value; }
        }

        public bool UseReliefRatio
        {
            get { return m_UseReliefRatio; }
            set { m_UseReliefRatio = value; }
        }

        /// <summary>
        /// Copied as-is into the obround and rectangular relief packets. Their Initialize writes
        /// the field directly, so the 0.05 floor in their setters is not applied to this value.
        /// </summary>
        public double ReliefRatio
        {
            get { return m_ReliefRatio; }
            set { m_ReliefRatio = value; }
        }

        public double ReliefWidth
        {
            get { return m_ReliefWidth; }
            set { m_ReliefWidth = value; }
        }

        public double ReliefDepth
        {
            get { return m_ReliefDepth; }
            set { m_ReliefDepth = value; }
        }

        public int TearRipOrExtend
        {
            get { return m_TearRipOrExtend; }
            set { m_TearRipOrExtend = value; }
        }

        /// <summary>
        /// ApplyPacket fills this with copies of the packet's chains. Assigning through the setter
        /// replaces the list reference and does not copy it.
        /// </summary>
        public List<EdgeChainObject_c> EdgeChainList
        {
            get { return m_featReqEdgeChainList; }
            set { m_featReqEdgeChainList = value; }
        }

        public OperationFinishType_e OperationFinishType
        {
            get { return m_operationFinishType; }
            set { m_operationFinishType = value; }
        }

        public bool IsCustomReliefTypeSelected
        {
            get { return m_bIsCustomReliefTypeSelected; }
            set { m_bIsCustomReliefTypeSelected = value; }
        }

        public bool IsCustomBendAllowanceSelected
        {
            get { return m_bIsCustomBendAllowanceSelected; }
            set { m_bIsCustomBendAllowanceSelected = value; }
        }

        public int CurSelBendTableIndex
        {
            get { return m_iCurSelBendTableIndex; }
            set { m_iCurSelBendTableIndex = value; }
        }

        public bool IsBackFromSketchEditDialog
        {
            get { return m_bIsBackFromSketchEditDialog; }
            set { m_bIsBackFromSketchEditDialog = value; }
        }

        /// <summary>
        /// Appends without checking for duplicates. Wrappers keep the order in which they were
        /// added, and getSelEdgeWrapper uses that order for its indices.
        /// </summary>
        public void addSelEdgeWrapper(CoreWrapper_w edgeWrapperIn)
        {
            m_CurSelEdgeWrappers.Add(edgeWrapperIn);
        }

        public void removeSelEdgeWrappers()
        {
            // Empties the list in one call; on an empty list the range is (0, 0) and nothing
            // happens.
            m_CurSelEdgeWrappers.RemoveRange(0, m_CurSelEdgeWrappers.Count);
        }

        public int getNumSelEdges()
        {
            return m_CurSelEdgeWrappers.Count;
        }

        /// <summary>
        /// The index must be between 0 and getNumSelEdges() - 1; List&lt;T&gt; throws
        /// ArgumentOutOfRangeException otherwise.
        /// </summary>
        public CoreWrapper_w getSelEdgeWrapper(int indexIn)
        {
            return m_CurSelEdgeWrappers[indexIn];
        }

        /// <summary>
        /// Stores the raw native pointer without taking ownership. openType_c.Initialize reads it
        /// back and refreshes the feature's referenced data when it is not null.
        /// </summary>
        public unsafe void setAncestorSheetmetalFeature(moSheetMetal_c* featIn)
        {
            m_ancestorSheetmetalFeat = featIn;
        }

        public unsafe moSheetMetal_c* getAncestorSheetmetalFeature()
        {
            return m_ancestorSheetmetalFeat;
        }

        // Regenerated the reg setting packet from the RegSetting request for this sketch feature creation 
        // without exiting the request
        // The fields _will_ be shared but sometimes we would like to use a different derived type
        public bool IsSwitchingPktTypesFromRegSetting
        {
            get { return m_IsSwitchingPktTypesFromRegSetting; }
            set { m_IsSwitchingPktTypesFromRegSetting = value; }
        }

        /// <summary>
        /// Each entry pairs a native edge pointer with a flip flag. Setting the property replaces
        /// the list reference.
        /// </summary>
        public List<EdgeDirFlipBackUpWrapper_w> FeatReqEdgesArray
        {
            get { return m_featReqEdgesArray;}
            set { m_featReqEdgesArray = value;}
        }

        /// <summary>
        /// A flag only; no code here reads it to change behaviour.
        /// </summary>
        public bool EdgeManipDirChanged
        {
            get { return m_bEdgeManipDirChanged; }
            set { m_bEdgeManipDirChanged = value; }
        }

        /// <summary>
        /// Property functions for m_iBendTableName
        /// </summary>
        public string BendTableName
        {
            get { return m_iBendTableName; }
            set { m_iBendTableName = value; }
        }
        #endregion

        /// <summary>
        /// Returns the stored native pointer as-is. This class never dereferences it; the class
        /// only passes it on for release in finalize.
        /// </summary>
        public unsafe moHemData_c* getBackedUpHemData()
        {
            return m_pHemDataBackUp;
        }

        #region IDisposeInterface

        /// <summary>
        /// With disposing false nothing is released, so the backed-up hem data is handled only on
        /// an explicit Dispose call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                finalize();
            }
        }

        /// <summary>
        /// Releases the backed-up data and then tells the garbage collector to skip finalization
        /// for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #region nestedClass

        /// <summary>
        /// One chain of edges together with its reverse-direction flag and raw pointers to a
        /// profile feature and a memory file. The IXmlSerializable members have empty bodies, so
        /// XML serialization writes and reads nothing for a chain.
        /// </summary>
        public class EdgeChainObject_c: IXmlSerializable
        {
            private List<EdgeWrapper_w> m_pEdgeChainArray;
            private bool m_bReverseDir;
            private unsafe moProfileFeature_c* m_pProfile;
            private unsafe CMemFile* m_pMemFile;

            /// <summary>
            /// Deep-copies the edge list by wrapping each edge's RefWrapper in a new EdgeWrapper_w.
            /// The reverse flag is copied as a value.
            /// </summary>
            public unsafe EdgeChainObject_c(EdgeChainObject_c chainObjIn)
            {
                m_pEdgeChainArray = new List<EdgeWrapper_w>();
                EdgeWrapper_w edgeWrapper;
                foreach (var edgeIn in chainObjIn.m_pEdgeChainArray)
                {
                    edgeWrapper = new EdgeWrapper_w(edgeIn.RefWrapper);
                    m_pEdgeChainArray.Add(edgeWrapper);
                }
                m_bReverseDir = chainObjIn.m_bReverseDir;
                // Pointer values are copied, so the original and the copy refer to the same native
                // profile and memory file, and neither object frees them.
                m_pProfile = chainObjIn.m_pProfile;
                m_pMemFile = chainObjIn.m_pMemFile;
            }

            /// <summary>
            /// Starts with an empty edge list and null native pointers; the reverse flag keeps its
            /// default of false.
            /// </summary>
            public unsafe EdgeChainObject_c()
            {
                 m_pEdgeChainArray = new List<EdgeWrapper_w>();
                 m_pProfile = null;
                 m_pMemFile = null;
            }            

            public bool ReverseDirection
            {
                get { return m_bReverseDir; }
                set { m_bReverseDir = value; }
            }

            /// <summary>
            /// Read-only property, but it returns the live list, so callers can add or remove edges
            /// in place.
            /// </summary>
            public List<EdgeWrapper_w> edgeChainList
            {
                get { return m_pEdgeChainArray; }
            }

            public unsafe void setProfile(moProfileFeature_c* profileFeatIn)
            {
                m_pProfile = profileFeatIn;
            }

            public unsafe moProfileFeature_c* getProfile()
            {
                return m_pProfile;
            }

            public unsafe void setMemFile(CMemFile* memfileIn)
            {
                m_pMemFile = memfileIn;
            }

            public unsafe CMemFile* getMemFile()
            {
                return m_pMemFile;
            }

            /// <summary>
            /// Intentionally empty: nothing is written to XML for a chain.
            /// </summary>
            public virtual void WriteXml(XmlWriter writer)
            {

            }

            public virtual void ReadXml(XmlReader reader)
            {

            }

            /// <summary>
            /// Returns null, as IXmlSerializable allows when no schema is supplied.
            /// </summary>
            public virtual System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }
        }

        /// <summary>
        /// Records a native edge pointer and whether its direction was flipped. The request keeps a
        /// list of these in FeatReqEdgesArray so that flip states can be restored.
        /// </summary>
        public class EdgeDirFlipBackUpWrapper_w
        {
            private unsafe gcEdge_w* m_pEdge;
            private bool m_bFlipDir;

            public unsafe EdgeDirFlipBackUpWrapper_w(gcEdge_w* gcEdgeIn, bool flagIn)
            {
                m_pEdge = gcEdgeIn;
                m_bFlipDir = flagIn;
            }

            /// <summary>
            /// Null edge and no flip; the pointer and flag can be set later through the properties.
            /// </summary>
            public unsafe EdgeDirFlipBackUpWrapper_w()
            {
                m_pEdge = null;
                m_bFlipDir = false;
            }

            public bool FlipDir
            {
                get { return m_bFlipDir; }
                set { m_bFlipDir = value; }
            }

            public unsafe gcEdge_w* EdgeFromFeatReq
            {
                get { return m_pEdge; }
                set { m_pEdge = value; }
            }
        }

        #region PacketClass

        /// <summary>
        /// The Hem feature root packet is a composite data packet. It contains a HemMainPacket containing
        /// everything except for the bend allowance table and sub type parameters.
        /// This pattern of splitting the parameters into different packets is 
        /// repeated in the other hem packets as well
        /// </summary>
        [Serializable()]
        public class HemRootPacket_c : RootDataPacket_c
        {
            /// <summary>
            /// Creates a new HemMainPacket_c as the active packet on every call. It returns true
            /// whatever the child's Initialize returns, and a non-hem request is passed on as null.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                {
                    HemRequest_c hemRequest = request as HemRequest_c;
                    ActivePacket = new HemMainPacket_c();
                    ActivePacket.Initialize(hemRequest, index);
                    return true;
                }
            }
        }
        /// <summary>
        /// The HemMainPacket initializes with all the parameters of the feature
        /// May need to derive from additional data node classes to expose all the parameters
        /// </summary>
        public partial class HemMainPacket_c : MainDataPacket_c
        {
            #region HemMemberVariables

            // Member vars used in edge selection
            private List<EdgeDirectionWrapper_w> m_edgesArray;
            private AllowanceType_e m_BendAllowanceType;

            // member vars for sub packets that allow persistence between HomeSettingsSelection changes
            private bool m_miterGapExpanderSel;
            private bool m_reliefRatioExpanderSel;
            private CustomReliefPacket_c m_customReliefPacket;
            private bool m_ReverseDirection;
            private bool m_bendAllowanceExpanderSel;
            private bool BendtableSelected;
            private TableSubPacket_c m_bendAllowance;
            private TypeSizeSubPacket_c m_typenSize;
            private HemBendPosSubPacket_c m_HemBendPos;
            private double m_miterGap;
            private List<EdgeChainObject_c> m_dataPktBackUpEdgeChainList;
            private bool m_enableMiterGap;

            private bool m_EdgeDisplayGroupExpanderSel;
            private bool m_TypeDisplayGroupExpanderSel;

            #endregion

            #region HemPacketInitialization

            /// <summary>
            /// Defaults for a new packet: bend table allowance, all expanders open, no direction
            /// reversal, miter gap 0.01, and every sub-packet and edge list null until they are
            /// assigned.
            /// </summary>
            public HemMainPacket_c()
                : base()
            {
                m_edgesArray = null;
                this.m_BendAllowanceType = HemRequest_c.AllowanceType_e.bendTable;
                m_miterGapExpanderSel = true;
                m_reliefRatioExpanderSel = true;
                m_customReliefPacket = null;
                m_ReverseDirection = false;
                m_bendAllowanceExpanderSel = true;
                BendtableSelected = false;
                m_bendAllowance = null;
                m_typenSize = null;
                this.m_miterGap = 0.01;
                m_dataPktBackUpEdgeChainList = null;
                m_enableMiterGap = false;
                m_EdgeDisplayGroupExpanderSel = true;
                m_TypeDisplayGroupExpanderSel = true;
            }

            #endregion

            #region HemClassFunctions

            /// <summary>
            /// Does nothing for a null feature. Otherwise it writes this packet's values into the
            /// feature's own model data object through copyToMoData.
            /// </summary>
            public virtual unsafe void ApplyToModel(moHem_c* hemFeat, Request_c request)
            {
                if (hemFeat != null)
                {
                    this.copyToMoData(hemFeat, hemFeat->getMoData(), request);
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool NotifyDataPktAfterPreview(Request_c request)
            {
                // Reports success after every preview without inspecting the request.
                return true;
            }

            /// <summary>
            /// Replaces any existing status with a new one carrying the given message, severity and
            /// display type; the extra data argument is always null.
            /// </summary>
            public void setCoreStatusMessage(string msg, CoreInterface.CoreSeverity_e severityIn, CoreInterface.CoreDisplayType_e displayTypeIn)
            {
                CoreStatus = null;
                CoreStatus = new CoreInterface.CoreStatus_c(msg, null, severityIn, displayTypeIn);

            }

            /// <summary>
            /// The packet must be a HemMainPacket_c. Otherwise the cast yields null, and every case
            /// that sets a status throws NullReferenceException. Most edge-selection errors produce
            /// an Error-severity tooltip.
            /// </summary>
            public static void setTipMessages(DataPacket_c packet, moHemData_c.eHemEdgeSelErrorCode errorCode)
            {
                HemMainPacket_c hemPacket = packet as HemMainPacket_c;

                switch (errorCode)
                {
                    case moHemData_c.eHemEdgeSelErrorCode.ENonTangentEdgeSel:
                        hemPacket.CoreStatus = new CoreInterface.CoreStatus_c("HemDVE_c.NonTangentEdge", null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.ToolTip);
                        break;
                    case moHemData_c.eHemEdgeSelErrorCode.ETangentEdgeOtherSideSel:
                        hemPacket.CoreStatus = new CoreInterface.CoreStatus_c("HemDVE_c.TangentEdgeOtherSide", null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.ToolTip);
                        break;
                    case moHemData_c.eHemEdgeSelErrorCode.ENonPlanarFaceSel:
                        hemPacket.CoreStatus = new CoreInterface.CoreStatus_c("HemDVE_c.EdgeOnNonPlanarFace", null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.ToolTip);
                        break;
                    case moHemData_c.eHemEdgeSelErrorCode.EMultipleBodiesEdgeSel:
                        hemPacket.CoreStatus = new CoreInterface.CoreStatus_c("HemDVE_c.EdgeOnMultipleBodies", null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.ToolTip);
                        break;
                    case moHemData_c.eHemEdgeSelErrorCode.ENonSMBody:
                        hemPacket.CoreStatus = new CoreInterface.CoreStatus_c("HemDVE_c.EdgeOnNonSHMBody", null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.ToolTip);
                        break;
                    case moHemData_c.eHemEdgeSelErrorCode.ESurfBody:
                        hemPacket.CoreStatus = new CoreInterface.CoreStatus_c("HemDVE_c.EdgeOnSurfBody", null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.ToolTip);
                        break;
                    // Chamfer edges and unlisted codes leave CoreStatus unchanged, so a message
                    // from an earlier selection stays visible.
                    case moHemData_c.eHemEdgeSelErrorCode.EOnChamfer:
                        break;
                    case moHemData_c.eHemEdgeSelErrorCode.EOnBend:
                        hemPacket.CoreStatus = new CoreInterface.CoreStatus_c("HemDVE_c.EdgeOnBend", null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.ToolTip);
                        break;
                    case moHemData_c.eHemEdgeSelErrorCode.ECrossBreak:
                        // Cross-break faces are reported with Ok severity as a model-view tooltip,
                        // through setCoreStatusMessage, rather than as an error tooltip.
                        hemPacket.setCoreStatusMessage("HemDVE_c.NoHemOnCrossBreakFaceMessage", CoreInterface.CoreSeverity_e.Ok, CoreInterface.CoreDisplayType_e.ModelViewToolTip);
                        break;
                    case moHemData_c.eHemEdgeSelErrorCode.EAdvEdgeFlange:
                        hemPacket.CoreStatus = new CoreInterface.CoreStatus_c("HemDVE_c.EdgeOnAdvEdgeFlange", null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.ToolTip);
                        break;
                    default:
                        break;
                }
            }

            #region NeedToEnableReverseHemButton

            /// <summary>
            /// True only when an edge list exists and holds at least one edge. For example, a null
            /// list and an empty list both give false.
            /// </summary>
            public bool NeedEnableReverseHemButton
            {
                get
                {
                    return m_edgesArray != null ? m_edgesArray.Count > 0 : false;
                }
            }
            #endregion 

            #endregion

            #region HemPacketClassAccessors


            /// <summary>
            /// VariableSizeArray allows any number of edges. IsEdgeSubmittableAttr accepts only
            /// wrappers that are non-null and not marked missing.
            /// </summary>
            [VariableSizeArray]
            [IsEdgeSubmittableAttr]
            public List<EdgeDirectionWrapper_w> EdgesArray
            {
                get { return m_edgesArray; }
                set { m_edgesArray = value; }
            }

            public bool EnableableMiterGap
            {
                get { return m_enableMiterGap; }
                set { m_enableMiterGap = value; }
            }

            /// <summary>
            /// Exposes the reverse-direction flag under this name; it starts as false.
            /// </summary>
            public bool HEMDirection
            {
                get { return m_ReverseDirection; }
                set { m_ReverseDirection = value; }
            }

            public HemBendPosSubPacket_c HemBendPosSubPacket
            {
                get { return m_HemBendPos; }
                set { m_HemBendPos = value; }
            }

            /// <summary>
            /// The attribute carries the bounds 9.99999e-05 and 500.0. The setter itself stores any
            /// value.
            /// </summary>
            [LengthUnitsAttr(9.99999e-05, 500.0)]
            public double MiterGap
            {
                get { return m_miterGap; }
                set { m_miterGap = value; }
            }


            /// <summary>
            /// Converts between int and AllowanceType_e without range checking. For example, 5
            /// becomes gaugeTableValueKF, and an int outside 0 to 7 is stored as an unnamed enum
            /// value.
            /// </summary>
            public int BendAllowanceType
            {
                get { return (int)m_BendAllowanceType; }
                set { m_BendAllowanceType = (HemRequest_c.AllowanceType_e)value; }
            }

            public TableSubPacket_c TableSubPacket
            {
                get { return m_bendAllowance; }
                set { m_bendAllowance = value; }
            }

            public TypeSizeSubPacket_c TypeSizeSubPacket
            {
                get { return m_typenSize; }
                set { m_typenSize = value; }
            }

            /// <summary>
            /// Delegates to the table sub-packet. With no sub-packet the getter returns false and
            /// the setter does nothing.
            /// </summary>
            public bool BendAllowanceSel
            {
                get
                {
                    return m_bendAllowance != null ? m_bendAllowance.CustomBendAllowanceSelected : false;
                }
                set
                {
                    if (m_bendAllowance != null)
                    {
                        m_bendAllowance.CustomBendAllowanceSelected = value;
                    }
                }
            }

            /// <summary>
            /// Remembers whether the bend allowance group was expanded so it can be restored;
            /// starts expanded.
            /// </summary>
            public bool BendAllowanceExpanderSel
            {
                get { return m_bendAllowanceExpanderSel; }
                set { m_bendAllowanceExpanderSel = value; }
            }
            public bool EdgeDisplayGroupExpanderSel
            {
                get { return m_EdgeDisplayGroupExpanderSel; }
                set { m_EdgeDisplayGroupExpanderSel = value; }
            }
            public bool TypeDisplayGroupExpanderSel
            {
                get { return m_TypeDisplayGroupExpanderSel; }
                set { m_TypeDisplayGroupExpanderSel = value; }
            }
            /// <summary>
            /// Custom Relief Packet stored
            /// </summary>
            public CustomReliefPacket_c CustomReliefPacket
            {
                get { return m_customReliefPacket; }
                set { m_customReliefPacket = value; }
            }

            /// <summary>
            /// check box selection status of the use ratio radio button control
            /// </summary>
            public bool ReliefRatioSel
            {
                get
                {
                    // Reads through to the relief sub-packet's check box. When no relief packet is
                    // set, the getter gives false and writes are dropped.
                    return m_customReliefPacket != null ? m_customReliefPacket.CustomReliefCheckBoxSelected : false;
                }
                set
                {
                    if (m_customReliefPacket != null)
                    {
                        m_customReliefPacket.CustomReliefCheckBoxSelected = value;
                    }
                }
            }

            /// <summary>
            /// modal state of the ReliefRatioSelection expander - the expander
            /// starts w/ this initial value & is updated when the user changes
            /// the state so that it can be restored the next time micro hem
            /// options is prsented to the user.  
            /// </summary>
            public bool ReliefRatioExpanderSel
            {
                get { return m_reliefRatioExpanderSel; }
                set { m_reliefRatioExpanderSel = value; }
            }

            /// <summary>
            /// modal state of the MiterGap controls - the options start out 
            /// expanded at the beggining of a session - each time the user
            /// changes the state of the miterGapPac panel, we save the new
            /// modal state so that it can be restored when the next time
            /// micro hem options are displayed to the user
            /// </summary>
            public bool MiterGapExpanderSel
            {
                get { return m_miterGapExpanderSel; }
                set { m_miterGapExpanderSel = value; }
            }

            /// <summary>
            /// ApplyPacket copies this packet-side list into the request and then clears it, so the
            /// list is empty after every apply that found chains.
            /// </summary>
            public List<EdgeChainObject_c> EdgeChainList
            {
                get { return m_dataPktBackUpEdgeChainList; }
                set { m_dataPktBackUpEdgeChainList = value; }
            }
            #endregion


        #region EdgeDirectionWrapperClass

        /// <summary>
        /// The SubDataPacket containing the Edge (Input).
        /// </summary>
        public class EdgeDirectionWrapper_w : EdgeWrapper_w
        {
            /// <summary>
            /// The base point can only be written, and nothing shown reads it back.
            /// </summary>
            private CorePoint_s m_point;
            private CoreVector_s m_direction;
            private bool m_flip;

            [XmlIgnore]
            public CorePoint_s BasePoint
            {
                set { m_point = value; }
            }
            [XmlIgnore]
            public CoreVector_s Direction
            {
                // Every assignment toggles the flip flag but stores the vector unchanged. For
                // example, with the flag false, one assignment makes it true and a second makes it
                // false again.
                set
                {
                    m_direction = value;
                    int _temp = m_flip ? 0 : 1;
                    m_flip = _temp == 1 ? true : false;
                }
                get { return m_direction; }
            }
            [XmlIgnore]
            public bool FlipDirection
            {
                get { return m_flip; }
                set
                {
                    // Acts only on a real change. Setting true when the flag is false records true
                    // and reverses the stored vector once; setting true again does nothing.
                    if (m_flip != value)
                    {
                        m_flip = value;
                        if (m_direction != null)
                        {
                            m_direction.Flip();
                        }
                    }
                }
            }

            /// <summary>
            /// Unconditionally toggles the flag and reverses the vector, so two calls return the
            /// edge to its starting state.
            /// </summary>
            public void flipEdgeManipulator()
            {
                int _temp = m_flip ? 0 : 1;
                m_flip = _temp == 1 ? true : false;
                if (m_direction != null)
                {
                    m_direction.Flip();
                }
            }
            
        }
        #endregion
    
        /// <summary>
        /// Submittability rule used on EdgesArray: an edge may be submitted only if its wrapper
        /// exists and is not flagged missing.
        /// </summary>
        public class IsEdgeSubmittableAttr : IsSubmittableHintAttr
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
            {
              return wrapper != null && !wrapper.IsMissing;
            }

            public IsEdgeSubmittableAttr()
            {
            }
        }
        #region HemBendPosInsideClass

        /// <summary>
        /// The SubDataPacket containing the BendPosition (Input).
        /// </summary>
        public class HemBendPosSubPacket_c : SubDataPacket_c
        {
            /// <summary>
            /// Base for the inside and outside bend position packets. It carries no data, and
            /// Initialize always succeeds.
            /// </summary>
            public HemBendPosSubPacket_c()
            : base()
            {
            }
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                return true;
            }
        }
        /// <summary>
        /// Differs from its base only by type; the chosen subclass itself records the bend
        /// position.
        /// </summary>
        public class HemBendPosInside_c : HemBendPosSubPacket_c
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                return true;
            }
        }


        #endregion

        #region HemBendPosOutsideClass

        /// <summary>
        /// The SubDataPacket containing the BendPosition (Input).
        /// </summary>
        public class HemBendPosOutside_c : HemBendPosSubPacket_c
        {
            /// <summary>
            /// Same as the inside packet: no fields, and Initialize returns true without reading
            /// the request.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                return true;
            }
        }


        #endregion


        #region TableSubPacketClass

        /// <summary>
        /// Base Class for sub data packets that need to expose bendallowancetable as arguments
        /// </summary>
        public class TableSubPacket_c : SubDataPacket_c
        {
            /// <summary>
            /// Shared state for every bend allowance packet: gauge-table selection, whether a gauge
            /// table exists, and the custom allowance check box.
            /// </summary>
            private bool m_gaugeTableSelected;
            private bool m_hasGaugeTable = false;

            private bool m_isCustomBendAllowanceCheckBoxChecked;

            public TableSubPacket_c()
                : base()
            {
            }
            /// <summary>
            /// Always returns true. It sets the gauge flag only when the request casts correctly,
            /// has an entry at index, and reports an old gauge table.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override unsafe bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;
                if (hemRequest == null)
                {
                    return true;
                }
                // Uses the request's indexer at the given index; when that returns null, the
                // packet keeps its defaults.
                if (hemRequest[index] == null)
                {
                    return true;
                }

                if (hemRequest.OldGaugeTableSelected)
                {
                    m_gaugeTableSelected = true;
                }

                return true;
            }
            /// <summary>
            /// No-op apply that always reports success.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Apply(Request_c request, int index)
            {
                return true;
            }

            public bool GaugeTableSelected
            {
                get { return m_gaugeTableSelected; }
                set { m_gaugeTableSelected = value; }
            }

            public bool CustomBendAllowanceSelected
            {
                get { return m_isCustomBendAllowanceCheckBoxChecked; }
                set { m_isCustomBendAllowanceCheckBoxChecked = value; }
            }

            /// <summary>
            /// True for a K-factor packet, or for a gauge table packet whose type is
            /// gaugeTableValueKF. For example, a gauge table with gaugeTableValueBA gives false
            /// here but true for ShowBendAllowanceLabel.
            /// </summary>
            public bool ShowKFactorLabel
            {
                get
                {
                    if (this is HemKFactor_c)
                    {
                        return true;
                    }
                    else if ((this is HemBendGaugeTable_c)
                        && ((this as HemBendGaugeTable_c).GaugeTableType == AllowanceType_e.gaugeTableValueKF))
                    {
                        return true;
                    }
                    return false;
                }
            }

            public bool ShowBendAllowanceLabel
            {
                get
                {
                    if (this is HemBendAllowance_c)
                    {
                        return true;
                    }
                    else if ((this is HemBendGaugeTable_c)
                        && ((this as HemBendGaugeTable_c).GaugeTableType == AllowanceType_e.gaugeTableValueBA))
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Mirrors the two label checks above, for HemBendDeduction_c or a gauge table of type
            /// gaugeTableValueBD.
            /// </summary>
            public bool ShowBendDeductionLabel
            {
                get
                {
                    if (this is HemBendDeduction_c)
                    {
                        return true;
                    }
                    else if ((this is HemBendGaugeTable_c)
                        && ((this as HemBendGaugeTable_c).GaugeTableType == AllowanceType_e.gaugeTableValueBD))
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// The gauge table packet's GaugeTableName getter also sets this to true whenever a
            /// name is present.
            /// </summary>
            public bool HasGaugeTable
            {
                get { return m_hasGaugeTable; }
                set { m_hasGaugeTable = value; }
            }
        }
        #endregion

        #region HemKFactorClass

        /// <summary>
        /// The SubDataPacket containing the KFactor        
        /// </summary>
        public class HemKFactor_c : TableSubPacket_c
        {
            #region HemKFactorMemberVars

            private double m_kfactor;

            #endregion

            #region HemKFactorInitialization

            public HemKFactor_c()
            {
            }

            /// <summary>
            /// Does not call the base Initialize, so the request index is not checked here. It
            /// copies the K-factor and custom flag straight from the request's public fields.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;
                if (hemRequest == null)
                {
                    return true;
                }

                if (hemRequest.OldGaugeTableSelected)
                {
                    GaugeTableSelected = true;
                }
                m_kfactor = hemRequest.m_KFactor;
                CustomBendAllowanceSelected = hemRequest.m_bIsCustomBendAllowanceSelected;
                return true;
            }
            #endregion

            #region HemKFactorClassAccessors

            /// <summary>
            /// The attribute carries the bounds 0.0 and 1.0 and the value 0.01. The setter does not
            /// enforce them.
            /// </summary>
            [NoUnitsDoubleAttr(0.0, 1.0, 0.01)]
            public double KFactor
            {
                get { return m_kfactor; }
                set { m_kfactor = value; }
            }

            #endregion
        }

        #endregion

        #region HemBendTableClass

        /// <summary>
        /// The SubDataPacket containing File Name.        
        /// </summary>
        public class HemBendTable_c : TableSubPacket_c
        {
            #region HemBendTableMemberVars

            private List<string> m_BendTableFileNameWithArray;
            private List<string> m_BendTableFileNameWithOutArray;

            private string m_bendTablePath;

            private string m_selectedTableName;

            #endregion

            #region HemBendTableInitialization

            public HemBendTable_c()
            {
            }

            /// <summary>
            /// Copies only the gauge and custom flags. The file-name lists, path and selected name
            /// stay null until they are assigned.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;
                if (hemRequest == null)
                {
                    return true;
                }

                if (hemRequest.OldGaugeTableSelected)
                {
                    GaugeTableSelected = true;
                }
                CustomBendAllowanceSelected = hemRequest.m_bIsCustomBendAllowanceSelected;
                return true;
            }
            #endregion

            #region HemBendTableClassAccessors
            /// <summary>
            /// The list with extensions and the list without extensions are kept separately, and
            /// nothing here keeps them the same length.
            /// </summary>
            public List<string> BendTableFileNameWithExtArray
            {
                get { return m_BendTableFileNameWithArray; }
                set { m_BendTableFileNameWithArray = value; }
            }

            public List<string> BendTableFileNameWithOutExtArray
            {
                get { return m_BendTableFileNameWithOutArray; }
                set { m_BendTableFileNameWithOutArray = value; }
            }


            public string bendTablePath
            {
                get { return m_bendTablePath; }
                set { m_bendTablePath = value; }
            }

            public string selectedTableName
            {
                get { return m_selectedTableName; }
                set { m_selectedTableName = value; }
            }

            #endregion
        }

        #endregion

        #region HemBendCalculationTableClass

        /// <summary>
        /// The SubDataPacket containing File Name.        
        /// </summary>
        public class HemBendCalculationTable_c : TableSubPacket_c
        {
            #region HemBendCalculationTableMemberVars

            private List<string> m_BendCalculationTableFileNameWithArray;
            private List<string> m_BendCalculationTableFileNameWithOutArray;

            private string m_bendCalculationTablePath;

            private string m_selectedBendCalculationTableName;

            #endregion

            #region HemBendCalculationTableInitialization

            public HemBendCalculationTable_c()
            {
            }

            /// <summary>
            /// Unlike the other table packets, this one never looks at OldGaugeTableSelected, so
            /// its GaugeTableSelected stays false unless set directly.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;
                if (hemRequest == null)
                {
                    return true;
                }
                CustomBendAllowanceSelected = hemRequest.m_bIsCustomBendAllowanceSelected;

                return true;
            }
            #endregion

            #region HemBendCalculationTableClassAccessors
            public List<string> BendCalculationTableFileNameWithExtArray
            {
                get { return m_BendCalculationTableFileNameWithArray; }
                set { m_BendCalculationTableFileNameWithArray = value; }
            }

            public List<string> BendCalculationTableFileNameWithOutExtArray
            {
                get { return m_BendCalculationTableFileNameWithOutArray; }
                set { m_BendCalculationTableFileNameWithOutArray = value; }
            }


            public string bendCalculationTablePath
            {
                get { return m_bendCalculationTablePath; }
                set { m_bendCalculationTablePath = value; }
            }

            public string selectedBendCalculationTableName
            {
                get { return m_selectedBendCalculationTableName; }
                set { m_selectedBendCalculationTableName = value; }
            }

            #endregion
        }

        #endregion

        #region HemBendAllowanceClass

        /// <summary>
        /// The SubDataPacket containing the bend allowance length        
        /// </summary>
        public class HemBendAllowance_c : TableSubPacket_c
        {
            #region HemBendAllowanceMemberVars

            private double m_bendallowanceval;

            #endregion

            #region HemBendAllowanceInitialization

            public HemBendAllowance_c()
            {
            }

            /// <summary>
            /// Copies the request's m_BendAllowance and custom flag; a gauge table already selected
            /// on the request turns GaugeTableSelected on.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;
                if (hemRequest == null)
                {
                    return true;
                }
                if (hemRequest.OldGaugeTableSelected)
                {
                    GaugeTableSelected = true;
                }
                m_bendallowanceval = hemRequest.m_BendAllowance;
                CustomBendAllowanceSelected = hemRequest.m_bIsCustomBendAllowanceSelected;
                return true;
            }

            #endregion

            #region HemBendAllowanceClassAccessors

            /// <summary>
            /// The bounds 0.0002 and 500.0 live in the attribute, and the setter accepts anything.
            /// </summary>
            [LengthUnitsAttr(0.0002, 500.0)]
            public double BendAllowance
            {
                get { return m_bendallowanceval; }
                set { m_bendallowanceval = value; }
            }

            #endregion
        }

        #endregion

        #region HemBendDeductionClass

        /// <summary>
        /// The SubDataPacket containing the bend deduction       
        /// </summary>
        public class HemBendDeduction_c : TableSubPacket_c
        {
            #region HemBendDeductionMemberVars

            private double m_bendDeductionval;

            #endregion


            #region HemBendDeductionInitialization

            public HemBendDeduction_c()
            {
            }

            /// <summary>
            /// The deduction value is read from m_BendAllowance, because the request has no
            /// separate deduction field.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;
                if (hemRequest == null)
                {
                    return true;
                }
                if (hemRequest.OldGaugeTableSelected)
                {
                    GaugeTableSelected = true;
                }
                m_bendDeductionval = hemRequest.m_BendAllowance;
                CustomBendAllowanceSelected = hemRequest.m_bIsCustomBendAllowanceSelected;
                return true;
            }

            #endregion

            #region  HemBendDeductionClassAccessors

            [LengthUnitsAttr(0.0002, 500.0)]
            public double BendDeduction
            {
                get { return m_bendDeductionval; }
                set { m_bendDeductionval = value; }
            }

            #endregion
        }

        #endregion

        #region HemBendGaugeTableClass

        /// <summary>
        /// The SubDataPacket containing the gauge table name       
        /// </summary>
        public class HemBendGaugeTable_c : TableSubPacket_c
        {
            #region HemBendGaugeTableMemberVars

            private string m_gaugeTableName;
            private AllowanceType_e m_gaugeTableType;

            #endregion

            #region HemBendGaugeTableInitialization

            public HemBendGaugeTable_c()
            {
            }

            /// <summary>
            /// Sets only the selection flags. The table name and GaugeTableType come in later
            /// through their setters.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;
                if (hemRequest == null)
                {
                    return true;
                }

                if (hemRequest.OldGaugeTableSelected)
                {
                    GaugeTableSelected = true;
                }
                CustomBendAllowanceSelected = hemRequest.m_bIsCustomBendAllowanceSelected;
                return true;
            }
            #endregion

            #region HemBendGaugeableClassAccessors

            /// <summary>
            /// The getter has side effects: reading a non-null name sets GaugeTableSelected and
            /// HasGaugeTable to true. Setting a name, or reading a null one, changes neither flag.
            /// </summary>
            public string GaugeTableName
            {
                set { m_gaugeTableName = value; }
                get
                {
                    if (m_gaugeTableName != null)
                    {
                        GaugeTableSelected = true;
                        HasGaugeTable = true;
                    }
                    return m_gaugeTableName;
                }
            }

            /// <summary>
            /// Expected to be one of the gaugeTableValue values; the Show*Label properties compare
            /// against these to pick which label to display.
            /// </summary>
            public AllowanceType_e GaugeTableType
            {
                get { return m_gaugeTableType; }
                set { m_gaugeTableType = value; }
            }

            #endregion
        }

        #endregion

        #region TypeSizeSubPacketClass

        /// <summary>
        /// Base Class for sub data packets that need to expose type and size arguments
        /// </summary>
        public class TypeSizeSubPacket_c : SubDataPacket_c
        {
            public TypeSizeSubPacket_c()
                : base()
            {
            }

            /// <summary>
            /// Base type/size packet with no data; both Initialize and Apply succeed without
            /// reading the request.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                return true;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Apply(Request_c request, int index)
            {
                return true;
            }
        }
        #endregion

        #region closedTypeClass

        /// <summary>
        /// Packet for the closed hem type; holds only a length.
        /// </summary>
        public class closedType_c : TypeSizeSubPacket_c
        {
            private double m_HemLength;

            public closedType_c()
            {
                // With this default, a new packet created during a packet-type switch writes 0.01
                // into the request's HemLength.
                m_HemLength = 0.01;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;

                if (hemRequest == null)
                {
                    // Returns false for a non-hem request, where the table packets return true.
                    return false;
                }

                // The normal path copies the request's length into the packet. While switching,
                // the copy runs the other way, so the length kept in this packet wins.
                if (!hemRequest.IsSwitchingPktTypesFromRegSetting)
                {
                    m_HemLength = hemRequest.HemLength;
                }
                else
                {
                    hemRequest.HemLength = m_HemLength;
                }
                return true;
            }


            /// <summary>
            /// The attribute gives the bounds 1e-08 and 1000.0; the setter stores values unchecked.
            /// </summary>
            [LengthUnitsAttr(1e-08, 1000.0)]
            public double HemCloseLength
            {
                get { return m_HemLength; }
                set { m_HemLength = value; }
            }
        }
        #endregion

        #region openTypeClass

        /// <summary>
        /// Packet for the open hem type, with a length and a gap. With no constructor, both start
        /// at 0.0, and those zeros reach the request if a new packet initializes while switching.
        /// </summary>
        public class openType_c : TypeSizeSubPacket_c
        {
            private double m_HemLength;
            private double m_HemGapDistance;

            [return: MarshalAs(UnmanagedType.U1)]
            public override unsafe bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;

                if (hemRequest == null)
                {
                    return false;
                }

                //ancestor sheetmetal feature back up cached in setjigEdge
                //Needs to be updated _before_ calculating the default Hem Open Length and gap distance
                //This is used to unflatten the cached flatten wrappers to calculate the
                //default hem Open length and hem gap distance
                moSheetMetal_c* ancestorSheetMetalFeat = hemRequest.getAncestorSheetmetalFeature();
                // Skipped when no ancestor feature has been stored, in which case the length and
                // gap are copied without that refresh.
                if (ancestorSheetMetalFeat != null)
                {
                    SMProcessingAide_c.UpdateReferencedData(ancestorSheetMetalFeat);
                }

                // Same direction rule as the closed packet, applied to both length and gap.
                if (!hemRequest.IsSwitchingPktTypesFromRegSetting)
                {
                    m_HemLength = hemRequest.HemLength;
                    m_HemGapDistance = hemRequest.HemGapDistance;
                }
                else
                {
                    hemRequest.HemLength = m_HemLength;
                    hemRequest.HemGapDistance = m_HemGapDistance;
                }
                return true;
            }

            [LengthUnitsAttr(1e-08, 1000.0)]
            public double HemOpenLength
            {
                get { return m_HemLength; }
                set { m_HemLength = value; }
            }


            [LengthUnitsAttr(1e-08, 1000.0)]
            public double HemGapDistance
            {
                get { return m_HemGapDistance; }
                set { m_HemGapDistance = value; }
            }
        }
        #endregion

        #region tearDropTypeClass

        /// <summary>
        /// Packet for the teardrop hem type, holding an angle in radians and a radius.
        /// </summary>
        public class tearDropType_c : TypeSizeSubPacket_c
        {
            private double m_HemAngle;
            private double m_HemRadius;

            public tearDropType_c()
            {
                // These defaults matter only when a new packet initializes while switching, since
                // that path pushes them into the request.
                m_HemAngle = 3.490658503988667;
                m_HemRadius = 0.003;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;

                if (hemRequest == null)
                {
                    return false;
                }

                if (!hemRequest.IsSwitchingPktTypesFromRegSetting)
                {
                    m_HemRadius = hemRequest.HemRadius;
                    m_HemAngle = hemRequest.HemAngle;
                }
                else
                {
                    hemRequest.HemRadius = m_HemRadius;
                    hemRequest.HemAngle = m_HemAngle; ;
                }

                //Does not make sense for the angle to be less than 180 degrees or greater than 270 degrees
                double hemAngle = HemTearDropAngle;
                // Range check on the value after the copy in either direction. For example, 3.0
                // lies below the lower bound, so both packet and request become
                // 3.9269908169872503; 4.0 is left alone.
                if (hemAngle < 3.1415926535998002 ||
                    hemAngle > 4.7123889803847)
                {
                    // Written through the property, so it passes the setter's 1e-11 check, and the
                    // reset is mirrored into the request.
                    HemTearDropAngle = 3.9269908169872503;
                    hemRequest.HemAngle = 3.9269908169872503;
                    System.Diagnostics.Debug.WriteLine("TASK : Resetting the HemRequest HemAngle to 225 degrees");
                }

                return true;
            }


            /// <summary>
            /// The attribute holds four angle values; the setter itself checks only the 1e-11
            /// floor.
            /// </summary>
            [AngleUnitsAttr(3.1590459461097438, 3.1415926535898, 4.694935687864757, 4.7123889803847)]
            public double HemTearDropAngle
            {
                get { return m_HemAngle; }
                set
                {
                    // Values of 1e-11 or less, including zero and negatives, are ignored, and the
                    // previous angle is kept.
                    if (value > 1e-11)
                    {
                        m_HemAngle = value;
                    }
                }
            }

            [LengthUnitsAttr(1e-08, 500.0)]
            public double HemTearDropRadius
            {
                get { return m_HemRadius; }
                set { m_HemRadius = value; }
            }
        }
        #endregion

        #region rolledTypeClass

        /// <summary>
        /// Packet for the rolled hem type. It copies values like the teardrop packet but has no
        /// range reset, so any positive angle from the request stays.
        /// </summary>
        public class rolledType_c : TypeSizeSubPacket_c
        {
            private double m_HemAngle;
            private double m_HemRadius;

            public rolledType_c()
            {
                m_HemAngle = 3.490658503988667;
                m_HemRadius = 0.003;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;

                if (hemRequest == null)
                {
                    return false;
                }

                if (!hemRequest.IsSwitchingPktTypesFromRegSetting)
                {
                    m_HemRadius = hemRequest.HemRadius;
                    m_HemAngle = hemRequest.HemAngle;
                }
                else
                {
                    hemRequest.HemRadius = m_HemRadius;
                    hemRequest.HemAngle = m_HemAngle;
                }
                return true;
            }


            [AngleUnitsAttr(1e-11, 0.0, 6.265732014659657, 6.2831853071796)]
            public double HemRolledAngle
            {
                get { return m_HemAngle; }
                set
                {
                    // Same floor as the teardrop setter: an angle of 1e-11 or less is silently
                    // dropped.
                    if (value > 1e-11)
                    {
                        m_HemAngle = value;
                    }
                }
            }


            [LengthUnitsAttr(1e-08, 500.0)]
            public double HemRolledRadius
            {
                get { return m_HemRadius; }
                set { m_HemRadius = value; }
            }
        }
        #endregion

        #region CustomReliefPacketclass

        /// <summary>
        /// The SubDataPacket containing the Relief Settings (Optional)
        /// </summary>
        public class CustomReliefPacket_c : SubDataPacket_c
        {
            /// <summary>
            /// Base relief packet, holding only the custom relief check box. Subclasses fill it
            /// from the request's IsCustomReliefTypeSelected.
            /// </summary>
            private bool m_CustomReliefCheckBoxSelected;

            public CustomReliefPacket_c()
            {
            }

            /// <summary>
            /// Base Initialize and Apply are both no-ops that report success.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                return true;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Apply(Request_c request, int index)
            {
                return true;
            }

            public bool CustomReliefCheckBoxSelected
            {
                get { return m_CustomReliefCheckBoxSelected; }
                set { m_CustomReliefCheckBoxSelected = value; }
            }
        }

        #endregion

        #region TearReliefSubPacketClass

        /// <summary>
        /// The SubDataPacket used to hold data associated with
        /// </summary>
        public class TearReliefSubPacket_c : CustomReliefPacket_c
        {
            private int m_ripOrExtend;

            public TearReliefSubPacket_c()
            {
            }

            /// <summary>
            /// Copies the rip-or-extend choice and the custom relief flag from the request; a
            /// non-hem request returns false.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;

                if (hemRequest == null)
                {
                    return false;
                }

                m_ripOrExtend = hemRequest.TearRipOrExtend;
                CustomReliefCheckBoxSelected = hemRequest.IsCustomReliefTypeSelected;

                return true;
            }

            public int RipOrExtend
            {
                get { return m_ripOrExtend; }
                set { m_ripOrExtend = value; }
            }

            /// <summary>
            /// The values of RipOrExtend (and of the request's TearRipOrExtend).
            /// </summary>
            public enum HemRipExtendAction_e
            {
                /// <summary>
                /// These numbers match the integers stored in RipOrExtend and in the request's
                /// TearRipOrExtend.
                /// </summary>
                kRip = 0,
                kExtend = 1,
            }
        }
        #endregion

        #region ObroundReliefSubPacketClass

        /// <summary>
        /// The SubDataPackaet used to hold data associated with obround relief (relief type = 0)
        /// </summary>
        public class ObroundReliefSubPacket_c : CustomReliefPacket_c
        {
            private bool m_useObroundReliefRatio;
            private double m_obroundReliefRatio;
            private double m_obroundReliefWidth;
            private double m_obroundReliefDepth;

            public ObroundReliefSubPacket_c()
            {
            }

            /// <summary>
            /// Assigns the fields directly. The ratio therefore takes the request's value even when
            /// it is 0.05 or below, which the property setter would refuse.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;

                if (hemRequest == null)
                {
                    return false;
                }

                m_useObroundReliefRatio = hemRequest.UseReliefRatio;
                m_obroundReliefRatio = hemRequest.ReliefRatio;

                m_obroundReliefWidth = hemRequest.ReliefWidth;
                m_obroundReliefDepth = hemRequest.ReliefDepth;
                CustomReliefCheckBoxSelected = hemRequest.IsCustomReliefTypeSelected;

                return true;
            }


            [NoUnitsDoubleAttr(0.05, 2.0, 0.1)]
            public double ObroundReliefRatio
            {
                get { return m_obroundReliefRatio; }
                set
                {
                    // not allowing to input anything below lower limit of 0.05
                    if (value > 0.05)
                    {
                        m_obroundReliefRatio = value;
                    }
                }
            }

            [LengthUnitsAttr(1e-08, 1000.0)]
            public double ObroundReliefWidth
            {
                get { return m_obroundReliefWidth; }
                set { m_obroundReliefWidth = value; }
            }

            [LengthUnitsAttr(1e-08, 500.0)]
            public double ObroundReliefDepth
            {
                get { return m_obroundReliefDepth; }
                set { m_obroundReliefDepth = value; }
            }

            public bool UseObroundReliefRatio
            {
                get { return m_useObroundReliefRatio; }
                set { m_useObroundReliefRatio = value; }
            }
        }
        #endregion

        #region RectangularReliefSubPacketClass

        /// <summary>
        /// The SubDataPackaet used to hold data associated with
        /// </summary>
        public class RectangularReliefSubPacket_c : CustomReliefPacket_c
        {
            private bool m_useRectangularReliefRatio;
            private double m_rectangularReliefRatio;
            private double m_rectangularReliefWidth;
            private double m_rectangularReliefDepth;

            public RectangularReliefSubPacket_c()
            {
                // Starts at 0.05, a value the ratio setter itself would reject, so it can only
                // come from here or from Initialize.
                m_rectangularReliefRatio = 0.05;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Initialize(Request_c request, int index)
            {
                HemRequest_c hemRequest = request as HemRequest_c;

                if (hemRequest == null)
                {
                    return false;
                }

                m_useRectangularReliefRatio = hemRequest.UseReliefRatio;
                // Direct field writes, as in the obround packet: the request's ratio is taken
                // without the 0.05 floor.
                m_rectangularReliefRatio = hemRequest.ReliefRatio;

                m_rectangularReliefWidth = hemRequest.ReliefWidth;
                m_rectangularReliefDepth = hemRequest.ReliefDepth;
                CustomReliefCheckBoxSelected = hemRequest.IsCustomReliefTypeSelected;

                return true;
            }


            [NoUnitsDoubleAttr(0.05, 2.0, 0.1)]
            public double RectangularReliefRatio
            {
                get { return m_rectangularReliefRatio; }
                set
                {
                    // not allowing to input anything below lower limit of 0.05
                    if (value > 0.05)
                    {
                        m_rectangularReliefRatio = value;
                    }
                }
            }

            [LengthUnitsAttr(1e-08, 500.0)]
            public double RectangularReliefWidth
            {
                get { return m_rectangularReliefWidth; }
                set { m_rectangularReliefWidth = value; }
            }

            [LengthUnitsAttr(1e-08, 500.0)]
            public double RectangularReliefDepth
            {
                get { return m_rectangularReliefDepth; }
                set { m_rectangularReliefDepth = value; }
            }

            public bool UseRectangularReliefRatio
            {
                get { return m_useRectangularReliefRatio; }
                set { m_useRectangularReliefRatio = value; }
            }
        }
        #endregion
        }
        #endregion
        #endregion

        /// <summary>
        /// The bend allowance method of the hem's edge (m_iBendAllowanceType), numbered as
        /// AllowanceType_e.
        /// </summary>
        public enum HemBendAllowanceType_e
        {
            /// <summary>
            /// Each member reuses an AllowanceType_e number. The gauge-table variants 5 to 7 have
            /// no counterpart here.
            /// </summary>
            BendTable = AllowanceType_e.bendTable,
            KFactor = AllowanceType_e.kFactor,
            BendAllowance = AllowanceType_e.direct,
            BendDeduction = AllowanceType_e.deduction,
            BendCalculationTable = AllowanceType_e.bendCalculationTable,
        }

        /// <summary>
        /// Values 0 to 4 name the bend allowance methods. Values 5 to 7 are the gauge table kinds
        /// that GaugeTableType and the Show*Label properties compare against.
        /// </summary>
        public enum AllowanceType_e
        {
            bendTable = 0,
            kFactor = 1,
            direct = 2,
            deduction = 3,
            bendCalculationTable = 4,
            gaugeTableValueKF = 5,
            gaugeTableValueBA = 6,
            gaugeTableValueBD = 7,
        }

        /// <summary>
        /// How an operation finished: none yet, OK or cancel. The request starts at
        /// OperationType_None.
        /// </summary>
        public enum OperationFinishType_e
        {
            OperationType_None = 0,
            OperationType_Ok = 1,
            OperationType_Cancel = 2,
        }
    }
}
