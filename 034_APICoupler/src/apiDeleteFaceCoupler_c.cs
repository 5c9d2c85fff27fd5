/*
 * Drives a delete-face operation from API data rather than from the interactive dialog. run starts
 * the operation, then reads back the request and the root packet's active packet. When the active
 * packet has another type, run builds a new packet instead. A derived class then fills the packet,
 * and the command is finished. The command base keeps the operation, request, packet, couplers and
 * undo object, which derived classes reach through protected properties; the feature base adds a
 * face-deletion feature pointer, and the concrete coupler supplies its own menu entry number.
 */
using System;
using Microsoft.Win32.SafeHandles;

using CmdInterface;
using OperationBase;
using SketchOperation;
using FeatureOperation;
using IxreLor;

using APITools;

//-------------------------------------------------
// API coupler is the interface to the operation
// code. It provides a set of calls
// that set command dialog settings,start commands
// and provide other functions that are specific to
// specific API commands and features
//---------------------------------------------------

namespace APICoupler
{
    public abstract partial class DeleteFaceCommandBase
    {
        private unsafe APITools.apiDeleteFaceData_c* m_apiData;
        /// <summary>
        /// startAPICommand sets UserInterface on this straight after createOperation, so it has to
        /// be non-null by then or that assignment throws NullReferenceException.
        /// </summary>
        private DeleteFaceOperation_c m_operation;
        private DeleteFaceRequest_c m_request;
        /// <summary>
        /// Holds whichever packet run settles on: either the operation's active packet or a new one
        /// from setDataPacket. populateDataPacket writes into it.
        /// </summary>
        private DeleteFaceRequest_c.ActualDeleteFacePacket_c m_dataPacket;
        private unsafe uiBaseDoc_c* m_baseDoc;
        private CoreModel_c m_coreModel;
        private CoreComponent_c m_coreComp;
        private unsafe undoObject* m_undoObj;
        private IFeatureCmdCoupler m_cmdCoupler;
        private IGraphicsCoupler m_graphicsCoupler;
        private ISelectionsCoupler m_emptySelCoupler;
        private apiSelectionCoupler_c m_apiSelCoupler;
        private string m_modelNameString;

        protected abstract bool populateDataPacket();
        protected abstract void InitApiUndo();
        protected abstract void RecordCommand();

        /// <summary>
        /// The order matters: the packet must exist before populateDataPacket runs, and
        /// finishAPICommand is reached only when populating returns true. Exceptions thrown by
        /// startAPICommand are not caught here.
        /// </summary>
        public bool run()
        {
            if (!startAPICommand())
                setDataPacket();

            if (!populateDataPacket())
                return false;

            return finishAPICommand();
        }

        protected virtual DataPacket_c startOperation()
        {
            return m_operation.startOperation();
        }

        /// <summary>
        /// A missing root packet, or a request that is not a delete-face request, throws
        /// ApplicationException. An active packet of another type, or none at all, makes the as
        /// cast yield null, and the method then returns false.
        /// </summary>
        protected virtual bool startAPICommand()
        {
            createOperation();
            m_operation.UserInterface = new apiUserInterface_c();

            DataPacket_c rootPacket = startOperation();
            if (rootPacket == null)
                throw new ApplicationException("Delete face API failed to produce a root packet");

            m_request = m_operation.Request as DeleteFaceRequest_c;
            if (m_request == null)
                throw new ApplicationException("Delete face API failed to produce a request");

            m_dataPacket = rootPacket.ActivePacket as DeleteFaceRequest_c.ActualDeleteFacePacket_c;
            if (m_dataPacket == null)
                return false;

            // Reached only on the success path; when run falls back to setDataPacket, this call is
            // skipped.
            m_operation.reInitPacketOnAPICancel();
            return true;
        }

        protected virtual void setDataPacket()
        {
            m_dataPacket = new DeleteFaceRequest_c.ActualDeleteFacePacket_c();
        }

        protected virtual int GetMenuEntry()
        {
            return 0;
        }

        /// <summary>
        /// The model view argument is ignored, and any earlier graphics coupler is replaced by a
        /// new one.
        /// </summary>
        protected virtual unsafe void InitGraphics(uiModelView_c* modelView)
        {
            m_graphicsCoupler = new apiGraphicsCoupler_c();
        }

        protected unsafe APITools.apiDeleteFaceData_c* ApiData
        {
            get { return m_apiData; }
        }

        protected DeleteFaceOperation_c Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        protected DeleteFaceRequest_c Request
        {
            get { return m_request; }
        }

        protected DeleteFaceRequest_c.ActualDeleteFacePacket_c DataPacket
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

        /// <summary>
        /// Derived classes can read and replace the undo object through this protected setter.
        /// </summary>
        protected unsafe undoObject* UndoObject
        {
            get { return m_undoObj; }
            set { m_undoObj = value; }
        }
    }


    public abstract partial class DeleteFaceFeatureCouplerBase : DeleteFaceCommandBase
    {
        private unsafe moDelFace_c* m_feature;

        public unsafe moDelFace_c* Feature
        {
            get { return m_feature; }
        }
    }


    public partial class apiDeleteFaceCoupler_c : DeleteFaceFeatureCouplerBase
    {
        private int m_refill;

        /// <summary>
        /// Replaces the base value of 0 with this coupler's fixed menu entry number.
        /// </summary>
        protected override int GetMenuEntry()
        {
            return 13018;
        }
    }
}
