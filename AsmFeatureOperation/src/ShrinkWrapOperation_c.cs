using CmdInterface;
using IxreLor;
using OperationBase;

namespace AsmFeatureOperation
{
    /// <summary>
    /// The shrink-wrap (SpeedPak) assembly command's operation, built by the coupling base for the
    /// interactive command and by the SpeedPak API coupler.
    /// </summary>
    public class ShrinkWrapOperation_c : FeatureOperation_c<ShrinkWrapRequest_c>
    {
        public ShrinkWrapOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public ShrinkWrapOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, coreComp) { }
    }
}
