/*
 * Feeds a host API delete-face call into the delete-face operation. The command base unpacks the
 * couplers and view from the raw data, creates the operation on EditedFeature and finishes it
 * through apiCommand_c.Finish. The feature base keeps the delete-face feature to edit, and the
 * concrete coupler adds the refill choice and the selected faces.
 */
using CmdInterface;
using IxreLor;
using FeatureOperation;

namespace APICoupler
{
    public abstract partial class DeleteFaceCommandBase
    {
        protected unsafe DeleteFaceCommandBase(apiData_c* data)
        {
            m_apiData = (apiDeleteFaceData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The feature to edit; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<DeleteFaceOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public abstract partial class DeleteFaceFeatureCouplerBase
    {
        protected unsafe DeleteFaceFeatureCouplerBase(apiData_c* data, moDelFace_c* feature) : base(data)
        {
            // m_feature is what EditedFeature returns, so a null feature here makes the operation
            // create a new one.
            m_feature = feature;
        }

        protected override unsafe moFeature_c* EditedFeature { get { return (moFeature_c*)m_feature; } }
    }

    public partial class apiDeleteFaceCoupler_c
    {
        public unsafe apiDeleteFaceCoupler_c(apiDeleteFaceData_c* data, moDelFace_c* feature) : base((apiData_c*)data, feature)
        {
            // The refill choice is read at construction and written into the packet by
            // populateDataPacket.
            m_refill = data->refill;
        }

        /// <summary>The selected faces are deleted, and filled as the call's refill says.</summary>
        protected override unsafe bool populateDataPacket()
        {
            DataPacket.SingleFaceArray = apiCommand_c.Selected<FaceSurfaceWrapper_w>(APISelectionCoupler);
            DataPacket.Refill = m_refill;
            // An empty face selection makes the call return false.
            return DataPacket.SingleFaceArray.Count > 0;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = ApiData->data.undo;
        }

        /// <summary>
        /// RecordCommand is passed to apiCommand_c.Finish as a callback, and this override leaves
        /// it doing nothing for this command.
        /// </summary>
        protected override void RecordCommand()
        {
        }
    }
}
