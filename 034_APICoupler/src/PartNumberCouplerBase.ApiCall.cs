using CmdInterface;
using IxreLor;
using ContentOperation;

namespace APICoupler
{
    public abstract partial class PartNumberCouplerBase
    {
        protected unsafe PartNumberCouplerBase(apiData_c* data)
        {
            m_apiData = (apiGeneratePartNumberXmlData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<GeneratePartNumberOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, null);
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public partial class apiGeneratePartNumberXMLCoupler_c
    {
        /// <summary>
        /// Nothing to hand on: the call's data names only the model, and the part number request
        /// (037) takes no value and writes no XML.
        /// </summary>
        protected override void iPopulateOperation()
        {
        }
    }
}
