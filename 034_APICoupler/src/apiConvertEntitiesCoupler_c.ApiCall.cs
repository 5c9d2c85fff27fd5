/*
 * Drives the convert-entities sketch operation from a host API call. The base constructor unpacks
 * the call's couplers and view, createOperation builds the operation on the sketch returned by
 * EditedFeature, and finishAPICommand passes the stored operation and packet to
 * apiCommand_c.Finish with the undo and record steps. The derived coupler reads the selection and
 * the chain setting into the packet.
 */
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace APICoupler
{
    public abstract partial class ConvertEntitiesCommandBase
    {
        protected unsafe ConvertEntitiesCommandBase(apiData_c* data)
        {
            m_apiData = (apiConvertEntitiesData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The sketch the tool works in; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<ConvertEntitiesOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
        }

        /// <summary>
        /// The bool is marshalled as a one-byte value, so native callers see 1 for success and 0
        /// for failure.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public partial class apiConvertEntitiesCoupler_c
    {
        public unsafe apiConvertEntitiesCoupler_c(apiConvertEntitiesData_c* data, moProfileFeature_c* sketch) : base((apiData_c*)data, (moFeature_c*)sketch)
        {
        }

        /// <summary>
        /// The sketch given to the constructor is cast up so the shared base can open the operation
        /// on it.
        /// </summary>
        protected override unsafe moFeature_c* EditedFeature { get { return (moFeature_c*)Feature; } }

        /// <summary>The selected edges and sketch entities are projected into the sketch.</summary>
        protected override unsafe bool populateDataPacket()
        {
            DataPacket.ConvertEntArray = apiCommand_c.Selected<MultipleConvertEntityWrapper_w>(APISelectionCoupler);
            // Chain is copied even when nothing is selected, but with an empty list the result is
            // false.
            DataPacket.Chain = ApiData->chain;
            return DataPacket.ConvertEntArray.Count > 0;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = ApiData->data.undo;
        }
    }
}
