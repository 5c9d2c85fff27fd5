/*
 * Drives a shrink wrap operation from API data. run starts the command: the operation is created,
 * given an API user interface, and started, and then its request and active GeomModePacket_c are
 * taken, with a new packet from setDataPacket when the active one has another type. The subclass
 * fills the packet in populateDataPacket, and only a true result leads to finishAPICommand.
 * Subclasses reach the shared state, such as the packet, selection coupler and graphics coupler,
 * through protected properties. ShrinkWrapConfigCouplerBase adds a configuration pointer.
 */
using System;
using CoreInterface;
using CmdInterface;
using IxreLor;
using AsmFeatureOperation;

namespace APICoupler
{
    public abstract partial class ShrinkWrapCouplerBase
    {
        #region PrivateData
        unsafe apiSpeedPakData_c* m_apiData;
        ShrinkWrapOperation_c m_operation;
        ShrinkWrapRequest_c m_request;
        /// <summary>
        /// The packet subclasses fill: the operation's active one when its type matches, otherwise
        /// a new one.
        /// </summary>
        ShrinkWrapRequest_c.GeomModePacket_c m_dataPacket;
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
            // Keeps this coupler reachable until startOperation returns.
            System.GC.KeepAlive(this);
            return rootPacket;
        }

        //-------------------------------------------------------------------
        // Create the operation and fetch its request and data packet
        //-------------------------------------------------------------------
        protected virtual System.Boolean startAPICommand()
        {
            // m_operation must be set after createOperation, because its UserInterface is assigned
            // on the next line.
            createOperation();
            m_operation.UserInterface = new apiUserInterface_c();

            DataPacket_c rootPacket = startOperation();
            if (rootPacket == null)
            {
                // This exception and the one for a missing request propagate out of run.
                throw new ApplicationException("Delete face API failed to produce a root packet");
            }

            m_request = m_operation.Request as ShrinkWrapRequest_c;
            if (m_request == null)
            {
                throw new ApplicationException("Delete face API failed to produce a request");
            }

            // False here is not fatal: run then builds a new packet with setDataPacket.
            m_dataPacket = rootPacket.ActivePacket as ShrinkWrapRequest_c.GeomModePacket_c;
            if (m_dataPacket == null)
            {
                return false;
            }

            // Reached only when all three lookups succeeded.
            m_operation.reInitPacketOnAPICancel();
            System.GC.KeepAlive(this);
            return true;
        }

        protected virtual void setDataPacket()
        {
            m_dataPacket = new ShrinkWrapRequest_c.GeomModePacket_c();
        }

        protected virtual Int32 GetMenuEntry()
        {
            return 0;
        }

        unsafe protected virtual void InitGraphics(uiModelView_c* modelView)
        {
            // The base ignores modelView; apiSpeedPakCoupler_c overrides this to pass it on.
            m_graphicsCoupler = new apiGraphicsCoupler_c();
        }

        //-------------------------------------------------------------------
        // Run the API command
        //-------------------------------------------------------------------
        public System.Boolean run()
        {
            // Whichever path is taken, DataPacket is non-null before populateDataPacket runs.
            if (!startAPICommand())
            {
                setDataPacket();
            }

            // A false fill ends the command here, and finishAPICommand is not called.
            if (!populateDataPacket())
            {
                return false;
            }

            return finishAPICommand();
        }
        #endregion

        #region Properties
        unsafe protected apiSpeedPakData_c* ApiData
        {
            get { return m_apiData; }
        }

        protected ShrinkWrapOperation_c Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        protected ShrinkWrapRequest_c Request
        {
            get { return m_request; }
        }

        protected ShrinkWrapRequest_c.GeomModePacket_c DataPacket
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

    /// <summary>
    /// Adds a configuration pointer, set by the constructor that takes the configuration.
    /// </summary>
    public abstract partial class ShrinkWrapConfigCouplerBase : ShrinkWrapCouplerBase
    {
        /// <summary>
        /// Feature exposes this configuration pointer read-only.
        /// </summary>
        unsafe moConfiguration_c* m_feature;

        unsafe public moConfiguration_c* Feature
        {
            get { return m_feature; }
        }
    }
}
