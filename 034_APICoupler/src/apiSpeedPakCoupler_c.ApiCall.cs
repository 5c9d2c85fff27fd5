/*
 * Runs the shrink-wrap operation for a host API speedpak call. The base constructor unpacks
 * couplers and view from the raw data, createOperation opens the operation with no feature, and
 * finishAPICommand passes the stored operation and packet to apiCommand_c.Finish. The
 * configuration base and concrete coupler store the target configuration and the call's type, part
 * and face values.
 */
using CmdInterface;
using IxreLor;
using AsmFeatureOperation;

namespace APICoupler
{
    public abstract partial class ShrinkWrapCouplerBase
    {
        protected unsafe ShrinkWrapCouplerBase(apiData_c* data)
        {
            m_apiData = (apiSpeedPakData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        protected virtual unsafe void createOperation()
        {
            // No feature is passed, so each call opens the operation without a feature to edit.
            m_operation = apiCommand_c.CreateOperation<ShrinkWrapOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, null);
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public abstract partial class ShrinkWrapConfigCouplerBase
    {
        /// <summary>The configuration the speedpak is made for.</summary>
        protected unsafe ShrinkWrapConfigCouplerBase(apiData_c* data, moConfiguration_c* configuration) : base(data)
        {
            m_feature = configuration;
        }
    }

    public partial class apiSpeedPakCoupler_c
    {
        public unsafe apiSpeedPakCoupler_c(apiSpeedPakData_c* data, moConfiguration_c* configuration) : base((apiData_c*)data, configuration)
        {
            // Type, part and face are copied from the call data when the coupler is built.
            m_type = data->type;
            m_part = data->part;
            m_face = data->face;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = ApiData->data.undo;
        }
    }
}
