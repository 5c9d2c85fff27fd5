using System;
using System.Runtime.InteropServices;

using IxreLor;
using CmdInterface;
using OperationBase;
using CouplingBase;


namespace APICoupler
{
    public abstract partial class SheetMetalConvertCommandBase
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
            // Same flow as ConvertEntitiesCommandBase.run: a wrong packet type falls back to a
            // standalone BendRipMainPacket_c before population.
            if (startAPICommand() == false)
            {
                setDataPacket();
            }

            // Population failure returns false at once and finishAPICommand is never called.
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
            // Keeps this command and its native fields alive across the start call.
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
            // m_operation must be non-null after createOperation, since the next line dereferences
            // it.
            createOperation();
            m_operation.UserInterface = new apiUserInterface_c();
            DataPacket_c pkt = startOperation();
            if (pkt == null)
                throw new ApplicationException("Delete face API failed to produce a root packet");
            // The request must be a SolidToSheetMetalRequest_c or this throws, even though the
            // message text mentions delete face.
            m_request = m_operation.Request as SolidToSheetMetalRequest_c;
            if (m_request == null)
                throw new ApplicationException("Delete face API failed to produce a request");

            // A null or mismatched active packet returns false instead of throwing, and run then
            // builds one.
            m_dataPacket = pkt.ActivePacket as SolidToSheetMetalRequest_c.BendRipMainPacket_c;
            if (m_dataPacket == null)
                return false;
            // Reached only when the active packet was the expected sheet-metal type.
            m_operation.reInitPacketOnAPICancel();
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// setDataPacket
        /// </summary>
        protected virtual void setDataPacket()
        {
            // Standalone packet, not linked to the operation's root packet.
            m_dataPacket = new SolidToSheetMetalRequest_c.BendRipMainPacket_c();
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
            // The view argument is ignored; the non-drawing coupler is always used.
            m_graphicsCoupler = new apiGraphicsCoupler_c();
        }
    
        #endregion

        #region public get;set 
        /// <summary>
        /// ApiData property
        /// </summary>
        protected unsafe apiConvertToSheetMetalData_c* ApiData
        {
            // Raw native pointer with no null check.
            get { return m_apiData; }
        }

        /// <summary>
        /// Operation property (inheriting classes may need to assign)
        /// </summary>
        protected SheetMetalOperation.SolidToSheetMetalOperation_c Operation
        {
            // Must be assigned through this setter or by createOperation before startAPICommand
            // runs.
            get { return m_operation; }
            set { m_operation = value; }
        }

        /// <summary>
        /// Request property
        /// </summary>
        protected SolidToSheetMetalRequest_c Request
        {
            get { return m_request; }
        }

        /// <summary>
        /// DataPacket
        /// </summary>
        protected SolidToSheetMetalRequest_c.BendRipMainPacket_c DataPacket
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
        unsafe apiConvertToSheetMetalData_c* m_apiData;
        
        // Created Classes
        SheetMetalOperation.SolidToSheetMetalOperation_c m_operation;
        /// <summary>
        /// Null until startAPICommand succeeds in reading the request.
        /// </summary>
        SolidToSheetMetalRequest_c m_request;
        /// <summary>
        /// Set from the active packet or from setDataPacket.
        /// </summary>
        SolidToSheetMetalRequest_c.BendRipMainPacket_c m_dataPacket;

        // from apiData
        unsafe uiBaseDoc_c* m_baseDoc;
        /// <summary>
        /// Listed as coming from apiData; no code shown here fills it in.
        /// </summary>
        CoreModel_c m_coreModel;
        CoreComponent_c m_coreComp;

        // undo
        unsafe undoObject* m_undoObj;

        // couplers
        IFeatureCmdCoupler m_cmdCoupler;
        /// <summary>
        /// Null until InitGraphics runs or the setter is used.
        /// </summary>
        IGraphicsCoupler m_graphicsCoupler;
        /// <summary>
        /// Exposed only through a getter; no assignment is shown here.
        /// </summary>
        ISelectionsCoupler m_emptySelCoupler;
        /// <summary>
        /// Exposed only through a getter; no assignment is shown here.
        /// </summary>
        apiSelectionCoupler_c m_apiSelCoupler;
        /// <summary>
        /// No code shown here reads or writes it.
        /// </summary>
        String m_modelNameString;
        #endregion // data
    }
}
