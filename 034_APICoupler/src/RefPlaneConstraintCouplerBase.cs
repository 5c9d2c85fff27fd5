/*
 * Couples API constraint reference plane data to a ConstrRefPlaneOperation_c in a set order. run
 * starts the command, which creates the operation, gives it an API user interface, starts it, and
 * takes the request and the active GeometryConstraintTriplet_c. A blank triplet from setDataPacket
 * replaces an active packet of the wrong type. The subclass's populateDataPacket must return true
 * before finishAPICommand runs. RefPlaneFeatureCouplerBase adds an optional feature pointer set in
 * its constructor.
 */
using System;
using CoreInterface;
using CmdInterface;
using IxreLor;
using RefGeomOperation;

namespace APICoupler
{
    public abstract partial class RefPlaneConstraintCouplerBase
    {
        #region PrivateData
        unsafe apiConstraintRefplaneData_c* m_apiData;
        ConstrRefPlaneOperation_c m_operation;
        ConstrRefPlaneRequest_c m_request;
        /// <summary>
        /// Set by startAPICommand from the active packet, or by setDataPacket when that packet had
        /// another type.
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
            // Holds this coupler reachable until the call into the operation has returned.
            System.GC.KeepAlive(this);
            return rootPacket;
        }

        //-------------------------------------------------------------------
        // Create the operation and fetch its request and data packet
        //-------------------------------------------------------------------
        protected virtual System.Boolean startAPICommand()
        {
            // The next line dereferences m_operation, so createOperation must leave it non-null.
            createOperation();
            m_operation.UserInterface = new apiUserInterface_c();

            DataPacket_c rootPacket = startOperation();
            if (rootPacket == null)
            {
                // Missing root packet and wrong request type both throw, so run never returns
                // false for them.
                throw new ApplicationException("Delete face API failed to produce a root packet");
            }

            m_request = m_operation.Request as ConstrRefPlaneRequest_c;
            if (m_request == null)
            {
                throw new ApplicationException("Delete face API failed to produce a request");
            }

            // The cast gives null for a packet of another type, and the false return sends run to
            // setDataPacket.
            m_dataPacket = rootPacket.ActivePacket as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;
            if (m_dataPacket == null)
            {
                return false;
            }

            // Skipped when the active packet was unusable, since that path has already returned.
            m_operation.reInitPacketOnAPICancel();
            System.GC.KeepAlive(this);
            return true;
        }

        protected virtual void setDataPacket()
        {
            m_dataPacket = new ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c();
        }

        protected virtual Int32 GetMenuEntry()
        {
            // Subclasses return a fixed nonzero entry; the default is 0.
            return 0;
        }

        unsafe protected virtual void InitGraphics(uiModelView_c* modelView)
        {
            // The model view is not used here; a subclass override can pass it to its own graphics
            // coupler.
            m_graphicsCoupler = new apiGraphicsCoupler_c();
        }

        //-------------------------------------------------------------------
        // Run the API command
        //-------------------------------------------------------------------
        public System.Boolean run()
        {
            // Example: no usable active packet gives false here, so a blank triplet is created and
            // then filled by populateDataPacket.
            if (!startAPICommand())
            {
                setDataPacket();
            }

            // Only a successful fill leads to finishAPICommand; otherwise run returns false.
            if (!populateDataPacket())
            {
                return false;
            }

            return finishAPICommand();
        }
        #endregion

        #region Properties
        unsafe protected apiConstraintRefplaneData_c* ApiData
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

    public abstract class RefPlaneFeatureCouplerBase : RefPlaneConstraintCouplerBase
    {
        unsafe moFeature_c* m_feature;

        unsafe public moFeature_c* Feature
        {
            get { return m_feature; }
        }

        unsafe public RefPlaneFeatureCouplerBase(apiData_c* data, moFeature_c* feature) : base(data)
        {
            // The assignment is skipped for null, which leaves m_feature null as well.
            if (feature != null)
            {
                m_feature = feature;
            }
        }
    }
}
