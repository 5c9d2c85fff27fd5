using CmdInterface;
using IxreLor;
using OperationBase;

namespace RefGeomOperation
{
    /// <summary>
    /// Constrained reference plane: creates or edits the plane through its ConstrRefPlaneRequest_c
    /// from the three constrained references of the packet.
    /// </summary>
    public class ConstrRefPlaneOperation_c : FeatureOperation_c<ConstrRefPlaneRequest_c>
    {
        public ConstrRefPlaneOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public ConstrRefPlaneOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp) { }

        /// <summary>
        /// OK: the request learns that the plane is being accepted (its held-back warnings count
        /// from now on) and holds one feature for each plane of the packet (a distance or angle
        /// reference may make several), then the packet is applied.
        /// </summary>
        public override bool finishOperation(DataPacket_c packet)
        {
            FeatureRequest.isOKClicked = true;
            FeatureRequest.initialiseFeatureList(packet.getCount());
            return base.finishOperation(packet);
        }

        public override void cancelOperation(DataPacket_c packet, bool rebuild)
        {
            FeatureRequest.isCancelClicked = true;
            base.cancelOperation(packet, rebuild);
        }
    }

    /// <summary>
    /// Loads this assembly with the other reference geometry modules (created by the preload coupler).
    /// </summary>
    public class LoadRefGeomOperation_c
    {
        public LoadRefGeomOperation_c()
        {
        }
    }
}
