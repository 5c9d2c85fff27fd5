using CmdInterface;
using IxreLor;

namespace SheetMetalOperation
{
    /// <summary>
    /// Convert to sheet metal: creates or edits the conversion feature through its
    /// SolidToSheetMetalRequest_c.
    /// </summary>
    public class SolidToSheetMetalOperation_c : OperationBase.FeatureOperation_c<SolidToSheetMetalRequest_c>
    {
        public SolidToSheetMetalOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public SolidToSheetMetalOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp) { }
    }
}
