/*
 * Runs a part number generation operation from API data. run calls startAPICommand, which creates
 * the operation, attaches an API user interface, starts it, and takes its request and active
 * PartNumberPacket_c. When the active packet has another type, it falls back to a new packet from
 * setDataPacket. populateDataPacket then fills the packet, and only a true result reaches
 * finishAPICommand. PartNumberXmlCouplerBase fills the operation itself right after creating it,
 * leaves the packet untouched, and loads a resource dictionary in its constructor.
 */
using System;
using CoreInterface;
using CmdInterface;
using IxreLor;
using ContentOperation;

namespace APICoupler
{
    public abstract partial class PartNumberCouplerBase
    {
        #region PrivateData
        unsafe apiGeneratePartNumberXmlData_c* m_apiData;
        GeneratePartNumberOperation_c m_operation;
        PartNumberRequest_c m_request;
        /// <summary>
        /// Either the operation's active packet or a new one from setDataPacket; subclasses reach
        /// it through DataPacket.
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
        protected abstract System.Boolean populateDataPacket();
        protected abstract void InitApiUndo();
        protected abstract void RecordCommand();

        //-------------------------------------------------------------------
        // Start the operation and return its root packet
        //-------------------------------------------------------------------
        protected virtual DataPacket_c startOperation()
        {
            DataPacket_c rootPacket = m_operation.startOperation();
            // Keeps this coupler reachable until the operation has started, so it cannot be
            // collected in the middle of the call.
            System.GC.KeepAlive(this);
            return rootPacket;
        }

        //-------------------------------------------------------------------
        // Create the operation and fetch its request and data packet
        //-------------------------------------------------------------------
        protected virtual System.Boolean startAPICommand()
        {
            // createOperation has to leave m_operation set, since the next line assigns its
            // UserInterface.
            createOperation();
            m_operation.UserInterface = new apiUserInterface_c();

            DataPacket_c rootPacket = startOperation();
            // Both checks below throw ApplicationException to run's caller instead of returning
            // false.
            if (rootPacket == null)
            {
                throw new ApplicationException("Delete face API failed to produce a root packet");
            }

            m_request = m_operation.Request as PartNumberRequest_c;
            if (m_request == null)
            {
                throw new ApplicationException("Delete face API failed to produce a request");
            }

            // A packet of another type is not fatal: false tells run to create a new packet
            // instead.
            m_dataPacket = rootPacket.ActivePacket as PartNumberRequest_c.PartNumberPacket_c;
            if (m_dataPacket == null)
            {
                return false;
            }

            // Called only on the success path, after all three results have been checked.
            m_operation.reInitPacketOnAPICancel();
            System.GC.KeepAlive(this);
            return true;
        }

        protected virtual void setDataPacket()
        {
            m_dataPacket = new PartNumberRequest_c.PartNumberPacket_c();
        }

        protected virtual Int32 GetMenuEntry()
        {
            return 0;
        }

        /// <summary>
        /// Ignores modelView; subclasses that need the view override this.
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
            // The packet used from here on is the operation's active one if its type matched,
            // otherwise a new one.
            if (!startAPICommand())
            {
                setDataPacket();
            }

            // When populateDataPacket refuses, finishAPICommand is never called.
            if (!populateDataPacket())
            {
                return false;
            }

            return finishAPICommand();
        }
        #endregion

        #region Properties
        unsafe protected apiGeneratePartNumberXmlData_c* ApiData
        {
            get { return m_apiData; }
        }

        protected GeneratePartNumberOperation_c Operation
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

    public abstract class PartNumberXmlCouplerBase : PartNumberCouplerBase
    {
        /// <summary>
        /// Created in the constructor from the PMDictionary name and available to subclasses.
        /// </summary>
        protected apiResourceLoader_c m_loader;

        protected abstract void iPopulateOperation();

        protected override void createOperation()
        {
            base.createOperation();
            // iPopulateOperation runs only when the base createOperation left an operation in
            // place, so implementations can rely on Operation being non-null.
            if (Operation != null)
            {
                iPopulateOperation();
            }
        }

        /// <summary>
        /// Always true, so run goes straight on to finishAPICommand with the packet as the
        /// operation or setDataPacket left it.
        /// </summary>
        protected override System.Boolean populateDataPacket()
        {
            return true;
        }

        /// <summary>
        /// Undo setup and command recording do nothing in this coupler family.
        /// </summary>
        protected override void InitApiUndo()
        {
        }

        protected override void RecordCommand()
        {
        }

        /// <summary>
        /// The XML data pointer is cast to the general apiData_c* that the base constructor takes.
        /// </summary>
        unsafe protected PartNumberXmlCouplerBase(apiGeneratePartNumberXmlData_c* pData) : base((apiData_c*)pData)
        {
            m_loader = new apiResourceLoader_c("PMDictionary");
        }
    }
}
