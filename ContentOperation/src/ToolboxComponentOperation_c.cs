using CmdInterface;
using IxreLor;
using OperationBase;

namespace ContentOperation
{
    /// <summary>
    /// The operation of the toolbox component command: owns its ToolboxComponentRequest_c,
    /// built on the component (creation) or on the component and feature (edit).
    /// </summary>
    public class ToolboxComponentOperation_c : FeatureOperation_c<ToolboxComponentRequest_c>
    {
        public ToolboxComponentOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface,
            ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, coreComp)
        {
        }

        public ToolboxComponentOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface,
            ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat)
        {
        }
    }
}
