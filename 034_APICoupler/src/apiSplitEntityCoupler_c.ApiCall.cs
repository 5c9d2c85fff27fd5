/*
 * Splits a sketch entity through a host API call. The command base unpacks the couplers and view
 * from the raw data, createOperation opens the split-line operation on the sketch from
 * EditedFeature, and finishAPICommand passes the operation and packet to apiCommand_c.Finish. The
 * concrete coupler puts the selected entity and the call's split point into the packet.
 */
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace APICoupler
{
    public abstract partial class SplitEntityCommandBase
    {
        protected unsafe SplitEntityCommandBase(apiData_c* data)
        {
            m_apiData = (apiSplitEntityData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The sketch the tool works in; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<SplitLineOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public abstract partial class SplitEntityFeatureBase
    {
        protected unsafe SplitEntityFeatureBase(apiData_c* data, moFeature_c* feature) : base(data)
        {
            // The sketch is stored as a profile feature and cast back by EditedFeature.
            m_feature = (moProfileFeature_c*)feature;
        }

        protected override unsafe moFeature_c* EditedFeature { get { return (moFeature_c*)m_feature; } }
    }

    public partial class apiSplitEntityCoupler_c
    {
        public unsafe apiSplitEntityCoupler_c(apiSplitEntityData_c* data, moProfileFeature_c* sketch) : base((apiData_c*)data, (moFeature_c*)sketch)
        {
        }

        /// <summary>The selected sketch entity is split at the call's point.</summary>
        protected override unsafe bool populateDataPacket()
        {
            // The packet is marked as coming from the API before any selection is read.
            DataPacket.FromAPI = true;
            DataPacket.SketchEnt = APISelectionCoupler.createWrapper(typeof(SketchEntWrapper_w)) as SketchEntWrapper_w;
            // The split point is converted by apiCommand_c.Point from the call's raw value and set
            // even if no entity is found.
            DataPacket.SplitPoint = apiCommand_c.Point(ApiData->splitPoint);
            // Without an entity of the sketch-entity kind, the as-cast leaves null and the call
            // reports false.
            return DataPacket.SketchEnt != null;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = ApiData->data.undo;
        }
    }
}
