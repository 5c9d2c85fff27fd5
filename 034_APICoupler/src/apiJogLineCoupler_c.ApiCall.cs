/*
 * Applies the jog-line sketch tool through a host API call. The command base unpacks the couplers
 * and view from the raw data, createOperation opens the operation on the sketch from
 * EditedFeature, and finishAPICommand passes the operation and packet to apiCommand_c.Finish. The
 * concrete coupler fills the packet with the selected lines and two points from the call.
 */
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace APICoupler
{
    public abstract partial class JogLineCommandBase
    {
        protected unsafe JogLineCommandBase(apiData_c* data)
        {
            m_apiData = (apiJogLineData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The sketch the tool works in; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<JogLineOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public abstract partial class JogLineFeatureBase
    {
        protected unsafe JogLineFeatureBase(apiData_c* data, moFeature_c* feature) : base(data)
        {
            // The sketch is kept as a profile feature, and EditedFeature casts it back so the
            // operation opens on it.
            m_feature = (moProfileFeature_c*)feature;
        }

        protected override unsafe moFeature_c* EditedFeature { get { return (moFeature_c*)m_feature; } }
    }

    public partial class apiJogLineCoupler_c
    {
        public unsafe apiJogLineCoupler_c(apiJogLineData_c* data, moProfileFeature_c* sketch) : base((apiData_c*)data, (moFeature_c*)sketch)
        {
        }

        /// <summary>
        /// The line is the selected linear sketch entity; the jog runs between the call's two
        /// points on it.
        /// </summary>
        protected override unsafe bool populateDataPacket()
        {
            DataPacket.LinearSketchEntArray = apiCommand_c.Selected<LinearSketchEntWrapper_w>(APISelectionCoupler);
            // Both points are converted by apiCommand_c.Point from the call's raw values and set
            // even if no line is selected.
            DataPacket.NearPoint = apiCommand_c.Point(ApiData->nearPoint);
            DataPacket.NextPoint = apiCommand_c.Point(ApiData->nextPoint);
            // Only the line selection decides the result, and an empty list gives false.
            return DataPacket.LinearSketchEntArray.Count > 0;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = ApiData->data.undo;
        }
    }
}
