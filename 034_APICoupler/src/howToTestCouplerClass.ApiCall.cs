/*
 * Connects a test part-number API call to its operation. The constructor unpacks couplers and view
 * from the data, createOperation opens the operation without a feature, and finishAPICommand
 * finishes it through apiCommand_c.Finish.
 */
using CmdInterface;
using IxreLor;
using ContentOperation;

namespace APICoupler
{
    public abstract partial class TestPartNumberCouplerBase
    {
        protected unsafe TestPartNumberCouplerBase(apiData_c* data)
        {
            m_apiData = (apiTestPartNumberConfigurationData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        protected virtual unsafe void createOperation()
        {
            // No feature is passed, so the operation never edits an existing one.
            m_operation = apiCommand_c.CreateOperation<TestPartNumberOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, null);
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }
}
