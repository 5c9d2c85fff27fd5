using System;
using System.Runtime.InteropServices;

using IxreLor;
using CmdInterface;
using OperationBase;
using CouplingBase;


namespace APICoupler
{
    /// <summary>
    /// Base class for API commands that convert sketch entities.
    /// The API derived class will overide specific 
    /// functionality to be provided 
    /// </summary>
    public abstract partial class ConvertEntitiesCommandBase
    {
        /// public properties
        #region public methods
        /// <summary>
        /// Start the api thru the apiDataClasses. This will create
        /// an Operation, and populate a DataPacket. After populate,
        /// the base class will finish the Operation (Run())
        /// The populateDataPacket() method is overridden by each API.
        /// Returns true if successful, false on error.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool run()
        {
            // A false result means the active packet was not the expected type; a fresh standalone
            // packet is built so population can still go ahead. Null packet or request throws
            // instead of returning false.
            if (startAPICommand() == false)
            {
                setDataPacket();
            }

            // Finishing is skipped when population fails, so a half-filled packet never reaches
            // finishAPICommand.
            if (populateDataPacket() == false)
                return false;
            return finishAPICommand();
        }
        #endregion

        #region protected methods
        /// <summary>
        /// startOperation
        /// </summary>
        protected virtual DataPacket_c startOperation()
        {
            DataPacket_c packet = m_operation.startOperation();
            // Keeps this command reachable while the operation starts, because the object also
            // holds native pointers.
            GC.KeepAlive(this);
            return packet;
        }

        /// <summary>
        /// startAPICommand() sets up the operation and
        /// attatches to the dataPacket. 
        /// Returns true if successful, false on error.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool startAPICommand()
        {
            // createOperation must set m_operation before this line, which dereferences it.
            createOperation();
            // The silent interface is attached before the operation starts, so startup never
            // reaches a real UI.
            m_operation.UserInterface = new apiUserInterface_c();
            DataPacket_c pkt = startOperation();
            if (pkt == null)
                throw new ApplicationException("Delete face API failed to produce a root packet");
            // The request must be a ProfileRequest_c; any other type is treated as fatal and
            // throws.
            m_request = m_operation.Request as ProfileRequest_c;
            if (m_request == null)
                throw new ApplicationException("Delete face API failed to produce a request");

            // Here a wrong packet type returns false instead of throwing, and run recovers by
            // calling setDataPacket.
            m_dataPacket = pkt.ActivePacket as ProfileRequest_c.ConvertEntitiesPacket_c;
            if (m_dataPacket == null)
                return false;
            // Only reached once a valid packet has been found.
            m_operation.reInitPacketOnAPICancel();
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// setDataPacket
        /// </summary>
        protected virtual void setDataPacket()
        {
            // This standalone packet is not taken from the operation's root packet, unlike the one
            // set in startAPICommand.
            m_dataPacket = new ProfileRequest_c.ConvertEntitiesPacket_c();
        }

        /// <summary>
        /// populateDataPacket() provided by each class
        /// Returns true if successful, false on error.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected abstract bool populateDataPacket();

        /// <summary>
        /// InitApiUndo - initialize the Undo object
        /// </summary>
        protected abstract void InitApiUndo();

        /// <summary>
        /// RecordCommand()
        /// </summary>
        protected abstract void RecordCommand();

        /// <summary>
        /// GetMenuEntry()
        /// </summary>
        protected virtual int GetMenuEntry()
        { return 0; }

        /// <summary>
        /// InitGraphics()
        /// </summary>
        protected virtual unsafe void InitGraphics(uiModelView_c *modelView)
        {
            m_graphicsCoupler = new apiGraphicsCoupler_c();
        }
    
        #endregion

        #region public get;set 
        /// <summary>
        /// ApiData property
        /// </summary>
        protected unsafe apiConvertEntitiesData_c* ApiData
        {
            // Raw native pointer, returned as stored.
            get { return m_apiData; }
        }

        /// <summary>
        /// Operation property (inheriting classes may need to assign)
        /// </summary>
        protected SketchOperation.ConvertEntitiesOperation_c Operation
        {
            // Set by derived classes or by createOperation; startAPICommand needs it to be
            // non-null.
            get { return m_operation; }
            set { m_operation = value; }
        }

        /// <summary>
        /// Request property
        /// </summary>
        protected ProfileRequest_c Request
        {
            get { return m_request; }
        }

        /// <summary>
        /// DataPacket
        /// </summary>
        protected ProfileRequest_c.ConvertEntitiesPacket_c DataPacket
        {
            get { return m_dataPacket; }
        }

        /// <summary>
        /// BaseDocument property
        /// </summary>
        protected unsafe uiBaseDoc_c* BaseDocument
        {
            get { return m_baseDoc; }
        }

        /// <summary>
        /// CoreModel property
        /// </summary>
        protected CoreModel_c CoreModel
        {
            get { return m_coreModel; }
        }

        /// <summary>
        /// CoreComp
        /// </summary>
        protected CoreComponent_c CoreComp
        {
          get { return m_coreComp; }
        }

        /// <summary>
        /// CmdCoupler property
        /// </summary>
        protected IFeatureCmdCoupler CmdCoupler
        {
            get { return m_cmdCoupler; }
            set { m_cmdCoupler = value; }
        }

        /// <summary>
        /// GraphicsCoupler property
        /// </summary>
        protected IGraphicsCoupler GraphicsCoupler
        {
            get { return m_graphicsCoupler; }
            set { m_graphicsCoupler = value; }
        }

        /// <summary>
        /// EmptySelectionCoupler property
        /// </summary>
        protected ISelectionsCoupler EmptySelectionCoupler
        {
            get { return m_emptySelCoupler; }
        }

        /// <summary>
        /// APISelectionCoupler property
        /// </summary>
        protected apiSelectionCoupler_c APISelectionCoupler
        {
            get { return m_apiSelCoupler; }
        }

        /// <summary>
        /// UndoObject Property
        /// </summary>
        protected unsafe undoObject* UndoObject
        {
            set { m_undoObj = value; }
            get { return m_undoObj; }
        }
        #endregion // get;set

        #region data
        // api data passed from Native
        unsafe apiConvertEntitiesData_c* m_apiData;
        
        // Created Classes
        SketchOperation.ConvertEntitiesOperation_c m_operation;
        /// <summary>
        /// Set by startAPICommand; it stays null until then.
        /// </summary>
        ProfileRequest_c m_request;
        /// <summary>
        /// Comes either from the operation's active packet or from setDataPacket.
        /// </summary>
        ProfileRequest_c.ConvertEntitiesPacket_c m_dataPacket;

        // from apiData
        unsafe uiBaseDoc_c* m_baseDoc;
        /// <summary>
        /// Grouped with the fields filled from apiData; no code shown here assigns them.
        /// </summary>
        CoreModel_c m_coreModel;
        CoreComponent_c m_coreComp;

        // undo
        unsafe undoObject* m_undoObj;

        // couplers
        IFeatureCmdCoupler m_cmdCoupler;
        /// <summary>
        /// Assigned by InitGraphics or through the GraphicsCoupler setter.
        /// </summary>
        IGraphicsCoupler m_graphicsCoupler;
        /// <summary>
        /// Read-only through its property; nothing shown here assigns it.
        /// </summary>
        ISelectionsCoupler m_emptySelCoupler;
        /// <summary>
        /// Read-only through its property; it remains null unless it is assigned elsewhere in the
        /// class.
        /// </summary>
        apiSelectionCoupler_c m_apiSelCoupler;
        /// <summary>
        /// No code shown here reads or writes it.
        /// </summary>
        String m_modelNameString;
        #endregion // data
    }
}
