/*
 * Runs a test part number operation from API configuration data. run starts the command by
 * creating the operation, attaching an API user interface, starting it, and taking its request and
 * active PartNumberPacket_c; if that packet has another type, setDataPacket supplies a new one.
 * populateDataPacket then fills the packet, and only a true result reaches finishAPICommand.
 * TestPartNumberConfigCouplerBase fills the operation itself right after it is created, accepts
 * the packet unchanged, and loads the PMDictionary resources when constructed.
 */
using System;
using CmdInterface;
using ContentOperation;
using CoreInterface;
using IxreLor;

namespace APICoupler
{
    public abstract partial class TestPartNumberCouplerBase
    {
        #region PrivateData
        unsafe apiTestPartNumberConfigurationData_c* m_apiData;
        TestPartNumberOperation_c m_operation;
        PartNumberRequest_c m_request;
        /// <summary>
        /// Either the active packet of the started operation or a new one from setDataPacket;
        /// reached through DataPacket.
        /// </summary>
        PartNumberRequest_c.PartNumberPacket_c m_dataPacket;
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
        protected abstract bool populateDataPacket();
        protected abstract void InitApiUndo();
        protected abstract void RecordCommand();

        //-------------------------------------------------------------------
        // Start the operation and return its root packet
        //-------------------------------------------------------------------
        protected virtual DataPacket_c startOperation()
        {
            DataPacket_c rootPacket = m_operation.startOperation();
            // The coupler stays reachable until the operation call has returned.
            System.GC.KeepAlive(this);
            return rootPacket;
        }

        //-------------------------------------------------------------------
        // Create the operation and fetch its request and data packet
        //-------------------------------------------------------------------
        protected virtual bool startAPICommand()
        {
            // Must leave m_operation non-null, since its UserInterface is set on the next line.
            createOperation();
            m_operation.UserInterface = new apiUserInterface_c();

            DataPacket_c rootPacket = startOperation();
            // A missing root packet, like a request of the wrong type below, throws
            // ApplicationException out of run.
            if (rootPacket == null)
            {
                throw new ApplicationException("Delete face API failed to produce a root packet");
            }

            m_request = m_operation.Request as PartNumberRequest_c;
            if (m_request == null)
            {
                throw new ApplicationException("Delete face API failed to produce a request");
            }

            // A packet of another type yields null and a false return, which sends run to
            // setDataPacket.
            m_dataPacket = rootPacket.ActivePacket as PartNumberRequest_c.PartNumberPacket_c;
            if (m_dataPacket == null)
            {
                return false;
            }

            // Only reached once the request and active packet have both been found.
            m_operation.reInitPacketOnAPICancel();
            System.GC.KeepAlive(this);
            return true;
        }

        protected virtual void setDataPacket()
        {
            m_dataPacket = new PartNumberRequest_c.PartNumberPacket_c();
        }

        protected virtual int GetMenuEntry()
        {
            return 0;
        }

        protected virtual unsafe void InitGraphics(uiModelView_c* modelView)
        {
            // modelView is not used by this default.
            m_graphicsCoupler = new apiGraphicsCoupler_c();
        }

        //-------------------------------------------------------------------
        // Run the API command
        //-------------------------------------------------------------------
        public bool run()
        {
            // After this branch DataPacket is set either way: the active packet or a new one.
            if (!startAPICommand())
            {
                setDataPacket();
            }

            // A refused fill ends the command without calling finishAPICommand.
            if (!populateDataPacket())
            {
                return false;
            }

            return finishAPICommand();
        }
        #endregion

        #region Properties
        protected unsafe apiTestPartNumberConfigurationData_c* ApiData
        {
            get { return m_apiData; }
        }

        protected TestPartNumberOperation_c Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        protected PartNumberRequest_c Request
        {
            get { return m_request; }
        }

        protected PartNumberRequest_c.PartNumberPacket_c DataPacket
        {
            get { return m_dataPacket; }
        }

        protected unsafe uiBaseDoc_c* BaseDocument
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

        protected unsafe undoObject* UndoObject
        {
            get { return m_undoObj; }
            set { m_undoObj = value; }
        }
        #endregion
    }

    public abstract class TestPartNumberConfigCouplerBase : TestPartNumberCouplerBase
    {
        /// <summary>
        /// Built in the constructor for the PMDictionary string set and kept for subclasses.
        /// </summary>
        protected apiResourceLoader_c m_loader;

        protected abstract void iPopulateOperation();

        protected override void createOperation()
        {
            base.createOperation();
            // The subclass hook runs only when the base createOperation produced an operation, so
            // it can rely on Operation being non-null.
            if (Operation != null)
            {
                iPopulateOperation();
            }
        }

        /// <summary>
        /// Returning true unconditionally lets run proceed to finishAPICommand without filling the
        /// packet.
        /// </summary>
        protected override bool populateDataPacket()
        {
            return true;
        }

        /// <summary>
        /// Undo setup and command recording are no-ops in this coupler family.
        /// </summary>
        protected override void InitApiUndo()
        {
        }

        protected override void RecordCommand()
        {
        }

        /// <summary>
        /// The configuration data pointer is cast to the apiData_c* that the base constructor
        /// takes.
        /// </summary>
        protected unsafe TestPartNumberConfigCouplerBase(apiTestPartNumberConfigurationData_c* pData) : base((apiData_c*)pData)
        {
            m_loader = new apiResourceLoader_c("PMDictionary");
        }
    }
}
