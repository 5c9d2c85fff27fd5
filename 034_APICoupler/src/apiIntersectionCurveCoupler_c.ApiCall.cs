/*
 * Runs the sketch intersection-curve tool for a host API call. The command base unpacks couplers
 * and view from the call data, createOperation opens the operation on the sketch from
 * EditedFeature, and finishAPICommand hands the operation and packet to apiCommand_c.Finish. The
 * feature base keeps the sketch, and the concrete coupler fills the packet from the selected
 * faces.
 */
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace APICoupler
{
    public abstract partial class IntersectionCurveCommandBase
    {
        protected unsafe IntersectionCurveCommandBase(apiData_c* data)
        {
            m_apiData = (apiIntersectionCurveData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The sketch the tool works in; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<IntersectionCurvesOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public abstract partial class IntersectionCurveFeatureBase
    {
        protected unsafe IntersectionCurveFeatureBase(apiData_c* data, moFeature_c* feature) : base(data)
        {
            // The feature is stored as a profile feature and cast back in EditedFeature, so both
            // refer to the same sketch.
            m_feature = (moProfileFeature_c*)feature;
        }

        protected override unsafe moFeature_c* EditedFeature { get { return (moFeature_c*)m_feature; } }
    }

    public partial class apiIntersectionCurveCoupler_c
    {
        public unsafe apiIntersectionCurveCoupler_c(apiIntersectionCurveData_c* data, moProfileFeature_c* sketch) : base((apiData_c*)data, (moFeature_c*)sketch)
        {
        }

        /// <summary>The sketch takes the curves where the selected faces meet it.</summary>
        protected override unsafe bool populateDataPacket()
        {
            DataPacket.IntersectionCurveArray = apiCommand_c.Selected<SketchIntersectionFaceWrapper_w>(APISelectionCoupler);
            // With no qualifying faces selected, the packet holds an empty list and the call
            // reports false.
            return DataPacket.IntersectionCurveArray.Count > 0;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = ApiData->data.undo;
        }
    }
}
