using IxreLor;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
public partial class ConstrRefPlaneRequest_c : RefPlaneFeatureRequest
{

    #region Members

    private bool m_initPlane;
    private bool m_hardConstraint0;
    private bool m_hardConstraint1;
    private bool m_hardConstraint2;
    private bool m_geomPresent0;
    private bool m_geomPresent1;
    private bool m_geomPresent2;
    private bool m_isOKClicked;
    private bool m_isCancelClicked;
    private bool m_isBeingCreatedByAPI;
    private bool m_isGeomReplacedInUI;
    private bool m_isValueChangedInPM;
    private bool m_isFeatureUndoInProgress;
    private PlaneEvalDictionary_c m_evalDictionary;
    private List<string> m_OldPlnDimensionNameArray;
    private unsafe CRuntimeClass* m_OldPlnRunTimeClass;
    private unsafe moRefPlnData_c* m_backUpRefPlaneData;
    private bool m_isToBeRestoredFromBackupOnly;
    private int m_backUpPlaneUpdateState;
    private bool b_isEditCancel;

    #endregion

    #region Constructors
    public unsafe ConstrRefPlaneRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat)
        : base(coreComp, coreFeat)
    {
        m_initPlane = false;
        m_evalDictionary = new PlaneEvalDictionary_c();
        b_isEditCancel = false;

        m_hardConstraint0 = false;
        m_hardConstraint1 = false;
        m_hardConstraint2 = false;

        m_geomPresent0 = false;
        m_geomPresent1 = false;
        m_geomPresent2 = false;

        m_isOKClicked = false;
        m_isCancelClicked = false;
        m_isBeingCreatedByAPI = false;
        m_isGeomReplacedInUI = false;
        // This starts as true, so the first evaluation treats the values as changed.
        m_isValueChangedInPM = true;
        m_isFeatureUndoInProgress = false;
        m_OldPlnDimensionNameArray = null;
        m_OldPlnRunTimeClass = null;
        m_backUpRefPlaneData = null;
        m_isToBeRestoredFromBackupOnly = false;
        // -1 means that no backup update state has been recorded.
        m_backUpPlaneUpdateState = -1;
    }

    public unsafe ConstrRefPlaneRequest_c(CoreComponent_c coreComp)
        : base(coreComp)
    {
        m_initPlane = false;
        m_evalDictionary = new PlaneEvalDictionary_c();
        b_isEditCancel = false;

        m_hardConstraint0 = false;
        m_hardConstraint1 = false;
        m_hardConstraint2 = false;

        m_geomPresent0 = false;
        m_geomPresent1 = false;
        m_geomPresent2 = false;

        m_isOKClicked = false;
        m_isCancelClicked = false;
        m_isBeingCreatedByAPI = false;
        m_isGeomReplacedInUI = false;
        m_isValueChangedInPM = true;
        m_isFeatureUndoInProgress = false;
        m_OldPlnDimensionNameArray = null;
        m_OldPlnRunTimeClass = null;
        m_backUpRefPlaneData = null;
        m_isToBeRestoredFromBackupOnly = false;
        m_backUpPlaneUpdateState = -1;
    }

    #endregion

    /// <summary>
    /// A new packet starts from an empty triplet, with every hard-constraint and geometry-present
    /// flag cleared, so that no state from an earlier pin is carried over.
    /// </summary>
    public override DataPacket_c InitializePacketForPin()
    {
     

        ConstrainedRefPlane_c packet = new ConstrainedRefPlane_c();
        packet.ActivePacket = new GeometryConstraintTriplet_c();
        setHardConstraint(false, 0);
        setHardConstraint(false, 1);
        setHardConstraint(false, 2);
        setGeomPresent(false, 0);
        setGeomPresent(false, 1);
        setGeomPresent(false, 2);
        isOKClicked = false;
        return packet;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public override bool isFeatureToBeDeletedOnAPIfailure()
    {
        return true;

    }


    #region IsBeingCreatedByAPI
    public bool IsBeingCreatedByAPI
    {
        get { return m_isBeingCreatedByAPI; }
        set { m_isBeingCreatedByAPI = value; }
    }

    #endregion

    public override void OnFeatureUndoStart()
    {
        isFeatureUndoInProgress = true;
    }


    public override void OnFeatureUndoEnd()
    {
        isFeatureUndoInProgress = false;
    }

    #region Internal Model Representation

    public unsafe moRefPlnData_c* this[int index]
    {
        get
        {
            // This returns null when no feature exists at that index, so callers must check for
            // null before they dereference it.
            CoreFeature_c coreFeat = ((FeatureRequest_c)this)[index];
            if (coreFeat == null)
                return null;
            moRefPlnData_c* refData = (Module1.bqne((moRefPlane_c*)coreFeat.Feature));
            GC.KeepAlive(this);
            return refData;
        }
    }

    public unsafe moRefPlnData_c* RefPlaneData
    {
        get
        {
            if (ModelFeature == null)
                return null;
            moRefPlnData_c* refData = (Module1.bqne(ModelFeature));
            GC.KeepAlive(this);
            return refData;
        }
    }

    public unsafe moRefPlnData_c* BackUpRefPlaneData
    {
        get { return m_backUpRefPlaneData; }
        set { m_backUpRefPlaneData = value; }
    }


    public bool IsToBeRestoredFromBackupOnly
    {
        get { return m_isToBeRestoredFromBackupOnly; }
        set { m_isToBeRestoredFromBackupOnly = value; }
    }


    public int BackUpPlaneUpdateState
    {
        get { return m_backUpPlaneUpdateState; }
        set { m_backUpPlaneUpdateState = value; }
    }


    #endregion

    #region Request Properties

    public bool InitPlane
    {
        get { return m_initPlane; }
        set { m_initPlane = value; }
    }


    public PlaneEvalDictionary_c EvalDictionary
    {
        get { return m_evalDictionary; }

    }

    public bool isHardConstr0
    {
        get { return m_hardConstraint0; }
        set { m_hardConstraint0 = value; }
    }

    public bool isHardConstr1
    {
        get { return m_hardConstraint1; }
        set { m_hardConstraint1 = value; }
    }

    public bool isHardConstr2
    {
        get { return m_hardConstraint2; }
        set { m_hardConstraint2 = value; }
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool getHardConstraint(int index)
    {
        // Any index outside 0 to 2 reports true rather than failing.
        if (index == 0)
            return isHardConstr0;
        else if (index == 1)
            return isHardConstr1;
        else if (index == 2)
            return isHardConstr2;
        return true;
    }

    public void setHardConstraint([MarshalAs(UnmanagedType.I1)] bool value, int index)
    {
        // Indexes outside 0 to 2 are ignored.
        if (index == 0)
            isHardConstr0 = value;
        else if (index == 1)
            isHardConstr1 = value;
        else if (index == 2)
            isHardConstr2 = value;
    }

    public bool isGeomPresent0
    {
        get { return m_geomPresent0; }
        set { m_geomPresent0 = value; }
    }

    public bool isGeomPresent1
    {
        get { return m_geomPresent1; }
        set { m_geomPresent1 = value; }
    }

    public bool isGeomPresent2
    {
        get { return m_geomPresent2; }
        set { m_geomPresent2 = value; }
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool getGeomPresent(int index)
    {
        // Any index outside 0 to 2 reports true rather than failing.
        if (index == 0)
            return isGeomPresent0;
        else if (index == 1)
            return isGeomPresent1;
        else if (index == 2)
            return isGeomPresent2;
        return true;
    }

    public void setGeomPresent([MarshalAs(UnmanagedType.I1)] bool value, int index)
    {
        if (index == 0)
            isGeomPresent0 = value;
        else if (index == 1)
            isGeomPresent1 = value;
        else if (index == 2)
            isGeomPresent2 = value;
    }

    public bool isOKClicked
    {
        get { return m_isOKClicked; }
        set { m_isOKClicked = value; }
    }

    public bool isCancelClicked
    {
        get { return m_isCancelClicked; }
        set { m_isCancelClicked = value; }
    }


    public bool isGeomReplacedInUI
    {
        get { return m_isGeomReplacedInUI; }
        set { m_isGeomReplacedInUI = value; }
    }


    public bool isValueChangedInPM
    {
        get { return m_isValueChangedInPM; }
        set { m_isValueChangedInPM = value; }
    }


    public bool isFeatureUndoInProgress
    {
        get { return m_isFeatureUndoInProgress; }
        set { m_isFeatureUndoInProgress = value; }
    }

    public List<string> OldPlnDimensionNameArray
    {
        get { return m_OldPlnDimensionNameArray; }
        set { m_OldPlnDimensionNameArray = value; }
    }

    public unsafe CRuntimeClass* OldPlnRunTimeClass
    {
        get { return m_OldPlnRunTimeClass; }
        set { m_OldPlnRunTimeClass = value; }
    }

    public override bool isEditCancelFeat
    {
        get { return b_isEditCancel; }
        set { b_isEditCancel = value; }
    }

    #endregion

    #region Private Methods

    public Type GetCurrentEvaluatorType(GeometryConstraintTriplet_c triplet)
    {
        PlaneGeomSet_c tripler = new PlaneGeomSet_c(triplet);
        // The lookup key is built from the triplet's types. Null means the combination has no
        // registered evaluator.
        if (m_evalDictionary.ContainsKey(tripler))
        {
            Type currentEvaluatorType = m_evalDictionary[tripler];
            GC.KeepAlive(this);
            return currentEvaluatorType;
        }
        GC.KeepAlive(this);
        return null;
    }

    #endregion

    public abstract class ConstrRefPlaneDataPacket_c : MainDataPacket_c
    {
        public abstract ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request);

        /// <summary>A constraint kind is built through its three-geometry form unless it builds its own data.</summary>
        protected virtual unsafe moRefPlnData_c* CreateData(Request_c request, moRefPlane_c* dataOwner, int index)
        {
            ConstrRefPlaneDataPacket_c triplet = convertToThreeGeoms(request as ConstrRefPlaneRequest_c);
            return triplet == null ? null : triplet.CreateData(request, dataOwner, index);
        }

        protected virtual unsafe void UpdateData(moRefPlnData_c* data)
        {
        }

        /// <summary>Native plane data is rebuilt, not replaced in place.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        protected virtual unsafe bool ReplaceData(moRefPlnData_c* data)
        {
            return false;
        }

        public virtual void trialTypesListForUI()
        {

        }

        public virtual unsafe moRefPlnData_c* CreateNewRefPlaneData(ConstrRefPlaneRequest_c request, moRefPlane_c* dataOwner)
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            return true;
        }

        public virtual ConstrRefPlaneDataPacket_c convertToWellDefinedType(ConstrRefPlaneRequest_c request)
        {
            return null;
        }

        public virtual void updateDataForMultiplePlanes(int index)
        {


        }
    }


    #region Container Class

    /// <summary>
    /// This is the most fundamental class, which is used as a container for any
    /// kind of reference plane.  It contains a reference plane data object, and any of
    /// the data objects for the reference plane constraint classes can be put into the
    /// contained reference plane data object.  This is the class that is actually used
    /// as the reference plane feature's data packet.
    /// </summary>
    public class ConstrainedRefPlane_c : RootDataPacket_c
    {
        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Initialize(Request_c request, int index)
        {
            // Every call is passed on to the packet that is active at the time of the call.
            bool result = ActivePacket.Initialize(request, index);
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            bool result = ActivePacket.Validate(request);
            GC.KeepAlive(this);
            return result;
        }



        public override int getCount()
        {
            int result = ActivePacket.getCount();
            GC.KeepAlive(this);
            return result;
        }
        #endregion
    }

    #endregion

    #region Main GeometryConstraintTriplet Type

    /// <summary>
    /// This is the most elementary type of reference plane constraint.  It
    /// contains three distinct types of geometry constraints.
    /// </summary>
    public partial class GeometryConstraintTriplet_c : ConstrRefPlaneDataPacket_c
    {
        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            #region Check if any one of the reference is un-specified
            // A reference that is set but cannot be resolved is reported as an error and marks the
            // plane as conflicting. This check comes before any evaluator lookup.
            if (isInputMissing())
            {
                setCoreStatusMessage("PlaneStatus_e.eMissingReference", true);
                PlaneStatus = PlaneStatus_e.eConflicting;
                return false;
            }
            #endregion

            Type eval;
            ConstrRefPlaneRequest_c constRefPlnReq =
                request as ConstrRefPlaneRequest_c;
            // The evaluator is chosen by the set of geometry and relation types in the triplet.
            // When the combination has no entry, the null evaluator is used, which means the input
            // is still incomplete.
            eval = constRefPlnReq.GetCurrentEvaluatorType(this);
            if (eval == null)
            {

                eval = typeof(NullNullNullPlaneEvaluator_c);
            }

            // An incomplete selection is only a warning and marks the plane as underdefined, not
            // conflicting.
            if (eval == typeof(NullNullNullPlaneEvaluator_c))
            {
                PlaneStatus = PlaneStatus_e.eUnderdefined;
                setCoreStatusMessage("ConstrRefPlnWarnMsg.InputIncomplete", false);
                return false;
            }

            object[] args = new object[] { constRefPlnReq, this };

            // The evaluator type must have a constructor that takes (ConstrRefPlaneRequest_c,
            // GeometryConstraintTriplet_c). Activator throws if it does not.
            object obj = Activator.CreateInstance(eval, args);

            if (obj != null)
            {
                RefPlaneEvaluator_c thisEval = obj as RefPlaneEvaluator_c;
                if (thisEval != null)
                {
                    bool retVal1 = thisEval.isValid();
                    // Only a failed evaluator check marks the plane as conflicting. A successful
                    // one leaves PlaneStatus as it was.
                    if (!retVal1)
                        PlaneStatus = PlaneStatus_e.eConflicting;
                    return retVal1;
                }
            }

            return false;
        }


        /// <summary>
        /// This function avoids the warning message from UI for multiple plane
        /// for non overdefined configurations. But still shows ithe warning message
        /// at the apply time.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override CoreInterface.CoreStatus_c DataRequiresPreApplyWarning(Request_c request)
        {
            ConstrRefPlaneRequest_c constRefPlnReq =
            request as ConstrRefPlaneRequest_c;
            // Before OK is pressed, warnings are held back so that multi-plane previews do not
            // interrupt the user. Errors are always passed through.
            if ((constRefPlnReq.isOKClicked == false) && (CoreStatus != null) && (CoreStatus.Severity == CoreInterface.CoreSeverity_e.Warning ))
            {
                GC.KeepAlive(this);
                return null;
            }
            return this.CoreStatus;
        }

        public override ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            return this;
        }

        public override int getCount()
        {
            // The first Distance or Angle relation found, in slot order, decides how many planes
            // are made. With neither present, the count is 1.
            foreach (ConstrainedGeom_c triplet in m_geometries)
            {
                if (triplet is DistanceGeom_c)
                {
                    int count = ((DistanceGeom_c)triplet).Count;
                    GC.KeepAlive(this);
                    return count;
                }
                else if (triplet is AngleGeom_c)
                {
                    int count = ((AngleGeom_c)triplet).Count;
                    GC.KeepAlive(this);
                    return count;
                }
            }
            return 1;
        }

        protected override unsafe void UpdateData(moRefPlnData_c* data)
        {
        }

        public override ConstrRefPlaneDataPacket_c convertToWellDefinedType(ConstrRefPlaneRequest_c request)
        {
            Type eval = null;
            eval = request.GetCurrentEvaluatorType(this);
            if (eval == null)
            {

                eval = typeof(NullNullNullPlaneEvaluator_c);
            }

            if (eval == typeof(NullNullNullPlaneEvaluator_c))
            {
                PlaneStatus = PlaneStatus_e.eUnderdefined;
                return null;
            }

            object[] args = new object[] { request, this };

            object obj = Activator.CreateInstance(eval, args);

            ConstrRefPlaneDataPacket_c retVal = null;
            if (obj != null)
            {
                RefPlaneEvaluator_c thisEval = obj as RefPlaneEvaluator_c;
                if (thisEval != null)
                {
                    retVal = thisEval.createRefPlaneDataPacket();
                }
            }
            GC.KeepAlive(this);
            return retVal;
        }


        public unsafe PlaneStatus_e getPlaneStatus(moRefPlnData_c* planeData)
        {
            PlaneStatus_e status = PlaneStatus_e.eUnderdefined;

            // Retrieve the solving state of the moRefPlanData
            moRefPlaneSolvingState_e retrievedState = Module1.bqng(planeData);

            // Both the undefined and the solving states appear as underdefined. Any state not
            // listed here also stays underdefined.
            if (retrievedState == moRefPlaneSolvingState_e.moRefPlaneSolvingState_Undefined_c)
            {

                status = PlaneStatus_e.eUnderdefined;
            }


            else if (retrievedState == moRefPlaneSolvingState_e.moRefPlaneSolvingState_Solving_c)
            {

                status = PlaneStatus_e.eUnderdefined;
            }
            else if (retrievedState == moRefPlaneSolvingState_e.moRefPlaneSolvingState_NotFulldefined_c)
            {

                status = PlaneStatus_e.eUnderdefined;
            }

            else if (retrievedState == moRefPlaneSolvingState_e.moRefPlaneSolvingState_Conflicting_c)
            {

                status = PlaneStatus_e.eConflicting;
            }

            else if (retrievedState == moRefPlaneSolvingState_e.moRefPlaneSolvingState_Redundant_c)
            {

                status = PlaneStatus_e.eRedundant;
            }
            GC.KeepAlive(this);
            return status;
        }

        public void setCoreStatusMessage(string msg, [MarshalAs(UnmanagedType.I1)] bool isError)
        {
            CoreStatus = null;
            if (isError)
                CoreStatus =
                    new CoreInterface.CoreStatus_c(msg, null, CoreInterface.CoreSeverity_e.Error, CoreInterface.CoreDisplayType_e.MessageBox_Ok);
            else
                CoreStatus =
                    new CoreInterface.CoreStatus_c(msg, null, CoreInterface.CoreSeverity_e.Warning, CoreInterface.CoreDisplayType_e.MessageBox_Ok);
        }
        #endregion

        #region Properties

        public PlaneStatus_e PlaneStatus
        {
            get { return m_planeStatus; }
            set
            {
                if (value != m_planeStatus)
                {
                    m_planeStatus = value;
                    NotifyPropertyChanged("PlaneStatus");
                    // Redundant has no colour of its own, so the colour from the previous status
                    // remains. StatusColor is notified on every status change either way.
                    if (value == PlaneStatus_e.eUnderdefined)

                        m_StatusColor = StatusColor_e.eYellow;

                    else if (value == PlaneStatus_e.eFullyDefined)

                        m_StatusColor = StatusColor_e.eGreen;

                    else if (value == PlaneStatus_e.eConflicting)

                        m_StatusColor = StatusColor_e.eRed;
                    NotifyPropertyChanged("StatusColor");
                }
            }
        }

        public StatusColor_e StatusColor
        {
            get { return m_StatusColor; }

        }

        #endregion

        #region Members
        private PlaneStatus_e m_planeStatus;

        private StatusColor_e m_StatusColor;

        private ConstrainedGeom_c[] m_geometries;

        private bool m_flipNormal;
        #endregion

        public GeometryConstraintTriplet_c( ConstrainedGeom_c geom0, ConstrainedGeom_c geom1, ConstrainedGeom_c geom2)
        {
            m_planeStatus = PlaneStatus_e.eUnderdefined;
            m_flipNormal = false;
            // A null slot is replaced by an empty coincident relation, so that m_geometries never
            // holds null after construction.
            if (geom0 == null)
                geom0 = new CoincidentGeom_c();
            if (geom1 == null)
                geom1 = new CoincidentGeom_c();
            if (geom2 == null)
                geom2 = new CoincidentGeom_c();
            // Each relation's Index must match its slot position, because later lookups and submit
            // checks rely on it.
            geom0.Index = 0;
            geom1.Index = 1;
            geom2.Index = 2;
            m_StatusColor = StatusColor_e.eYellow;
            GC.KeepAlive(this);

            geom0.ShowGroup = true;
            geom1.ShowGroup = true;
            geom2.ShowGroup = true;
            
            m_geometries = new ConstrainedGeom_c[3];
            m_geometries[0] = geom0;
            m_geometries[1] = geom1;
            m_geometries[2] = geom2;

        }

        public GeometryConstraintTriplet_c()
        {
            m_planeStatus = PlaneStatus_e.eUnderdefined;
            m_flipNormal = false;

            ConstrainedGeom_c geom0 = new CoincidentGeom_c();
            ConstrainedGeom_c geom1 = new CoincidentGeom_c();
            ConstrainedGeom_c geom2 = new CoincidentGeom_c();
            geom0.Index = 0;
            geom1.Index = 1;
            geom2.Index = 2;
            m_StatusColor = StatusColor_e.eYellow;
            geom0.ShowGroup = true;
            geom1.ShowGroup = true;
            geom2.ShowGroup = true;

           
            m_geometries = new ConstrainedGeom_c[3];
            m_geometries[0] = geom0;
            m_geometries[1] = geom1;
            m_geometries[2] = geom2;
        }

        #region Geometry Queries

        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool isInputMissing()
        {
            for (int i = 0; i < 3; i++)
            {
                ConstrainedGeom_c geom = m_geometries[i];
                if (geom != null)
                {
                    GeometryWrapper_w wrapper = geom.GeomWrapper;
                    // A non-zero result from this check on a set reference means that the
                    // reference is missing. Empty slots do not count as missing.
                    if (wrapper != null && wrapper.RefWrapper != null && Module1.bqct(wrapper.RefWrapper) != 0)
                        return true;
                }
            }
            GC.KeepAlive(this);
            return false;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool hasOneSurf(int* surfIndex)
        {
            int surfCount = 0;
            int foundIndex = -1;
            bool retVal = false;
            for (int i = 0; i < 3; i++)
            {
                ConstrainedGeom_c geom = m_geometries[i];
                if (geom != null)
                {
                    GeometryWrapper_w wrapper = geom.GeomWrapper;
                    if (wrapper != null && wrapper.Surface != null)
                    {
                        surfCount++;
                        foundIndex = i;
                    }
                }
            }
            // True only when exactly one slot holds a surface. Otherwise the index output is left
            // untouched.
            if (surfCount == 1)
            {
                *surfIndex = foundIndex;
                retVal = true;
            }
            GC.KeepAlive(this);
            return retVal;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool hasOneLine(int* lineIndex)
        {
            int lineCount = 0;
            int foundIndex = -1;
            bool retVal = false;
            for (int i = 0; i < 3; i++)
            {
                ConstrainedGeom_c geom = m_geometries[i];
                if (geom != null)
                {
                    GeometryWrapper_w wrapper = geom.GeomWrapper;
                    if (wrapper != null && wrapper.Line != null)
                    {
                        lineCount++;
                        foundIndex = i;
                    }
                }
            }
            // True only when exactly one slot holds a line. Otherwise the index output is left
            // untouched.
            if (lineCount == 1)
            {
                *lineIndex = foundIndex;
                retVal = true;
            }
            GC.KeepAlive(this);
            return retVal;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool geometry0IsSubmittable(GeometryWrapper_w gw)
        {
            // The same entity cannot be picked into two slots, so a candidate that is already in
            // slot 1 or 2 is refused.
            if (Geometry1 != null && Geometry1.GeomWrapper != null && Geometry1.GeomWrapper.Equals(gw))
            {
                GC.KeepAlive(this);
                return false;
            }
            if (Geometry2 != null && Geometry2.GeomWrapper != null && Geometry2.GeomWrapper.Equals(gw))
            {
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool geometry1IsSubmittable(GeometryWrapper_w gw)
        {
            if (Geometry0 != null && Geometry0.GeomWrapper != null && Geometry0.GeomWrapper.Equals(gw))
            {
                GC.KeepAlive(this);
                return false;
            }
            if (Geometry2 != null && Geometry2.GeomWrapper != null && Geometry2.GeomWrapper.Equals(gw))
            {
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool geometry2IsSubmittable(GeometryWrapper_w gw)
        {
            if (Geometry0 != null && Geometry0.GeomWrapper != null && Geometry0.GeomWrapper.Equals(gw))
            {
                GC.KeepAlive(this);
                return false;
            }
            if (Geometry1 != null && Geometry1.GeomWrapper != null && Geometry1.GeomWrapper.Equals(gw))
            {
                GC.KeepAlive(this);
                return false;
            }
            return true;
        }

        #endregion

        #region Geometry Properties

        public bool ShowGroup0
        {
            set
            {
                if (Geometry0 != null)
                    Geometry0.ShowGroup = value;
                GC.KeepAlive(this);
            }
            get
            {
                if (Geometry0 != null)
                {
                    bool showGroup = Geometry0.ShowGroup;
                    GC.KeepAlive(this);
                    return showGroup;
                }
                GC.KeepAlive(this);
                return false;
            }
        }

        public bool ShowGroup1
        {
            set
            {
                if (Geometry1 != null)
                    Geometry1.ShowGroup = value;
                GC.KeepAlive(this);
            }
            get
            {
                if (Geometry1 != null)
                {
                    bool showGroup = Geometry1.ShowGroup;
                    GC.KeepAlive(this);
                    return showGroup;
                }
                GC.KeepAlive(this);
                return false;
            }
        }

        public bool ShowGroup2
        {
            set
            {
                if (Geometry2 != null)
                    Geometry2.ShowGroup = value;
                GC.KeepAlive(this);
            }
            get
            {
                if (Geometry2 != null)
                {
                    bool showGroup = Geometry2.ShowGroup;
                    GC.KeepAlive(this);
                    return showGroup;
                }
                GC.KeepAlive(this);
                return false;
            }
        }

        [ValidGeomTypes(0)]
        [GeomSubmittable(0)]
        public ConstrainedGeom_c Geometry0
        {
            set
            {
                // The setter keeps Index in step with the slot. Assigning null throws at the Index
                // write.
                m_geometries[0] = value;
                m_geometries[0].Index = 0;
                GC.KeepAlive(this);
            }
            get { return m_geometries[0]; }
        }

        [ValidGeomTypes(1)]
        [GeomSubmittable(1)]
        public ConstrainedGeom_c Geometry1
        {
            set
            {
                m_geometries[1] = value;
                m_geometries[1].Index = 1;
                GC.KeepAlive(this);
            }
            get { return m_geometries[1]; }
        }

        [ValidGeomTypes(2)]
        [GeomSubmittable(2)]
        public ConstrainedGeom_c Geometry2
        {
            set
            {
                m_geometries[2] = value;
                m_geometries[2].Index = 2;
                GC.KeepAlive(this);
            }
            get { return m_geometries[2]; }
        }

        public ConstrainedGeom_c[] AllGeoms
        {
            get { return m_geometries; }
        }

        public bool FlipNormal
        {
            get { return m_flipNormal; }
            set { m_flipNormal = value; }
        }

        public ConstrainedGeom_c GetConstrainedGeom(int index)
        {
            return m_geometries[index];
        }

        public void SetConstrainedGeom(ConstrainedGeom_c constrGeom, int index)
        {
            // Unlike the GeometryN setters, this does not reset Index. Callers must pass a
            // relation whose Index already equals the slot number.
            m_geometries[index] = constrGeom;
        }

        #endregion

        #region SubClasses

        //This object contains all the data needed to complete any reference
        //plane input.
        public abstract class ConstrainedGeom_c : SubDataPacket_c
        {
            #region Members
            private int m_index;
            private GeometryWrapper_w m_geometry;
            private CorePoint_s m_nearPoint;
            private CorePoint_s m_helperPoint;

            public abstract unsafe moRefPlaneGeometry_c* CreateData();

            public virtual unsafe void UpdateData(moRefPlaneGeometry_c* data)
            {
                Module1.bqqa(data, GeomWrapper == null ? null : GeomWrapper.RefCopy());
            }

            /// <summary>The native constraint data is updated in place from this constraint.</summary>
            [return: MarshalAs(UnmanagedType.I1)]
            public virtual unsafe bool ReplaceData(moRefPlaneGeometry_c* data)
            {
                if (data == null)
                    return false;
                UpdateData(data);
                return true;
            }

            #endregion
            public ConstrainedGeom_c(int index, GeometryWrapper_w geom)
            {
                m_index = index;
                m_geometry = geom;
                m_nearPoint = null;
                m_helperPoint = null;
            }
            public ConstrainedGeom_c()
            {
                m_index = 0;
                m_geometry = null;
                m_nearPoint = null;
                m_helperPoint = null;
            }
            public Type getConstraintType()
            {
                Type retType = null;
                if (this == null)
                    return null;
                if (this is CoincidentGeom_c)
                    retType = typeof(CoincidentGeom_c);
                else if (this is TangentGeom_c)
                    retType = typeof(TangentGeom_c);
                else if (this is AngleGeom_c)
                    retType = typeof(AngleGeom_c);
                else if (this is ParallelGeom_c)
                    retType = typeof(ParallelGeom_c);
                else if (this is PerpendicularGeom_c)
                    retType = typeof(PerpendicularGeom_c);
                else if (this is MidPlaneGeom_c)
                    retType = typeof(MidPlaneGeom_c);
                else if (this is DistanceGeom_c)
                    retType = typeof(DistanceGeom_c);
                else if (this is ProjectionGeom_c)
                    retType = typeof(ProjectionGeom_c);
                else if (this is ParallelToScreenGeom_c)
                    retType = typeof(ParallelToScreenGeom_c);

                GC.KeepAlive(this);
                return retType;
            }

            /// <summary>
            /// This turns one relation into the solver option mask, the numeric value and the plane
            /// count that the API expects. Only Distance and Angle write numPlanes.
            /// </summary>
            public unsafe void convertConstraintForAPI(
                int* bOptions,
                double* angOrDist,
                int* numPlanes)
            {
                *bOptions = 0;
                *angOrDist = 0.0;
                // The relation type is read once here, and both branch chains below compare
                // against it.
                Type constraintType = getConstraintType();
                if (!ReferenceEquals(this, null))
                {

                    // With no geometry assigned, the outputs keep their zeroed values and
                    // numPlanes is left as the caller set it.
                    if (ReferenceEquals(GeomWrapper, null))
                    {
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        if (constraintType == typeof(DistanceGeom_c))
                        {
                            DistanceGeom_c distGeom = (this as DistanceGeom_c);
                            *angOrDist = distGeom.Distance;
                            *numPlanes = distGeom.Count;
                        }
                        else if (constraintType == typeof(AngleGeom_c))
                        {
                            AngleGeom_c angleGeom = (this as AngleGeom_c);
                            *angOrDist = angleGeom.Angle;
                            *numPlanes = angleGeom.Count;
                        }
                        else if (constraintType == typeof(ParallelToScreenGeom_c))
                        {
                            ParallelToScreenGeom_c ptsGeom =
                                (this as ParallelToScreenGeom_c);
                            *angOrDist = ptsGeom.PTSDistance;
                        }
                        else
                            *angOrDist = 0.0;

                        // The relation type is given as a base mask value. A sense flag or a sub
                        // option is then added on top of it, for example Distance plus
                        // ReverseSense when Reverse is set.
                        if (constraintType == typeof(CoincidentGeom_c))
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Coincident_c;
                        else if (constraintType == typeof(TangentGeom_c))
                        {
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Tangent_c;
                            if ((this as TangentGeom_c).Direction)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ReverseSense_c;
                        }
                        else if (constraintType == typeof(AngleGeom_c))
                        {
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Angle_c;
                            if ((this as AngleGeom_c).Reverse)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ReverseSense_c;
                        }
                        else if (constraintType == typeof(ParallelGeom_c))
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Parallel_c;
                        else if (constraintType == typeof(PerpendicularGeom_c))
                        {
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Perpendicular_c;
                            if ((this as PerpendicularGeom_c).SetOriginOnCurve)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_SetOriginOnCurve_c;
                        }
                        else if (constraintType == typeof(MidPlaneGeom_c))
                        {
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_MidPlane_c;
                            if ((this as MidPlaneGeom_c).Direction)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ReverseSense_c;
                        }
                        else if (constraintType == typeof(DistanceGeom_c))
                        {
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Distance_c;
                            if ((this as DistanceGeom_c).Reverse)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ReverseSense_c;
                        }
                        else if (constraintType == typeof(ProjectionGeom_c))
                        {
                            ProjectionGeom_c projGeom = (this as ProjectionGeom_c);
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Projection_c;
                            if (projGeom.Reverse)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ReverseSense_c;
                            if (projGeom.ProjectionType == ProjectionType_e.eSurfaceNormal)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Projection_OnSurfaceNormal_c;
                            else if (projGeom.ProjectionType == ProjectionType_e.eSketchNormal)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Projection_OnSketchNormal_c;
                        }

                        // Parallel-to-screen is handled outside the chain above and overwrites
                        // bOptions. Its distance was already filled in by the first branch chain.
                        if (constraintType == typeof(ParallelToScreenGeom_c))
                        {
                            *bOptions = (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ParallelToScreen_c;
                            if ((this as ParallelToScreenGeom_c).PTSReverse)
                                *bOptions += (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ReverseSense_c;
                        }
                    }

                    GC.KeepAlive(this);
                }
            }

            [return: MarshalAs(UnmanagedType.I1)]
            public override unsafe bool Validate(Request_c request)
            {
                int valid;
                if (GeomWrapper != null &&
                    GeomWrapper.RefWrapper != null)
                    valid = 1;
                else
                    valid = 0;

                GC.KeepAlive(this);
                return valid != 0;
            }

            #region Properties
            public int Index
            {
                get { return m_index; }
                set { m_index = value; }
            }

            [OptionalModelRef]
            public GeometryWrapper_w GeomWrapper
            {
                get { return m_geometry; }
                set { m_geometry = value; }

            }

            public CorePoint_s NearPoint
            {
                get { return m_nearPoint; }
                set { m_nearPoint = value; }
            }

            public CorePoint_s HelperPoint
            {
                get { return m_helperPoint; }
                set { m_helperPoint = value; }
            }

            #endregion
        }

        //This object contains all the relevant information about the
        //coincident constraint, and is used for making a reference
        //plane data packet for that constraint type
        public partial class CoincidentGeom_c : ConstrainedGeom_c
        {
            #region Methods

            public CoincidentGeom_c(int index, GeometryWrapper_w geom)
                : base(index, geom) { }

            public CoincidentGeom_c()
                : base() { }


            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Initialize(Request_c request, int index)
            {
                return base.Initialize(request, index);
            }


            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Apply(Request_c request, int index)
            {
                return base.Apply(request, index);
            }

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {

                // The native object is allocated first. If the constructor call throws, the
                // finally block frees the allocation because constructed is still false.
                moRefPlaneCoincidentGeom_c* geomCoinc = (moRefPlaneCoincidentGeom_c*)Module1.bqaw(56ul);
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    moRefPlaneGeometry_c* retVal;
                    if (geomCoinc != null)
                    {
                        retVal = (moRefPlaneGeometry_c*)Module1.bqrc(geomCoinc, geomRef);
                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;
                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)geomCoinc);
                }
            }

            public override unsafe void UpdateData(moRefPlaneGeometry_c* data)
            {
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                Module1.bqqa(data, geomRef);
                GC.KeepAlive(this);
                return;
            }

            #endregion
        }

        public partial class DistanceGeom_c : ConstrainedGeom_c
        {
            #region Members

            private double m_distance;
            private bool m_reverse;
            private int m_count;
            private CoreVector_s m_direction;
            private bool m_dragFlip;
            private bool m_distanceTextBoxSelected;

            #endregion

            #region Methods

            public DistanceGeom_c(int index, GeometryWrapper_w geom, double distance,
                [MarshalAs(UnmanagedType.I1)] bool reverse, int count)
                : base(index, geom)
            {
                m_distance = distance;
                m_reverse = reverse;
                m_count = count;
                m_distanceTextBoxSelected = false;
                m_dragFlip = false;
            }

            public DistanceGeom_c()
                : base()
            {
                m_distance = 0.000;
                m_reverse = false;
                m_count = 1;
                m_distanceTextBoxSelected = false;
                m_direction = new CoreVector_s(0, 1, 0);
                m_dragFlip = false;
            }

            #endregion

            #region Properties

            [LengthUnitsAttr]
            public double Distance
            {
                get { return m_distance; }
                set 
                { 
                    // Only the magnitude is stored. A negative entry such as -5.0 becomes 5.0, and
                    // the direction is carried by Reverse instead.
                    if (value>= 0)
                         m_distance = value;
                    else
                        m_distance = value  * (-1);
                }
            }

            public bool Reverse
            {
                get { return m_reverse; }
                set { m_reverse = value; }
            }

            [NoUnitsIntAttr(1, 100, 1)]
            public int Count
            {
                get { return m_count; }
                set { m_count = value;
                // A count below 1 is stored as 1, so at least one plane is always produced.
                if (value < 1)
                    m_count = 1;
                }
            }

            public CoreVector_s DragDirection
            {
                get { return m_direction; }
                set { m_direction = value; }
            }

            public bool DragFlip
            {
                set
                {
                    if (m_dragFlip != value)
                    {
                        m_dragFlip = value;
                        bool newReverse;
                        int flipped;
                        // Each change of the drag state toggles Reverse once. Setting the same
                        // value twice does nothing, so a repeated drag event does not flip the
                        // direction back.
                        if (m_reverse == false)
                            flipped = 1;
                        else
                            flipped = 0;
                        newReverse = flipped != 0;
                        m_reverse = newReverse;
                        NotifyPropertyChanged("Reverse");

                    }
                }
                get { return m_dragFlip; }
            }
            #endregion

            #region Methods

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {

                moRefPlaneDistanceGeom_c* distanceGeom = (moRefPlaneDistanceGeom_c*)Module1.bqaw(72ul);

                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    moRefPlaneGeometry_c* retVal;
                    if (distanceGeom != null)
                    {
                        double distance;
                        int count = Count;
                        byte reverse = (Reverse == true) ? (byte)1 : (byte)0;
                        distance = Distance;
                        // The count is passed so that the native distance relation knows how many
                        // offset planes to make.
                        retVal = (moRefPlaneGeometry_c*)Module1.bqrk(distanceGeom, geomRef, distance, reverse != 0, count);
                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;
                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)distanceGeom);
                }
            }

            public bool DistanceTextBoxSelected
            {
                set
                {
                        m_distanceTextBoxSelected = value;
                }
                get { return m_distanceTextBoxSelected; }
            }
            #endregion
        }

        public partial class AngleGeom_c : ConstrainedGeom_c
        {
            #region Members

            private double m_angle;
            private bool m_reverse;
            private int m_count;
            private bool m_disableMultiplePlanesButtonDisplay;

            #endregion

            #region Methods

            public AngleGeom_c(int index, GeometryWrapper_w geom, double angle,
                [MarshalAs(UnmanagedType.I1)] bool reverse, int count)
                : base(index, geom)
            {
                m_angle = angle;
                m_reverse = reverse;
                m_count = count;
                m_disableMultiplePlanesButtonDisplay = false;
            }

            public AngleGeom_c()
                : base()
            {
                m_angle = 0.000;
                m_reverse = false;
                m_count = 1;
                m_disableMultiplePlanesButtonDisplay = false;
            }
            #endregion

            #region Properties

            [AngleUnitsAttr(0, 2 * Math.PI)]
            public double Angle
            {
                get { return m_angle; }
                set
                {
                    m_angle = value;

                    int iPlaneCount = 1;
                    double fAngle = value;
                    int iInput = 0;
                    iInput = Count;
                    iPlaneCount = iInput;

                    if (iInput > 1)
                    {
                        // When Count > 1 and Count * angle exceeds a full turn, Count is cut to
                        // the number of whole steps that fit in 2π. For example, an angle of 1.0
                        // rad with Count 10 gives 10 > 6.283, so Count becomes (int)(6.283 / 1.0)
                        // = 6.
                        if ((iInput * fAngle) > 2 * Math.PI)
                            iPlaneCount = (int)((2 * Math.PI) / (m_angle));

                        // The trimmed count is held to the 1..100 range that the Count attribute
                        // declares.
                        if (iPlaneCount < 1)
                            iPlaneCount = 1;
                        else if (iPlaneCount > 100)
                            iPlaneCount = 100;

                        // Assigning through Count runs the same fitting in the Count setter, so
                        // the two setters agree on the final value.
                        if (iPlaneCount != iInput)
                            Count = iPlaneCount;
                    }
                }
            }

            public bool Reverse
            {
                get { return m_reverse; }
                set { m_reverse = value; }
            }

            [NoUnitsIntAttr(1, 100, 1)]
            public int Count
            {
                set
                {
                    int iPlaneCount = value;

                    double fAngle = Angle;
                if (value > 1)
                {
                    // This is the same full-turn rule as in the Angle setter, seen from the other
                    // side. For example, an angle of 2.0 rad with a requested Count of 5 gives 10
                    // > 6.283, so m_count is set to 3 and the UI is told through the Count
                    // notification.
                    if (value * fAngle > 2 * Math.PI)
                        iPlaneCount = (int)((2 * Math.PI) / (fAngle));

                    if (iPlaneCount < 1)
                        iPlaneCount = 1;
                    else if (iPlaneCount > 100)
                        iPlaneCount = 100;
                    
                    // The change notification fires only when the requested count had to be
                    // altered, so that the bound control shows the trimmed value.
                    if (iPlaneCount != value)
                    {
                        m_count = iPlaneCount;
                        NotifyPropertyChanged("Count");
                    }
                    else
                    {
                        m_count = value;
                        if (value < 1)
                            m_count = 1;
                    }
                }
                else
                {
                    // Requests of 1 or less skip the full-turn test, and any value below 1 is
                    // stored as 1.
                    m_count = value;
                    if (value < 1)
                        m_count = 1;
                }

                    
                }
                get { return m_count; }

            }

            #endregion

            #region Methods

            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Apply(Request_c request, int index)
            {
                return base.Apply(request, index);
            }

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {
                moRefPlaneAngleGeom_c* angleGeom = (moRefPlaneAngleGeom_c*)Module1.bqaw(72ul);
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    moRefPlaneGeometry_c* retVal;
                    if (angleGeom != null)
                    {
                        double angle;
                        byte reverse = (Reverse == true) ? (byte)1 : (byte)0;
                        angle = Angle;
                        // Count is not passed here. Multiple angle planes are made through
                        // updateDataForMultiplePlanes on the packet instead.
                        retVal = (moRefPlaneGeometry_c*)Module1.bqpv(angleGeom, geomRef, angle, reverse != 0);
                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;
                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)angleGeom);
                }
            }

            public bool DisableMultiplePlanesButtonDisplay
            {
                set
                {
                        m_disableMultiplePlanesButtonDisplay = value;
                }
                get { return m_disableMultiplePlanesButtonDisplay; }
            }
            #endregion
        }

        public partial class ParallelGeom_c : ConstrainedGeom_c
        {
            #region Methods

            public ParallelGeom_c(int index, GeometryWrapper_w geom)
                : base(index, geom) { }

            public ParallelGeom_c()
                : base()
            { }


            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Initialize(Request_c request, int index)
            {
                return base.Initialize(request, index);
            }


            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Apply(Request_c request, int index)
            {

                return base.Apply(request, index);
            }

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {
                moRefPlaneParallelGeom_c* geomPara = (moRefPlaneParallelGeom_c*)Module1.bqaw(56ul);
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    moRefPlaneGeometry_c* retVal;
                    if (geomPara != null)
                    {
                        retVal = (moRefPlaneGeometry_c*)Module1.bqqo(geomPara, geomRef);
                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;
                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)geomPara);
                }
            }

            public override unsafe void UpdateData(moRefPlaneGeometry_c* data)
            {
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                Module1.bqqa(data, geomRef);
                GC.KeepAlive(this);
                return;
            }
            #endregion
        }

        public partial class PerpendicularGeom_c : ConstrainedGeom_c
        {
            #region Methods
            private bool m_setOriginOnCurve;

            public PerpendicularGeom_c(int index, GeometryWrapper_w geom,
                [MarshalAs(UnmanagedType.I1)] bool bSetOriginal)
                : base(index, geom)
            {
                m_setOriginOnCurve = bSetOriginal;
            }

            public PerpendicularGeom_c(int index, GeometryWrapper_w geom)
                : base(index, geom)
            {
                m_setOriginOnCurve = false;
            }

            public PerpendicularGeom_c()
                : base()
            {
                m_setOriginOnCurve = false;
            }
            #endregion

            #region Methods

            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Initialize(Request_c request, int index)
            {
                return base.Initialize(request, index);
            }


            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Apply(Request_c request, int index)
            {
                return base.Apply(request, index);
            }

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {

                moRefPlanePerpendicularGeom_c* Perpender = (moRefPlanePerpendicularGeom_c*)(Module1.bqaw(64ul));
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    moRefPlaneGeometry_c* retVal;

                    if (Perpender != null)
                    {
                        retVal = (moRefPlaneGeometry_c*)Module1.bqpu(Perpender, geomRef);
                        constructed = true;
                    }

                    else
                        retVal = null; constructed = true;

                    return retVal;
                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)Perpender);
                }
            }

            public override unsafe void UpdateData(moRefPlaneGeometry_c* data)
            {
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                Module1.bqqa(data, geomRef);
                GC.KeepAlive(this);
                return;
            }

            public bool SetOriginOnCurve
            {
                set
                {
                    m_setOriginOnCurve = value;
                }

                get { return m_setOriginOnCurve; }
            }
            #endregion
        }

        public partial class TangentGeom_c : ConstrainedGeom_c
        {
            #region Members

            private bool m_reverse;
            private bool m_disableFlipDisplay;

            #endregion

            #region Methods

            public TangentGeom_c(int index, GeometryWrapper_w geom, [MarshalAs(UnmanagedType.I1)] bool bReverse)
                : base(index, geom)
            {
                m_reverse = bReverse;
                m_disableFlipDisplay = false;
            }

            public TangentGeom_c(int index, GeometryWrapper_w geom)
                : base(index, geom)
            {
                m_reverse = false;
                m_disableFlipDisplay = false;
            }

            public TangentGeom_c()
                : base()
            {
                m_reverse = false;
                m_disableFlipDisplay = false;
            }

            #endregion

            #region Properties

            public bool Direction
            {
                get { return m_reverse; }
                set { m_reverse = value; }
            }

            public bool DisableTangentFlipDisplay
            {
                set
                {
                    m_disableFlipDisplay = value;
                }

                get { return m_disableFlipDisplay; }
            }
            #endregion

            #region Methods

            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Apply(Request_c request, int index)
            {
                return base.Apply(request, index);
            }

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {
                moRefPlaneTangentGeom_c* geomTangent = (moRefPlaneTangentGeom_c*)(Module1.bqaw(64ul));
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    bool reverse = m_reverse;
                    moRefPlaneGeometry_c* retVal;
                    if (geomTangent != null)
                    {
                        retVal = (moRefPlaneGeometry_c*)Module1.bqqe(geomTangent, geomRef, reverse);
                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;

                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)geomTangent);
                }

            }
            #endregion
        }

        public partial class ProjectionGeom_c : ConstrainedGeom_c
        {
            private ProjectionType_e m_projectionType;
            private bool m_reverse;
            private bool m_disableSketchNormalButtonDisplay;

            #region Methods

            public ProjectionGeom_c(int index, GeometryWrapper_w geom,
                ProjectionType_e projectionType, [MarshalAs(UnmanagedType.I1)] bool bReverse)
                : base(index, geom)
            {
                m_projectionType = projectionType;
                m_reverse = bReverse;
                m_disableSketchNormalButtonDisplay = false;
            }

            public ProjectionGeom_c()
                : base()
            {
                m_projectionType = ProjectionType_e.eSurfaceNormal;
                m_reverse = false;
                m_disableSketchNormalButtonDisplay = false;
            }

            #endregion

            #region Properties

            public ProjectionType_e ProjectionType
            {
                get { return m_projectionType; }
                set { m_projectionType = value; }
            }

            public bool Reverse
            {
                get { return m_reverse; }
                set { m_reverse = value; }
            }

            #endregion

            #region Methods

            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Initialize(Request_c request, int index)
            {
                return base.Initialize(request, index);
            }

            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Apply(Request_c request, int index)
            {
                return base.Apply(request, index);
            }

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {
                moRefPlaneProjectionGeom_c* geomProject = (moRefPlaneProjectionGeom_c*)(Module1.bqaw(64ul));
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    moRefPlaneGeometry_c* retVal;
                    if (geomProject != null)
                    {
                        byte reverse = (Reverse == true) ? (byte)1 : (byte)0;
                        bool sketchNormal = ProjectionType == ProjectionType_e.eSketchNormal;

                        retVal = (moRefPlaneGeometry_c*)Module1.bqrb(geomProject, geomRef, sketchNormal, reverse != 0);

                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;

                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)geomProject);
                }
            }

            public override unsafe void UpdateData(moRefPlaneGeometry_c* data)
            {

                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                Module1.bqqa(data, geomRef);
                GC.KeepAlive(this);
                return;
            }

            public bool DisableAlongSketchNormalButtonDisplay
            {
                set
                {
                    m_disableSketchNormalButtonDisplay = value;
                }
                get { return m_disableSketchNormalButtonDisplay; }
            }
            #endregion
        }

        public partial class ThruAxisGeom_c : ConstrainedGeom_c
        {
            #region Methods

            public ThruAxisGeom_c(int index, GeometryWrapper_w geom)
                : base(index, geom)
            {
            }

            public ThruAxisGeom_c()
                : base()
            {

            }

            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Initialize(Request_c request, int index)
            {
                return base.Initialize(request, index);
            }


            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Apply(Request_c request, int index)
            {
                return base.Apply(request, index);
            }

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {
                moRefPlaneThruAxisGeom_c* thruAxisGeom = (moRefPlaneThruAxisGeom_c*)(Module1.bqaw(56ul));
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    moRefPlaneGeometry_c* retVal;
                    if (thruAxisGeom != null)
                    {
                        retVal = (moRefPlaneGeometry_c*)Module1.bqph(thruAxisGeom, geomRef);
                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;
                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)thruAxisGeom);
                }
            }

            public override unsafe void UpdateData(moRefPlaneGeometry_c* data)
            {
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                Module1.bqqa(data, geomRef);
                GC.KeepAlive(this);
                return;
            }
            #endregion
        }

        public partial class MidPlaneGeom_c : ConstrainedGeom_c
        {
            #region Members

            private bool m_reverse;
            private bool m_disableFlipDisplay;

            #endregion

            #region Methods

            public MidPlaneGeom_c(int index, GeometryWrapper_w geom, [MarshalAs(UnmanagedType.I1)] bool bReverse)
                : base(index, geom)
            {
                m_reverse = bReverse;
                m_disableFlipDisplay = false;
            }

            public MidPlaneGeom_c(int index, GeometryWrapper_w geom)
                : base(index, geom)
            {
                m_reverse = false;
                m_disableFlipDisplay = false;
            }

            public MidPlaneGeom_c()
                : base()
            {
                m_reverse = false;
                m_disableFlipDisplay = false;
            }

            #endregion

            #region Properties

            public bool Direction
            {
                get { return m_reverse; }
                set { m_reverse = value; }
            }

            public bool DisableMidPlaneFlipDisplay
            {
                set
                {
                    m_disableFlipDisplay = value;

                }
                get { return m_disableFlipDisplay; }
            }

            #endregion

            #region Methods

            [return: MarshalAs(UnmanagedType.I1)]
            public override bool Apply(Request_c request, int index)
            {
                return base.Apply(request, index);
            }

            public override unsafe moRefPlaneGeometry_c* CreateData()
            {
                moRefPlaneMidPlaneGeom_c* geomMidPlane = (moRefPlaneMidPlaneGeom_c*)(Module1.bqaw(64ul));
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    bool reverse = m_reverse;
                    moRefPlaneGeometry_c* retVal;
                    if (geomMidPlane != null)
                    {
                        retVal = (moRefPlaneGeometry_c*)Module1.bqpi(geomMidPlane, geomRef, reverse);
                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;

                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)geomMidPlane);
                }

            }
            #endregion
        }

        public partial class ParallelToScreenGeom_c : ConstrainedGeom_c
        {
            #region Members

            private double m_distance;
            private bool m_reverse;
            private CoreVector_s m_normal;
            private CoreVector_s m_xAxis;

            #endregion

            #region Methods

            public ParallelToScreenGeom_c(int index, GeometryWrapper_w geom, double distance,
                [MarshalAs(UnmanagedType.I1)] bool reverse)
                : base(index, geom)
            {
                m_distance = distance;
                m_reverse = reverse;
                m_normal = new CoreVector_s(0, 0, 1);
                m_xAxis = new CoreVector_s(1, 0, 0);
            }

            public ParallelToScreenGeom_c()
                : base()
            {
                m_distance = 0.000;
                m_reverse = false;
                m_normal = new CoreVector_s(0, 0, 1);
                m_xAxis = new CoreVector_s(1, 0, 0);
            }

            #endregion

            #region Properties

            [LengthUnitsAttr]
            public double PTSDistance
            {
                get { return m_distance; }
                set { 
                    // Only the magnitude is stored, as for DistanceGeom_c.Distance. The side of
                    // the plane comes from PTSReverse.
                    if (value >= 0)
                         m_distance = value;
                    else
                        m_distance = value * (-1);
                }
            }

            public bool PTSReverse
            {
                get { return m_reverse; }
                set { m_reverse = value; }
            }

            public CoreVector_s Normal
            {
                get { return m_normal; }
                set { m_normal = value; }
            }

            public CoreVector_s XAxis
            {
                get { return m_xAxis; }
                set { m_xAxis = value; }
            }
            #endregion
       
            #region Methods
            public override unsafe moRefPlaneGeometry_c* CreateData()
            {

                moRefPlaneParallelToScreenGeom_c* geomPTS = (moRefPlaneParallelToScreenGeom_c*)(Module1.bqaw(72ul));
                moRefWrapper_c* geomRef;
                if (GeomWrapper == null)
                    geomRef = null;
                else
                    geomRef = GeomWrapper.RefCopy();

                bool constructed = false;
                try
                {
                    moRefPlaneGeometry_c* retVal;
                    if (geomPTS != null)
                    {
                        double distance;
                        byte reverse = (PTSReverse == true) ? (byte)1 : (byte)0;
                        distance = PTSDistance;
                        // The plane count is fixed at 1, because parallel-to-screen does not
                        // support multiple planes.
                        retVal = (moRefPlaneGeometry_c*)Module1.bqrr(geomPTS, geomRef, distance, reverse != 0, 1);
                        constructed = true;
                    }
                    else
                        retVal = null; constructed = true;

                    return retVal;
                }
                finally
                {
                    if (!constructed)
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.bqck), (void*)geomPTS);
                }
            }

            public override unsafe void UpdateData(moRefPlaneGeometry_c* data)
            {
            }
            #endregion
        }

        #region Geometry
        public class ValidGeomTypes : ValidTypesHintAttr
        {
            private int m_geom;

            public ValidGeomTypes(int geom)
            {
                m_geom = geom;
                // Only slots 0 to 2 exist. A bad index fails when the attribute is built, not
                // later when it is used.
                if ((m_geom < 0) || (m_geom > 2))
                    throw new ApplicationException("Invalid geometry property");
            }

            public override ValidTypesData_c ValidTypes(Request_c request, DataPacket_c packet)
            {
                ConstrRefPlaneRequest_c constRefPlnReq =
                    request as ConstrRefPlaneRequest_c;

                GeometryConstraintTriplet_c geomTriplet =
                    packet as GeometryConstraintTriplet_c;

                // No valid types are offered unless both the request and the packet have the
                // expected types.
                if ((constRefPlnReq != null) && (geomTriplet != null))
                {
                    Type eval;

                    eval = constRefPlnReq.GetCurrentEvaluatorType(geomTriplet);
                    if (eval == null)
                    {

                        eval = typeof(NullNullNullPlaneEvaluator_c);
                    }

                    object[] args = new object[] { constRefPlnReq, geomTriplet };

                    object obj = Activator.CreateInstance(eval, args);

                    if (obj != null)
                    {
                        RefPlaneEvaluator_c thisEval = obj as RefPlaneEvaluator_c;
                        if (thisEval != null)
                        {
                            ValidTypesData_c retVal = thisEval.getConstrintTypes(m_geom);
                            GC.KeepAlive(this);
                            return retVal;
                        }

                    }

                    return null;

                }


                return null;

            }
        }

        public class GeomSubmittable : IsSubmittableHintAttr
        {
            private int m_geom;

            public GeomSubmittable(int geom)
            {
                m_geom = geom;
                if ((m_geom < 0) || (m_geom > 2))
                    throw new ApplicationException("Invalid geometry property");
            }

            [return: MarshalAs(UnmanagedType.I1)]
            public override bool IsSubmittable(Request_c request, DataPacket_c packet,
                                                CoreWrapper_w wrapper)
            {
                GeometryConstraintTriplet_c geomTriplet =
                    packet as GeometryConstraintTriplet_c;

                GeometryWrapper_w newGeom =
                    wrapper as GeometryWrapper_w;

                // Anything other than a geometry wrapper is never submittable.
                if (newGeom != null)
                {
                    switch (m_geom)
                    {
                        case 0:
                            bool submittable0 = geomTriplet.geometry0IsSubmittable(newGeom);
                            GC.KeepAlive(this);

                            return submittable0;
                        case 1:
                            bool submittable1 = geomTriplet.geometry1IsSubmittable(newGeom);
                            GC.KeepAlive(this);

                            return submittable1;
                        case 2:
                            bool submittable2 = geomTriplet.geometry2IsSubmittable(newGeom);
                            GC.KeepAlive(this);

                            return submittable2;
                    }
                }

                return false;
            }
        }
        #endregion
        #endregion
    }
    #endregion

    #region Pt/Pt/Pt Type
    /// <summary>
    /// This class stores all the refrence plane data for a point/point/point
    /// reference plane feature, and is used to initialize and create
    /// all the data needed for its reference plane evaluator.  It is what
    /// gets converted to a GeometryConstraintTriplet_c if it is created.
    /// </summary>
    public partial class PointPointPointConstraint : ConstrRefPlaneDataPacket_c
    {
        #region Constructors

        public PointPointPointConstraint(PointWrapper_w[] points)
        {
            m_points = points;
        }

        public PointPointPointConstraint()
        {
            m_points = null;
        }

        #endregion

        #region Properties

        [FixedModelRefs(new Type[] { typeof(PointWrapper_w), typeof(PointWrapper_w), typeof(PointWrapper_w) })]
        public PointWrapper_w[] Points
        {
            get { return m_points; }
            set { m_points = value; }
        }
        #endregion
        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            if (Points == null)
                return false;
            PtPtPtCollinear_c testCol = new PtPtPtCollinear_c();
            testCol.Points = Points;
            // Three collinear points do not define a plane, so the packet is rejected before base
            // validation.
            if (testCol.IsCollinear())
            {
                GC.KeepAlive(this);
                return false;
            }
            return base.Validate(request);
        }

        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            // Validate must have passed first, because this code assumes exactly three non-null
            // points.
            GeometryWrapper_w pt0Wrapper = new GeometryWrapper_w((moRefWrapper_c*)(m_points[0].Ref));
            GeometryWrapper_w pt1Wrapper = new GeometryWrapper_w((moRefWrapper_c*)(m_points[1].Ref));
            GeometryWrapper_w pt2Wrapper = new GeometryWrapper_w((moRefWrapper_c*)(m_points[2].Ref));
            GeometryConstraintTriplet_c.ConstrainedGeom_c geom0 = new GeometryConstraintTriplet_c.CoincidentGeom_c(0, pt0Wrapper);
            GeometryConstraintTriplet_c.ConstrainedGeom_c geom1 = new GeometryConstraintTriplet_c.CoincidentGeom_c(1, pt1Wrapper);
            GeometryConstraintTriplet_c.ConstrainedGeom_c geom2 = new GeometryConstraintTriplet_c.CoincidentGeom_c(2, pt2Wrapper);
            ConstrRefPlaneDataPacket_c retVal = new GeometryConstraintTriplet_c(geom0, geom1, geom2);
            GC.KeepAlive(this);
            return retVal;
        }

        #endregion

        #region Members

        private PointWrapper_w[] m_points;

        #endregion
    }
    #endregion

    #region Ln/Pt Type
    /// <summary>
    /// This class stores all the refrence plane data for a line/point
    /// reference plane feature, and is used to initialize and create
    /// all the data needed for its reference plane evaluator.  It is what
    /// gets converted to a GeometryConstraintTriplet_c if it is created.
    /// </summary>
    public partial class LinePt_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors

        public LinePt_c(LineWrapper_w line, PointWrapper_w point)
        {
            m_line = line;
            m_point = point;
            m_curveRefIndex = 0;
            m_pointRefIndex = 1;
        }

        public LinePt_c()
        {
            m_line = null;
            m_point = null;
            m_curveRefIndex = 0;
            m_pointRefIndex = 1;
        }

        #endregion

        #region Properties
        public LineWrapper_w Line
        {
            get { return m_line; }
            set { m_line = value; }
        }

        public PointWrapper_w Point
        {
            get { return m_point; }
            set { m_point = value; }
        }

        public int CurveRefIndex
        {
            get { return m_curveRefIndex; }
            set { m_curveRefIndex = value; }
        }

        public int PointRefIndex
        {
            get { return m_pointRefIndex; }
            set { m_pointRefIndex = value; }
        }
        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            if ((Line != null) && (Point != null))
            {
                LnPtCollinear_c testCol = new LnPtCollinear_c();
                testCol.Line = Line;
                testCol.Point = Point;
                // A point lying on the line leaves the plane's rotation undefined, so the packet
                // is rejected.
                if (testCol.IsCollinear())
                {
                    GC.KeepAlive(this);
                    return false;
                }
                return base.Validate(request);
            }
            return false;
        }

        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            GeometryWrapper_w ptWrapper = new GeometryWrapper_w((moRefWrapper_c*)(m_point.Ref));
            GeometryWrapper_w lnWrapper = new GeometryWrapper_w((moRefWrapper_c*)(m_line.Ref));
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot1 = new GeometryConstraintTriplet_c.CoincidentGeom_c(PointRefIndex, ptWrapper);
            // Each relation is placed in the slot named by its RefIndex, and the unused slot keeps
            // its default empty coincident relation.
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot0 = new GeometryConstraintTriplet_c.CoincidentGeom_c(CurveRefIndex, lnWrapper);
            ConstrRefPlaneDataPacket_c retVal = new GeometryConstraintTriplet_c();
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot0, CurveRefIndex);
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot1, PointRefIndex);
            GC.KeepAlive(this);
            return retVal;
        }
        #endregion

        #region Members

        private LineWrapper_w m_line;

        private PointWrapper_w m_point;

        private int m_curveRefIndex;

        private int m_pointRefIndex;

        #endregion
    }
    #endregion

    #region Pln/Pt Type
    /// <summary>
    /// This class stores all the refrence plane data for a plane/point
    /// reference plane feature, and is used to initialize and create
    /// all the data needed for its reference plane evaluator.  It is what
    /// gets converted to a GeometryConstraintTriplet_c if it is created.
    /// </summary>
    public partial class Parallel_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors

        public Parallel_c(PlaneWrapper_w plane, PointWrapper_w point)
        {
            m_plane = plane;
            m_point = point;
            m_planeRefIndex = 0;
            m_pointRefIndex = 1;
        }

        public Parallel_c()
        {
            m_plane = null;
            m_point = null;
            m_planeRefIndex = 0;
            m_pointRefIndex = 1;
        }

        #endregion

        #region Properties
        public PlaneWrapper_w Plane
        {
            get { return m_plane; }
            set { m_plane = value; }
        }

        public PointWrapper_w Point
        {
            get { return m_point; }
            set { m_point = value; }
        }

        public int PlaneRefIndex
        {
            get { return m_planeRefIndex; }
            set { m_planeRefIndex = value; }
        }

        public int PointRefIndex
        {
            get { return m_pointRefIndex; }
            set { m_pointRefIndex = value; }
        }
        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            if ((Plane != null) && (Point != null))
            {
                return base.Validate(request);
            }
            return false;
        }

        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            GeometryWrapper_w ptWrapper = new GeometryWrapper_w((moRefWrapper_c*)(m_point.Ref));
            GeometryWrapper_w plnWrapper = new GeometryWrapper_w((moRefWrapper_c*)m_plane.Ref);
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot1 = new GeometryConstraintTriplet_c.CoincidentGeom_c(PointRefIndex, ptWrapper);
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot0 = new GeometryConstraintTriplet_c.ParallelGeom_c(PlaneRefIndex, plnWrapper);
            ConstrRefPlaneDataPacket_c retVal = new GeometryConstraintTriplet_c();
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot0, PlaneRefIndex);
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot1, PointRefIndex);
            GC.KeepAlive(this);
            return retVal;
        }

        #endregion

        #region Members

        private PlaneWrapper_w m_plane;

        private PointWrapper_w m_point;

        private int m_planeRefIndex;

        private int m_pointRefIndex;

        #endregion
    }
    #endregion

    #region Ln/Pln Type
    /// <summary>
    /// This class stores all the refrence plane data for a line/plane
    /// reference plane feature, and is used to initialize and create
    /// all the data needed for its reference plane evaluator.  It is what
    /// gets converted to a GeometryConstraintTriplet_c if it is created.
    /// </summary>
    public partial class Angle_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors

        public Angle_c(PlaneWrapper_w plane, LineWrapper_w line, double angle,
            [MarshalAs(UnmanagedType.I1)] bool flip, [MarshalAs(UnmanagedType.I1)] bool isProjLine)
        {
            m_plane = plane;
            m_line = line;
            m_angle = angle;
            m_flip = flip;
            m_projLine = isProjLine;
            m_planeRefIndex = 0;
            m_lineRefIndex = 1;
        }


        public Angle_c()
        {
            m_plane = null;
            m_line = null;
            m_angle = 0.0;
            m_flip = false;
            m_projLine = false;
            m_planeRefIndex = 0;
            m_lineRefIndex = 1;
        }

        #endregion

        #region Properties

        public PlaneWrapper_w Plane
        {
            get { return m_plane; }
            set { m_plane = value; }
        }

        public LineWrapper_w Line
        {
            get { return m_line; }
            set { m_line = value; }
        }

        [AngleUnitsAttr(0, 2 * Math.PI)]
        public double Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }

        public bool Flip
        {
            get { return m_flip; }
            set { m_flip = value; }
        }

        public bool ProjLine
        {
            get { return m_projLine; }
            set { m_projLine = value; }
        }

        public int PlaneRefIndex
        {
            get { return m_planeRefIndex; }
            set { m_planeRefIndex = value; }
        }

        public int LineRefIndex
        {
            get { return m_lineRefIndex; }
            set { m_lineRefIndex = value; }
        }

        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            if ((Line != null) && (Plane != null))
            {
                LnPlNormal_c testCol = new LnPlNormal_c();
                testCol.Line = Line;
                testCol.Plane = Plane;
                // A line normal to the plane gives no unique angled plane, so the packet is
                // rejected.
                if (testCol.IsNormal())
                {
                    GC.KeepAlive(this);
                    return false;
                }
                return base.Validate(request);
            }
            return false;
        }

        public override void updateDataForMultiplePlanes(int index)
        {
            // Plane n, counting from 0, is placed at (n + 1) times the base angle. For example, a
            // base angle of 0.5 rad gives 0.5, 1.0 and 1.5. This method changes Angle itself, so
            // it must be called on a fresh copy for each plane.
            Angle = (Angle * (index + 1));
        }

        #endregion

        #region Members

        private PlaneWrapper_w m_plane;

        private LineWrapper_w m_line;

        private double m_angle;

        private bool m_flip;

        private bool m_projLine;

        private int m_planeRefIndex;

        private int m_lineRefIndex;

        #endregion
    }
    #endregion

    #region  Plane/Distance
    /// <summary>
    /// This class stores all the refrence plane data for distance from plane feature,
    /// and is used to initialize and create all the data needed for its reference plane
    /// evaluator.  It is what gets converted to a GeometryConstraintTriplet_c if it is created.
    /// </summary>
    public partial class Distance_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors
        public Distance_c(double distance, PlaneWrapper_w pw, [MarshalAs(UnmanagedType.I1)] bool flip)
        {
            m_distance = distance;
            m_plane = pw;
            m_flip = flip;
            m_planeRefIndex = 0;
        }

        public Distance_c()
        {
            m_distance = 0.0;
            m_plane = null;
            m_flip = false;
            m_planeRefIndex = 0;
        }
        #endregion

        #region Properties

        [LengthUnitsAttr]
        public double Distance
        {
            get { return m_distance; }
            set { m_distance = value; }
        }

        public PlaneWrapper_w Plane
        {
            get { return m_plane; }
            set { m_plane = value; }
        }

        public bool Flip
        {
            get { return m_flip; }
            set { m_flip = value; }
        }

        public int PlaneRefIndex
        {
            get { return m_planeRefIndex; }
            set { m_planeRefIndex = value; }
        }

        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            if (Plane == null)
                return false;
            // Negative distances are rejected here, while DistanceGeom_c takes the magnitude
            // instead.
            if (Distance < 0)
            {
                return false;
            }


            return base.Validate(request);

        }

        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            GeometryWrapper_w pln1Wrapper = new GeometryWrapper_w((moRefWrapper_c*)(m_plane.Ref));
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot0 = new GeometryConstraintTriplet_c.DistanceGeom_c(PlaneRefIndex, pln1Wrapper, m_distance, m_flip, 1);
            ConstrRefPlaneDataPacket_c retVal = new GeometryConstraintTriplet_c();
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot0, PlaneRefIndex);
            ((GeometryConstraintTriplet_c.DistanceGeom_c)slot0).DistanceTextBoxSelected = true;
            GC.KeepAlive(this);
            return retVal;
        }
        public override void updateDataForMultiplePlanes(int index)
        {
            // Plane n, counting from 0, is placed at (n + 1) times the base distance. For example,
            // a base distance of 10 gives 10, 20 and 30. Like the angle case, it changes the
            // stored value.
            Distance = (Distance * (index + 1));

        }


        #endregion

        #region Members

        private double m_distance;

        private PlaneWrapper_w m_plane;

        private bool m_flip;

        private int m_planeRefIndex;
        #endregion
    }
    #endregion

    #region  Crv/Pt
    /// <summary>
    /// This class stores all the refrence plane data for an arbitrary normal
    /// plane/point reference plane feature, and is used to initialize and create
    /// all the data needed for its reference plane evaluator.  It is what
    /// gets converted to a GeometryConstraintTriplet_c if it is created.
    /// </summary>
    public partial class Normal_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors

        public Normal_c(CurveWrapper_w curve, PointWrapper_w point, [MarshalAs(UnmanagedType.I1)] bool bOriginAtCurve)
        {

            m_curvePoint = new CurvePointWrapper_w(curve);
            m_point = point;
            m_originAtCurve = bOriginAtCurve;
            m_curveRefIndex = 0;
            m_pointRefIndex = 1;
        }

        public Normal_c()
        {

            m_curvePoint = new CurvePointWrapper_w();
            m_point = null;
            m_originAtCurve = false;
            m_curveRefIndex = 0;
            m_pointRefIndex = 1;
        }

        #endregion

        #region Properties

        public CurvePointWrapper_w CurvePoint
        {
            get { return m_curvePoint; }
            set { m_curvePoint = value; }
        }

        [OptionalModelRef]
        public PointWrapper_w Point
        {
            get { return m_point; }
            set { m_point = value; }
        }

        public bool OriginAtCurve
        {
            get { return m_originAtCurve; }
            set { m_originAtCurve = value; }
        }

        public int CurveRefIndex
        {
            get { return m_curveRefIndex; }
            set { m_curveRefIndex = value; }
        }

        public int PointRefIndex
        {
            get { return m_pointRefIndex; }
            set { m_pointRefIndex = value; }
        }

        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {

            CurvePointWrapper_w checkCP = m_curvePoint;
            if (checkCP != null)
            {
                if (checkCP.Curve != null)
                {
                    return base.Validate(request);
                }
            }
            GC.KeepAlive(this);
            return false;
        }

        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {

            GeometryWrapper_w cvWrapper = new GeometryWrapper_w((moRefWrapper_c*)(CurvePoint.Curve.Ref));
            // Point carries OptionalModelRef, so the point slot is only filled when a point is
            // given.
            GeometryWrapper_w ptWrapper = null;
            if (Point != null)
                ptWrapper = new GeometryWrapper_w((moRefWrapper_c*)Point.Ref);
            // The curve gets the perpendicular relation and the point gets the coincident
            // relation, each in its own RefIndex slot.
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot1 = new GeometryConstraintTriplet_c.PerpendicularGeom_c(CurveRefIndex, cvWrapper, m_originAtCurve);
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot0 = new GeometryConstraintTriplet_c.CoincidentGeom_c(PointRefIndex, ptWrapper);
            ConstrRefPlaneDataPacket_c retVal = new GeometryConstraintTriplet_c();
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot1, CurveRefIndex);
            if (Point != null)
                ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot0, PointRefIndex);
            GC.KeepAlive(this);
            return retVal;
        }

        #endregion

        #region Members

        private CurvePointWrapper_w m_curvePoint;

        private PointWrapper_w m_point;

        private bool m_originAtCurve;

        private int m_curveRefIndex;

        private int m_pointRefIndex;

        #endregion
    }
    #endregion

    #region Srf/Pt
    /// <summary>
    /// This class stores all the refrence plane data for a surface/point
    /// reference plane feature, and is used to initialize and create
    /// all the data needed for its reference plane evaluator.  It is what
    /// gets converted to a GeometryConstraintTriplet_c if it is created.
    /// </summary>
    public partial class Surface_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors

        public Surface_c(SurfaceWrapper_w surface, PointWrapper_w point,
            [MarshalAs(UnmanagedType.I1)] bool bProjectionOption,
            [MarshalAs(UnmanagedType.I1)] bool bReverseDirection,
            [MarshalAs(UnmanagedType.I1)] bool isPointCoincSurf)
        {
            m_surface = surface;
            m_point = point;
            m_projectionOption = bProjectionOption;
            m_pointCoincSurf = isPointCoincSurf;
            m_surfRefIndex = 0;
            m_pointRefIndex = 1;
            // A reversed direction is stored as -1 and a normal direction as 0.
            // convertToThreeGeoms tests only for -1.
            if (bReverseDirection == true)
                m_reverseDirection = -1;
            else
                m_reverseDirection = 0;
        }

        public Surface_c()
        {
            m_surface = null;
            m_point = null;
            m_projectionOption = false;
            m_reverseDirection = 0;
            m_pointCoincSurf = false;
            m_surfRefIndex = 0;
            m_pointRefIndex = 1;
        }

        #endregion

        #region Properties

        public SurfaceWrapper_w Surface
        {
            get { return m_surface; }
            set { m_surface = value; }
        }
        public PointWrapper_w Point
        {
            get { return m_point; }
            set { m_point = value; }
        }
        public bool ProjectionOption
        {
            get { return m_projectionOption; }
            set { m_projectionOption = value; }
        }

        public int ReverseDirection
        {
            get { return m_reverseDirection; }
            set { m_reverseDirection = value; }
        }

        public bool PointCoincSurf
        {
            get { return m_pointCoincSurf; }
            set { m_pointCoincSurf = value; }
        }

        public int SurfRefIndex
        {
            get { return m_surfRefIndex; }
            set { m_surfRefIndex = value; }
        }

        public int PointRefIndex
        {
            get { return m_pointRefIndex; }
            set { m_pointRefIndex = value; }
        }

        #endregion

        #region Methods

        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            ProjectionType_e projType =
                ProjectionOption ? ProjectionType_e.eSketchNormal : ProjectionType_e.eSurfaceNormal;


            GeometryWrapper_w surfWrapper = new GeometryWrapper_w((moRefWrapper_c*)(Surface.Ref));

            GeometryWrapper_w ptWrapper = new GeometryWrapper_w((moRefWrapper_c*)(Point.Ref));

            GeometryConstraintTriplet_c.ConstrainedGeom_c slot0 = null;
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot1 = null;

            bool reverse = false;

            if (ReverseDirection != -1)
                reverse = false;
            else
                reverse = true;

            // A planar surface is used as coincident. A curved one becomes tangent, with its flip
            // control hidden.
            if (surfWrapper.Plane != null)
            {
                slot0 = new GeometryConstraintTriplet_c.CoincidentGeom_c(SurfRefIndex, surfWrapper);
            }
            else
            {
                slot0 = new GeometryConstraintTriplet_c.TangentGeom_c(SurfRefIndex, surfWrapper);

                (slot0 as GeometryConstraintTriplet_c.TangentGeom_c).DisableTangentFlipDisplay = true;

            }

            if (PointCoincSurf)
                slot1 = new GeometryConstraintTriplet_c.CoincidentGeom_c(PointRefIndex, ptWrapper);
            else
            {

                slot1 = new GeometryConstraintTriplet_c.ProjectionGeom_c(PointRefIndex, ptWrapper, projType, reverse);
                // The along-sketch-normal option is shown only when the point's reference passes
                // this check.
                if (Module1.bqqu(slot1.GeomWrapper.Point.Ref) != null)
                {
                    (slot1 as GeometryConstraintTriplet_c.ProjectionGeom_c).DisableAlongSketchNormalButtonDisplay = false;
                }
                else
                {
                    (slot1 as GeometryConstraintTriplet_c.ProjectionGeom_c).DisableAlongSketchNormalButtonDisplay = true;
                }

            }

            ConstrRefPlaneDataPacket_c retVal = new GeometryConstraintTriplet_c();
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot0, SurfRefIndex);
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot1, PointRefIndex);
            GC.KeepAlive(this);

            return retVal;
        }

        #endregion

        #region Members

        private SurfaceWrapper_w m_surface;

        private PointWrapper_w m_point;

        private bool m_projectionOption;

        private int m_reverseDirection;

        private bool m_pointCoincSurf;

        private int m_surfRefIndex;

        private int m_pointRefIndex;

        #endregion
    }
    #endregion
    #region Plane/Srf/Pt1

    /// <summary>
    /// This class stores all the reference plane data for a surface/plane/Surface INTERSECTION MIDPOINT PLANE
    /// reference plane feature, and is used to initialize and create all the data needed
    /// for its reference plane evaluator.  It is what gets converted to a
    /// GeometryConstraintTriplet_c if it is created.
    /// In this case the curve is optional, since it is only needed for the division
    /// functionality
    /// </summary>
    public partial class SurfacePlane_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors

        public SurfacePlane_c(SurfaceWrapper_w surface, PlaneWrapper_w plane, CurveWrapper_w curve, int interIndex)
        {
            m_surface = surface;
            m_plane = plane;
            m_curve = curve;
            m_interindex = interIndex;
            m_surfRefIndex = 0;
            m_planeRefIndex = 1;
            m_curveRefIndex = 2;
        }

        public SurfacePlane_c()
        {
            m_surface = null;
            m_plane = null;
            m_curve = null;
            m_interindex = 0;
            m_surfRefIndex = 0;
            m_planeRefIndex = 1;
            m_curveRefIndex = 2;
        }

        #endregion

        #region Properties
        public SurfaceWrapper_w Surface
        {
            get { return m_surface; }
            set { m_surface = value; }
        }
        public PlaneWrapper_w Plane
        {
            get { return m_plane; }
            set { m_plane = value; }
        }
        public CurveWrapper_w Curve
        {
            get { return m_curve; }
            set { m_curve = value; }
        }
        public int InterIndex
        {
            get { return m_interindex; }
            set { m_interindex = value; }
        }
        public int SurfRefIndex
        {
            get { return m_surfRefIndex; }
            set { m_surfRefIndex = value; }
        }
        public int PlaneRefIndex
        {
            get { return m_planeRefIndex; }
            set { m_planeRefIndex = value; }
        }
        public int CurveRefIndex
        {
            get { return m_curveRefIndex; }
            set { m_curveRefIndex = value; }
        }
        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override unsafe bool Validate(Request_c request)
        {
            if (Surface != null && Plane != null)
            {
                moSurfaceRef_w* SurfaceRef_w = Surface.Ref;
                moPlaneRef_w* PlaneRef_w = Plane.Ref;
                // The curve is optional, but once it is given, its reference must resolve as well.
                if (Curve != null)
                {
                    moCurveRef_w* CurveRef_w = Curve.Ref;
                    if ((SurfaceRef_w != null) && (PlaneRef_w != null) && (CurveRef_w != null))
                    {
                        return base.Validate(request);
                    }
                    GC.KeepAlive(this);
                    return false;
                }
                else
                {
                    if ((SurfaceRef_w != null) && (PlaneRef_w != null))
                    {
                        return base.Validate(request);
                    }

                    return false;
                }
            }
            return false;

        }

        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            GeometryWrapper_w surfWrapper = new GeometryWrapper_w((moRefWrapper_c*)(Surface.Ref));
            GeometryWrapper_w planeWrapper = new GeometryWrapper_w((moRefWrapper_c*)(Plane.Ref));
            // Any non-zero intersection index selects the reversed tangent sense.
            bool tanFlip =
              InterIndex != 0 ? true : false;
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot0 = new GeometryConstraintTriplet_c.TangentGeom_c(SurfRefIndex, surfWrapper, tanFlip);

            ConstrRefPlaneDataPacket_c retVal = new GeometryConstraintTriplet_c();

            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot0, SurfRefIndex);
            // means was created with a curve
            if (Curve != null)
            {
                GeometryWrapper_w curveWrapper = new GeometryWrapper_w((moRefWrapper_c*)(Curve.Ref));
                GeometryConstraintTriplet_c.ConstrainedGeom_c slot1 = new GeometryConstraintTriplet_c.CoincidentGeom_c(CurveRefIndex, curveWrapper);
                GeometryConstraintTriplet_c.ConstrainedGeom_c slot2 = new GeometryConstraintTriplet_c.CoincidentGeom_c(PlaneRefIndex, planeWrapper);
                ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot1, CurveRefIndex);
                ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot2, PlaneRefIndex);
            }
            // if not
            else
            {
                GeometryConstraintTriplet_c.ConstrainedGeom_c slot2 = new GeometryConstraintTriplet_c.PerpendicularGeom_c(PlaneRefIndex, planeWrapper);
                ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot2, PlaneRefIndex);
            }
            GC.KeepAlive(this);
            return retVal;
        }

        #endregion

        #region Members
        private SurfaceWrapper_w m_surface;

        private PlaneWrapper_w m_plane;

        private CurveWrapper_w m_curve;

        private int m_interindex;

        private int m_surfRefIndex;

        private int m_planeRefIndex;

        private int m_curveRefIndex;

        #endregion
    }
    #endregion

    #region Plane/Srf/Pt2
    /// <summary>
    /// This class stores all the refrence plane data for a surface/plane/surface reference 
    /// planefeature, and
    /// is used to initialize and create all the data needed for its reference plane
    /// evaluator.  It is what gets converted to a GeometryConstraintTriplet_c if it
    /// is created.
    /// </summary>
    public partial class ConeNormalPlane_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors

        public ConeNormalPlane_c(SurfaceWrapper_w surface, PlaneWrapper_w plane, LineWrapper_w line, double angle)
        {
            m_surface = surface;
            m_plane = plane;
            m_line = line;
            m_angle = angle;
            m_planeRefIndex = 0;
            m_lineRefIndex = 1;

        }

        public ConeNormalPlane_c()
        {
            m_surface = null;
            m_plane = null;
            m_line = null;
            m_angle = 0.0;
            m_planeRefIndex = 0;
            m_lineRefIndex = 1;
        }

        #endregion

        #region Properties

        public SurfaceWrapper_w Surface
        {
            get { return m_surface; }
            set { m_surface = value; }
        }
        public PlaneWrapper_w Plane
        {
            get { return m_plane; }
            set { m_plane = value; }
        }
        public LineWrapper_w Line
        {
            get { return m_line; }
            set { m_line = value; }
        }

        [AngleUnitsAttr(0, 2 * Math.PI)]
        public double Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }

        public int PlaneRefIndex
        {
            get { return m_planeRefIndex; }
            set { m_planeRefIndex = value; }
        }
        public int LineRefIndex
        {
            get { return m_lineRefIndex; }
            set { m_lineRefIndex = value; }
        }

        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override unsafe bool Validate(Request_c request)
        {
            if ((Surface != null) && (Plane != null))
            {
                moSurfaceRef_w* SurfaceRef_w = Surface.Ref;
                moPlaneRef_w* PlaneRef_w = Plane.Ref;
                if ((SurfaceRef_w != null) && (PlaneRef_w != null))
                {
                    return base.Validate(request);
                }
                GC.KeepAlive(this);
                return false;
            }
            return false;
        }

        #endregion

        #region Members

        private SurfaceWrapper_w m_surface;

        private PlaneWrapper_w m_plane;

        private LineWrapper_w m_line;

        private double m_angle;

        private double m_temp_angle;

        private int m_iDefaultPlane;

        private int m_planeRefIndex;

        private int m_lineRefIndex;

        #endregion
    }
    #endregion

    #region ParallelToScreen
    /// <summary>
    /// This class stores all the refrence plane data for a Parallel to Screen
    /// reference plane feature, and is used to initialize and create
    /// all the data needed for its reference plane evaluator.  It is what
    /// gets converted to a GeometryConstraintTriplet_c if it is created.
    /// </summary>
    public partial class ParallelToScreen_c : ConstrRefPlaneDataPacket_c
    {
        #region Constructors
        public ParallelToScreen_c(double distance, PointWrapper_w ptWrapper, [MarshalAs(UnmanagedType.I1)] bool flip)
        {
            m_distance = distance;
            m_point = ptWrapper;
            m_flip = flip;
            m_planeRefIndex = 0;
            m_normal = new CoreVector_s(0, 0, 1);
            m_xAxis = new CoreVector_s(1, 0, 0);
        }

        public ParallelToScreen_c()
        {
            m_distance = 0.0;
            m_point = null;
            m_flip = false;
            m_planeRefIndex = 0;
            m_normal = new CoreVector_s(0, 0, 1);
            m_xAxis = new CoreVector_s(1, 0, 0);
        }
        #endregion

        #region Properties

        [LengthUnitsAttr]
        public double Distance
        {
            get { return m_distance; }
            set { m_distance = value; }
        }
        public PointWrapper_w Point
        {
            get { return m_point; }
            set { m_point = value; }
        }
        public bool Flip
        {
            get { return m_flip; }
            set { m_flip = value; }
        }
        public int PlaneRefIndex
        {
            get { return m_planeRefIndex; }
            set { m_planeRefIndex = value; }
        }

        public CoreVector_s Normal
        {
            get { return m_normal; }
            set { m_normal = value; }
        }

        public CoreVector_s XAxis
        {
            get { return m_xAxis; }
            set { m_xAxis = value; }
        }
        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            if (Point == null)
                return false;
            if (Distance < 0)
            {
                return false;
            }


            return base.Validate(request);

        }
        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            GeometryWrapper_w ptWrapper = new GeometryWrapper_w((moRefWrapper_c*)(m_point.Ref));
            GeometryConstraintTriplet_c.ConstrainedGeom_c slot0 = new GeometryConstraintTriplet_c.ParallelToScreenGeom_c(PlaneRefIndex, ptWrapper, m_distance, m_flip);
            (slot0 as GeometryConstraintTriplet_c.ParallelToScreenGeom_c).Normal = Normal;
            (slot0 as GeometryConstraintTriplet_c.ParallelToScreenGeom_c).XAxis = XAxis;
            ConstrRefPlaneDataPacket_c retVal = new GeometryConstraintTriplet_c();
            ((GeometryConstraintTriplet_c)retVal).SetConstrainedGeom(slot0, PlaneRefIndex);
            GC.KeepAlive(this);
            return retVal;
        }

        #endregion

        #region Members

        private double m_distance;

        private PointWrapper_w m_point;

        private bool m_flip;

        private int m_planeRefIndex;

        private CoreVector_s m_normal;

        private CoreVector_s m_xAxis;

        #endregion
    }
    #endregion


    #region Geom/Geom/Geom Standard
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the standard 3 geometry reference(no laws) But no specific data types.
    /// This packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintRefPlane_c : GeometryConstraintTriplet_c
    {
        #region Constructors

        public ConstraintRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintRefPlane_c()
            : base() { }
        #endregion

        #region Methods

        [return: MarshalAs(UnmanagedType.I1)]
        public override bool Validate(Request_c request)
        {
            return base.Validate(request);
        }

        public override ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            // The same relation objects are passed on rather than copied, and their Index values
            // are set again to 0, 1 and 2.
            return new GeometryConstraintTriplet_c(Geometry0, Geometry1, Geometry2);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        protected override unsafe bool ReplaceData(moRefPlnData_c* data)
        {
            return false;
        }
        #endregion
    }

    #endregion

    #region Two lines coincident
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the two line concident constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincTwoLinesRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincTwoLinesRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincTwoLinesRefPlane_c()
            : base() { }
    }
    #endregion

    #region Line coincident line perpendicular
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the line concident line perpendicular constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincLinePerpLineRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Contructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincLinePerpLineRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincLinePerpLineRefPlane_c()
            : base() { }
    }
    #endregion

    #region Point coincident point perpendicular to 2 plns
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the point concident point perpendicular constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincPointPerpTwoPlnsRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincPointPerpTwoPlnsRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincPointPerpTwoPlnsRefPlane_c()
            : base() { }
    }
    #endregion

    #region Coincident two points perpendicular to a plane
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the two points concident perpendicular to a plane constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincTwoPointsPerpPlnRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincTwoPointsPerpPlnRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincTwoPointsPerpPlnRefPlane_c()
            : base() { }
    }
    #endregion

    #region point coincident point tangent one perpendicular plane to one cylinder
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the point coincident point tangent one perpendicular plane to one cylinder
    /// constraints applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincPtTanOneCylinderRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincPtTanOneCylinderRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincPtTanOneCylinderRefPlane_c()
            : base() { }
    }

    #endregion

    #region Line coincident line tangent one perpendicular plane to one cylinder
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the line coincident line tangent one perpendicular plane to one cylinder
    /// constraints applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincLineTanOneCylinderRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincLineTanOneCylinderRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincLineTanOneCylinderRefPlane_c()
            : base() { }
    }
    #endregion

    #region Line perpendicular line tangent one perpendicular plane to one cylinder
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the line perpendicular line tangent one perpendicular plane to one cylinder
    /// constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintPerpLineTanOneCylinderRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintPerpLineTanOneCylinderRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintPerpLineTanOneCylinderRefPlane_c()
            : base() { }
    }
    #endregion

    #region Perpendicular perpendicular plane tangent to one cylinder
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the Perpendicular perpendicular plane tangent one perpendicular plane to one cylinder
    /// constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintPerpPlnTanOneCylinderRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintPerpPlnTanOneCylinderRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintPerpPlnTanOneCylinderRefPlane_c()
            : base() { }
    }
    #endregion

    #region Parallel plane tangent to one cylinder
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the parallel plane tangent one perpendicular plane to one cylinder
    /// constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintPrllPlnTanOneCylinderRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintPrllPlnTanOneCylinderRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintPrllPlnTanOneCylinderRefPlane_c()
            : base() { }
    }
    #endregion

    #region Two cylinders tangent
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the two cylinders tangent constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintTanTwoCylindersRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Contructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintTanTwoCylindersRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintTanTwoCylindersRefPlane_c()
            : base() { }
    }
    #endregion

    #region Line coincident, line tangent and plane at angle constraint
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the line coincident, line tangent and plane at angle constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincLineAtAnglePlaneRefPlane_c : ConstraintRefPlane_c
    {
        private double m_angle;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        /// <param name="angle">Angle that needs to be maintined between the plane and the line</param>
        public ConstraintCoincLineAtAnglePlaneRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2, double angle)
            : base(geom0, geom1, geom2)
        {
            m_angle = angle;
        }

        public ConstraintCoincLineAtAnglePlaneRefPlane_c()
            : base()
        {
            m_angle = 0.00;
        }

        public override void updateDataForMultiplePlanes(int index)
        {
            // The angle is multiplied by index + 1, the same way as in Angle_c. For example, 0.3
            // rad gives 0.3, 0.6 and 0.9 for indices 0 to 2.
            m_angle = (m_angle * (index + 1));
        }

        [AngleUnitsAttr(0, 2 * Math.PI)]
        public double Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }



    }
    #endregion

    #region Two points coincident on two lines, and a plane at angle constraint
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the two lines, and a plane at angle constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincTwoPtsAtAnglePlaneRefPlane_c : ConstraintRefPlane_c
    {
        private double m_angle;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        /// <param name="angle">Angle that needs to be maintined between the plane and the two lines</param>
        public ConstraintCoincTwoPtsAtAnglePlaneRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2, double angle)
            : base(geom0, geom1, geom2)
        {
            m_angle = angle;
        }

        public ConstraintCoincTwoPtsAtAnglePlaneRefPlane_c()
            : base()
        {
            m_angle = 0.00;
        }
      
        public override void updateDataForMultiplePlanes(int index)
        {
            // The angle is multiplied by index + 1, the same way as in Angle_c, and the stored
            // angle is changed.
            m_angle = (m_angle * (index + 1));
        }

        [AngleUnitsAttr(0, 2 * Math.PI)]
        public double Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }
    }
    #endregion

    #region Cyliner tangent a plane at angle constraint
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the three constraints - Cylinder1 tangent to plane1, Cylinder1 tangent to plne2
    /// and allowing the reference plane normal to rotate about the cylinders - applied.
    /// It contains all of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintTanCylAtAnglePlaneRefPlane_c : ConstraintRefPlane_c
    {
        private double m_angle;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        /// <param name="angle">The angle between the plane and the screen plane</param>
        public ConstraintTanCylAtAnglePlaneRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2, double angle)
            : base(geom0, geom1, geom2)
        {
            m_angle = angle;
        }

        public ConstraintTanCylAtAnglePlaneRefPlane_c()
            : base()
        {
            m_angle = 0.00;
        }

        [AngleUnitsAttr(0, 2 * Math.PI)]
        public double Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }
    }
    #endregion

    #region Line coincident Line perpendicular Plane.
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the Line coincident Line perpendicular Plane constraints applied.
    /// It contains all of the relevant reference plane data associated with the feature.This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincLinePerpPlaneRefplane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincLinePerpPlaneRefplane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincLinePerpPlaneRefplane_c()
            : base() { }
    }
    #endregion
    #region Projection perpendicular plane and line constraint
    /// <summary>
    ///  This class is used as the data packet to create new reference plane features
    /// with the Projecting a line perpendicular to a plane constraint.
    /// It contains all of the relevant reference plane data associated with the feature.This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintProjLinePerpPlaneRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintProjLinePerpPlaneRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintProjLinePerpPlaneRefPlane_c()
            : base() { }
    }
    #endregion

    #region Projection line Parallel plane
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the projecting a line on a plane and making it parallel to a reference plane constraint.
    /// It contains all of the relevant reference plane data associated with the feature.This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincLineParallelPlaneRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincLineParallelPlaneRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincLineParallelPlaneRefPlane_c()
            : base() { }
    }
    #endregion
    #region Coincident Curve Refplane
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with a single curve selection constraint applied.It contains all of the relevant reference plane data 
    /// associated with the feature. This packet gets converted into an equivalent ConstraintRefPlane_c packet, 
    /// a standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType method.
    /// </summary>
    public class ConstraintCoincCurveRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincCurveRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincCurveRefPlane_c()
            : base() { }
    }
    #endregion

    #region Coincident Plane Refplane
    /// <summary>
    ///  This class is used as the data packet to create new reference plane features
    /// with a single plane selection constraint applied.It contains all of the relevant reference plane data 
    /// associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintCoincPlaneRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintCoincPlaneRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintCoincPlaneRefPlane_c()
            : base() { }
    }
    #endregion

    #region Midplane refplane
    /// <summary>
    /// This class is used as the data packet to create new reference plane features
    /// with the midPlane constraint applied. It contains all
    /// of the relevant reference plane data associated with the feature. This
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this
    /// class that is able to check the geometry types, via the convertToWellDefinedType
    /// method.
    /// </summary>
    public class ConstraintMidPlaneRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintMidPlaneRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintMidPlaneRefPlane_c()
            : base() { }
    }
    #endregion

    #region Constraint PTS Refplane
    /// <summary>
    /// This class is used as the data packet to create new reference plane features 
    /// with the Parallel to screen constraint applied. It contains all 
    /// of the relevant reference plane data associated with the feature. This 
    /// packet gets converted into an equivalent ConstraintRefPlane_c packet, a 
    /// standard Geometry_Constraint_Triplet object, or a specialized version of this 
    /// class that is able to check the geometry types, via the convertToWellDefinedType 
    /// method. 
    /// </summary>
    public class ConstraintPTSRefPlane_c : ConstraintRefPlane_c
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="geom0">User Selected constrained geometry 0 object</param>
        /// <param name="geom1">User Selected constrained geometry 1 object</param>
        /// <param name="geom2">User Selected constrained geometry  2 object</param>
        public ConstraintPTSRefPlane_c(GeometryConstraintTriplet_c.ConstrainedGeom_c geom0, GeometryConstraintTriplet_c.ConstrainedGeom_c geom1,
                                    GeometryConstraintTriplet_c.ConstrainedGeom_c geom2)
            : base(geom0, geom1, geom2) { }

        public ConstraintPTSRefPlane_c()
            : base() { }
    }
    #endregion
}
}
