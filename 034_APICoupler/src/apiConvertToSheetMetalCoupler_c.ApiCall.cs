/*
 * Runs the solid-to-sheet-metal operation for a host API call. The base constructor unpacks the
 * couplers and view from the raw data, and createOperation opens the operation on the conversion
 * being edited, or on none to make a new one. populateDataPacket fills the fixed face, the bend
 * edges and the call's numeric settings. finishAPICommand then passes the operation and packet to
 * apiCommand_c.Finish.
 */
using CmdInterface;
using IxreLor;
using SheetMetalOperation;
using BendRip = IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c;

namespace APICoupler
{
    public abstract partial class SheetMetalConvertCommandBase
    {
        protected unsafe SheetMetalConvertCommandBase(apiData_c* data)
        {
            m_apiData = (apiConvertToSheetMetalData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The conversion to edit; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<SolidToSheetMetalOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
            // This is true only for a new conversion, when EditedFeature is null.
            m_operation.FeatureRequest.IsBeingCreatedByAPI = EditedFeature == null;
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public partial class apiConvertToSheetMetalCoupler_c
    {
        protected override unsafe moFeature_c* EditedFeature { get { return Feature; } }

        /// <summary>
        /// The selected face stays fixed and the selected edges bend, at the call's thickness
        /// (reversed or not), radius and keep-body choice.
        /// </summary>
        protected override unsafe bool populateDataPacket()
        {
            DataPacket.FixedEnt = APISelectionCoupler.createWrapper(typeof(EdgeFaceWrapper_w)) as EdgeFaceWrapper_w;
            // The bend list may be empty; only the fixed face decides the return value.
            DataPacket.EdgeFaceBendsArray = apiCommand_c.Selected<BendRip.EdgeFaceBendWrapper_w>(APISelectionCoupler);
            DataPacket.SheetThickness = m_data->thickness;
            DataPacket.ReverseThickness = m_data->reverseThickness;
            DataPacket.DefaultRadius = m_data->radius;
            DataPacket.KeepBody = m_data->keepBody;
            // Without a face of the fixed kind, the as-cast above leaves null and the call reports
            // false, even though the settings were already written.
            return DataPacket.FixedEnt != null;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = m_data->data.undo;
        }
    }
}
