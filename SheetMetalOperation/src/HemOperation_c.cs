using CmdInterface;
using IxreLor;

namespace SheetMetalOperation
{
    /// <summary>
    /// Hem: creates or edits a hem feature through its HemRequest_c.
    /// </summary>
    public class HemOperation_c : OperationBase.FeatureOperation_c<HemRequest_c>
    {
        /// <summary>
        /// The coreFeat overload is for an existing hem; the other one starts with no feature.
        /// </summary>
        public HemOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public HemOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp) { }
    }
}
