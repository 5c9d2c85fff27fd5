/*
 * The API part number operation: it always reports itself as a creation and finishes by applying
 * the call's packet to a new PartNumberRequest_c.
 */
using CmdInterface;
using IxreLor;
using OperationBase;

namespace ContentOperation
{
    /// <summary>
    /// The part number commands of the API: the call's packet goes through a part number request.
    /// </summary>
    public class GeneratePartNumberOperation_c : OperationBase_c
    {
        /// <summary>
        /// coreComp is not passed on; the base gets a null feature and a fresh request.
        /// </summary>
        public GeneratePartNumberOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, null, new PartNumberRequest_c())
        {
        }

        public override bool IsCreate()
        {
            return true;
        }

        public override bool finishOperation(DataPacket_c packet)
        {
            // The && keeps FinishCreation from running when ApplyPacket at index 0 fails, and
            // either failure returns false, so apiCommand_c.Finish cancels the operation.
            return Request.ApplyPacket(packet, 0) && Request.FinishCreation(packet);
        }
    }

    public class TestPartNumberOperation_c : GeneratePartNumberOperation_c
    {
        public TestPartNumberOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, coreComp)
        {
        }
    }
}
