/*
 * Drives a constraint reference plane operation from API data in a fixed order. run calls
 * startAPICommand, which creates the operation, attaches an API user interface, starts it, and
 * takes its request and active packet. If that packet is not a GeometryConstraintTriplet_c,
 * setDataPacket supplies a blank one. The subclass fills the packet in populateDataPacket, and
 * only a true result goes on to finishAPICommand. The fields are shared state exposed to
 * subclasses through protected properties, and NewRefPlaneFeatureCouplerBase adds a feature
 * pointer taken at construction.
 */
using System;
using CoreInterface;
using CmdInterface;
using IxreLor;
using RefGeomOperation;

namespace APICoupler
{
    public abstract partial class NewRefPlaneConstraintCouplerBase
    {
        #region PrivateData
        unsafe apiNewConstraintRefplaneData_c* m_apiData;
        ConstrRefPlaneOperation_c m_operation;
        ConstrRefPlaneRequest_c m_request;
        /// <summary>
        /// Holds the operation's active packet when it has this type, otherwise the blank packet
        /// from setDataPacket; subclasses fill it through DataPacket.
        /// </summary>
        ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c m_dataPacket;
        unsafe uiBaseDoc_c* m_baseDoc;
        CoreModel_c m_coreModel;
        CoreComponent_c m_coreComp;
        unsafe undoObject* m_undoObj;
        IFeatureCmdCoupler m_cmdCoupler;
        IGraphicsCoupler m_graphicsCoupler;
        ISelectionsCoupler m_emptySelCoupler;
        apiSelectionCoupler_c m_apiSelCoupler;
        string m_modelNameString;
        #endregion

        #region APIMethods
        protected abstract System.Boolean populateDataPacket();
        protected abstract void InitApiUndo();
        protected abstract void RecordCommand();

        //-------------------------------------------------------------------
        // Start the operation and return its root packet
        //-------------------------------------------------------------------
        protected virtual DataPacket_c startOperation()
        {
            DataPacket_c rootPacket = m_operation.startOperation();
            // GC.KeepAlive keeps this coupler reachable until startOperation has returned, so the
            // garbage collector cannot reclaim it during the call.
            System.GC.KeepAlive(this);
            return rootPacket;
        }

        //-------------------------------------------------------------------
        // Create the operation and fetch its request and data packet
        //-------------------------------------------------------------------
        protected virtual System.Boolean startAPICommand()
        {
            // m_operation must be non-null once createOperation returns, because the next line
            // sets a property on it.
            createOperation();
            // Assigned before startOperation, so the operation already has this interface when it
            // starts.
            m_operation.UserInterface = new apiUserInterface_c();

            DataPacket_c rootPacket = startOperation();
            // A missing root packet, or a request of the wrong type, throws ApplicationException;
            // run does not catch it, so it reaches run's caller.
            if (rootPacket == null)
            {
                throw new ApplicationException("Delete face API failed to produce a root packet");
            }

            m_request = m_operation.Request as ConstrRefPlaneRequest_c;
            if (m_request == null)
            {
                throw new ApplicationException("Delete face API failed to produce a request");
            }

            // A missing active packet, or one of another type, is not an error: returning false
            // makes run use setDataPacket instead.
            m_dataPacket = rootPacket.ActivePacket as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;
            if (m_dataPacket == null)
            {
                return false;
            }

            // Only reached when the active packet was found; the false path skips this call.
            m_operation.reInitPacketOnAPICancel();
            System.GC.KeepAlive(this);
            return true;
        }

        protected virtual void setDataPacket()
        {
            m_dataPacket = new ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c();
        }

        /// <summary>
        /// Returns 0 unless a subclass overrides it; the constraint refplane couplers return their
        /// own fixed entry.
        /// </summary>
        protected virtual Int32 GetMenuEntry()
        {
            return 0;
        }

        /// <summary>
        /// The base version ignores modelView and installs a plain apiGraphicsCoupler_c.
        /// </summary>
        unsafe protected virtual void InitGraphics(uiModelView_c* modelView)
        {
            m_graphicsCoupler = new apiGraphicsCoupler_c();
        }

        //-------------------------------------------------------------------
        // Run the API command
        //-------------------------------------------------------------------
        public System.Boolean run()
        {
            // Example: if the active packet has another type, startAPICommand returns false,
            // setDataPacket makes a blank packet, and populateDataPacket fills that one.
            if (!startAPICommand())
            {
                setDataPacket();
            }

            // A false result stops the command before finishAPICommand, and run reports false.
            if (!populateDataPacket())
            {
                return false;
            }

            return finishAPICommand();
        }
        #endregion

        #region Properties
        unsafe protected apiNewConstraintRefplaneData_c* ApiData
        {
            get { return m_apiData; }
        }

        protected ConstrRefPlaneOperation_c Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        protected ConstrRefPlaneRequest_c Request
        {
            get { return m_request; }
        }

        protected ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c DataPacket
        {
            get { return m_dataPacket; }
        }

        unsafe protected uiBaseDoc_c* BaseDocument
        {
            get { return m_baseDoc; }
        }

        protected CoreModel_c CoreModel
        {
            get { return m_coreModel; }
        }

        protected CoreComponent_c CoreComp
        {
            get { return m_coreComp; }
        }

        protected IFeatureCmdCoupler CmdCoupler
        {
            get { return m_cmdCoupler; }
            set { m_cmdCoupler = value; }
        }

        protected IGraphicsCoupler GraphicsCoupler
        {
            get { return m_graphicsCoupler; }
            set { m_graphicsCoupler = value; }
        }

        protected ISelectionsCoupler EmptySelectionCoupler
        {
            get { return m_emptySelCoupler; }
        }

        protected apiSelectionCoupler_c APISelectionCoupler
        {
            get { return m_apiSelCoupler; }
        }

        unsafe protected undoObject* UndoObject
        {
            get { return m_undoObj; }
            set { m_undoObj = value; }
        }
        #endregion
    }

    public abstract class NewRefPlaneFeatureCouplerBase : NewRefPlaneConstraintCouplerBase
    {
        unsafe moFeature_c* m_feature;

        unsafe public moFeature_c* Feature
        {
            get { return m_feature; }
        }

        unsafe public NewRefPlaneFeatureCouplerBase(apiData_c* data, moFeature_c* feature) : base(data)
        {
            // A null feature leaves m_feature at its default of null, so Feature returns null in
            // that case.
            if (feature != null)
            {
                m_feature = feature;
            }
        }
    }
}
