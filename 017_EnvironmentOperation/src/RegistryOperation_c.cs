/*
 * Finishes an operation by applying a packet to the modified request, using a freshly initialized
 * packet when none is given, and marks the command done only if applying succeeds.
 */
using IxreLor;


namespace EnvironmentOperation
{
    public class RegistryOperation_c : OperationBase.OperationBase_c
    {
        public override bool finishOperation(IxreLor.DataPacket_c packet)
        {
            if (packet == null)
                packet = m_modifiedRequest.InitializePacket();

            bool status = m_modifiedRequest.ApplyPacket(packet, 0);

            // On failure Done is skipped, and the caller just gets false.
            if (status)
                m_clrCommand.Done();

            return status;
        }

        public override bool IsCreate()
        {
            return false;
        }

        public override string Name => null;
    }
}
