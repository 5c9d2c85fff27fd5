/*
 * Switches sketch entities between construction and normal geometry through a host API call. The
 * command base unpacks the couplers and view, createOperation opens the operation on the sketch
 * from EditedFeature, and finishAPICommand passes the operation and packet to apiCommand_c.Finish.
 * The feature base stores the sketch, and the concrete coupler lists the selected entities.
 */
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace APICoupler
{
    public abstract partial class ToggleConstructionGeometryCommandBase
    {
        protected unsafe ToggleConstructionGeometryCommandBase(apiData_c* data)
        {
            m_apiData = (apiToggleConstructionGeometryData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The sketch the tool works in; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<ConstructionGeomOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public abstract partial class ToggleConstructionGeometryFeatureBase
    {
        protected unsafe ToggleConstructionGeometryFeatureBase(apiData_c* data, moFeature_c* feature) : base(data)
        {
            // The sketch is kept as a profile feature so that EditedFeature can cast it back for
            // the operation.
            m_feature = (moProfileFeature_c*)feature;
        }

        protected override unsafe moFeature_c* EditedFeature { get { return (moFeature_c*)m_feature; } }
    }

    public partial class apiToggleConstructionGeometryCoupler_c
    {
        public unsafe apiToggleConstructionGeometryCoupler_c(apiToggleConstructionGeometryData_c* data, moProfileFeature_c* sketch) : base((apiData_c*)data, (moFeature_c*)sketch)
        {
        }

        /// <summary>The selected sketch entities switch between construction and normal geometry.</summary>
        protected override unsafe bool populateDataPacket()
        {
            DataPacket.SketchEntArray = apiCommand_c.Selected<SketchEntWrapper_w>(APISelectionCoupler);
            // An empty selection gives false, because there is nothing to toggle.
            return DataPacket.SketchEntArray.Count > 0;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = ApiData->data.undo;
        }

        /// <summary>
        /// This empty override makes the record callback passed to apiCommand_c.Finish do nothing
        /// for this command.
        /// </summary>
        protected override void RecordCommand()
        {
        }
    }
}
