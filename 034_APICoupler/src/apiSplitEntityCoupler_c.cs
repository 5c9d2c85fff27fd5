/*
 * Runs a split-entity request from API data through a split-line operation. run starts that
 * operation and takes its profile request. It uses the root packet's active packet if it is a
 * split-entity packet, and otherwise makes a new one. A derived class then populates the packet,
 * and the command is finished. The command base holds the operation, request, packet, couplers and
 * undo object, exposed through protected properties. Two intermediate layers add a profile feature
 * pointer and a data-and-feature constructor, and the concrete coupler records nothing and returns
 * its own menu entry.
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
    public abstract partial class SplitEntityCommandBase
    {
        private unsafe APITools.apiSplitEntityData_c* m_apiData;
        /// <summary>
        /// Must be non-null after createOperation, since startAPICommand sets UserInterface on it
        /// right away.
        /// </summary>
        private SplitLineOperation_c m_operation;
        private ProfileRequest_c m_request;
        /// <summary>
        /// Set either from the operation's active packet or by setDataPacket; populateDataPacket
        /// fills whichever one is held.
        /// </summary>
        private ProfileRequest_c.SplitEntityPacket_c m_dataPacket;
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

        protected virtual DataPacket_c startOperation()
        {
            return m_operation.startOperation();
        }

        /// <summary>
        /// An absent root packet, or a request of a type other than a profile request, raises
        /// ApplicationException. An active packet that is null or not a split-entity packet turns
        /// into null through the as cast, and the method returns false.
        /// </summary>
        protected virtual bool startAPICommand()
        {
            createOperation();
            m_operation.UserInterface = new apiUserInterface_c();

            DataPacket_c rootPacket = startOperation();
            if (rootPacket == null)
                throw new ApplicationException("Delete face API failed to produce a root packet");

            m_request = m_operation.Request as ProfileRequest_c;
            if (m_request == null)
                throw new ApplicationException("Delete face API failed to produce a request");

            m_dataPacket = rootPacket.ActivePacket as ProfileRequest_c.SplitEntityPacket_c;
            if (m_dataPacket == null)
                return false;

            // Skipped whenever the method returns false above, so a packet built by setDataPacket
            // never goes through this call.
            m_operation.reInitPacketOnAPICancel();
            return true;
        }

        protected virtual void setDataPacket()
        {
            m_dataPacket = new ProfileRequest_c.SplitEntityPacket_c();
        }

        /// <summary>
        /// Default of 0, overridden by the concrete coupler.
        /// </summary>
        protected virtual int GetMenuEntry()
        {
            return 0;
        }

        /// <summary>
        /// modelView is ignored; each call replaces the graphics coupler with a new API coupler.
        /// </summary>
        protected virtual unsafe void InitGraphics(uiModelView_c* modelView)
        {
            m_graphicsCoupler = new apiGraphicsCoupler_c();
        }

        protected unsafe APITools.apiSplitEntityData_c* ApiData
        {
            get { return m_apiData; }
        }

        protected SplitLineOperation_c Operation
        {
            get { return m_operation; }
            set { m_operation = value; }
        }

        protected ProfileRequest_c Request
        {
            get { return m_request; }
        }

        protected ProfileRequest_c.SplitEntityPacket_c DataPacket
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
        /// Protected setter lets derived classes store or swap the undo object.
        /// </summary>
        protected unsafe undoObject* UndoObject
        {
            get { return m_undoObj; }
            set { m_undoObj = value; }
        }

        /// <summary>
        /// Example: if startAPICommand finds no split-entity packet, it returns false,
        /// setDataPacket supplies an empty one, and population proceeds on it. A false from
        /// populateDataPacket ends run with false, before finishAPICommand.
        /// </summary>
        public bool run()
        {
            if (!startAPICommand())
                setDataPacket();

            if (!populateDataPacket())
                return false;

            return finishAPICommand();
        }
    }


    public abstract partial class SplitEntityFeatureBase : SplitEntityCommandBase
    {
        private unsafe moProfileFeature_c* m_feature;

        public unsafe moProfileFeature_c* Feature
        {
            get { return m_feature; }
        }
    }


    public abstract class SplitEntityBase : SplitEntityFeatureBase
    {
        /// <summary>
        /// Forwards the data and feature pointers as given.
        /// </summary>
        public unsafe SplitEntityBase(apiData_c* data, moFeature_c* feature)
            : base(data, feature)
        {
        }
    }


    public partial class apiSplitEntityCoupler_c : SplitEntityBase
    {
        /// <summary>
        /// Intentionally empty: no command is recorded for splitting.
        /// </summary>
        protected override void RecordCommand()
        {
        }

        /// <summary>
        /// This coupler's fixed menu entry number, in place of the base's 0.
        /// </summary>
        protected override int GetMenuEntry()
        {
            return 25240;
        }


    }
}
