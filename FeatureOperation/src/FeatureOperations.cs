using CmdInterface;
using IxreLor;
using OperationBase;

namespace FeatureOperation
{
    /// <summary>
    /// The extrude command's operation: an extrusion request, built on its sketch. Created by the
    /// coupling base from ExtrudeCmdDefinition (and by the extrude API coupler).
    /// </summary>
    public class ExtrudeOperation_c : SketchFeatureOperation_c<ExtrusionRequest_c>
    {
        public ExtrudeOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public ExtrudeOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, coreComp) { }
    }

    /// <summary>
    /// The revolve command's operation: a revolve request, built on its sketch.
    /// </summary>
    public class RevolveOperation_c : SketchFeatureOperation_c<RevolveRequest_c>
    {
        public RevolveOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public RevolveOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, coreComp) { }
    }

    /// <summary>
    /// The delete-face command's operation (also built by the delete-face API coupler).
    /// </summary>
    public class DeleteFaceOperation_c : FeatureOperation_c<DeleteFaceRequest_c>
    {
        public DeleteFaceOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public DeleteFaceOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, coreComp) { }
    }

    /// <summary>
    /// The sphere command's operation.
    /// </summary>
    public class SphereOperation_c : FeatureOperation_c<SphereRequest_c>
    {
        public SphereOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public SphereOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, coreComp) { }
    }

    /// <summary>
    /// The save-as-3DXML document command's operation: a request over the component's document; OK
    /// applies the packet and finishes the save.
    /// </summary>
    public class SaveAs3DXMLOperation_c : OperationBase_c
    {
        public SaveAs3DXMLOperation_c(ICmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, null, new SaveAs3DXMLRequest_c(coreComp.CoreModel)) { }

        public override bool finishOperation(DataPacket_c packet)
        {
            for (int i = packet.getCount() - 1; i >= 0; i--)
            {
                if (!Request.ApplyPacket(packet, i))
                    return false;
            }
            return Request.FinishCreation(packet);
        }
    }

    /// <summary>
    /// Creating it loads this assembly (feature module preload).
    /// </summary>
    public class LoadFeatureOperation_c
    {
        public LoadFeatureOperation_c()
        {
        }
    }
}
