using System;

using CmdInterface;
using IxreLor;

namespace OperationBase
{
    /// <summary>
    /// The operation builds its own request of type REQUEST on the component: with the feature for
    /// an edit, without one for a creation.
    /// </summary>
    public partial class FeatureOperation_c<REQUEST>
    {
        // Edit of coreFeat.
        public FeatureOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface,
            ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(clrCommand, grInterface, selCoupler, coreFeat,
                  (REQUEST)Activator.CreateInstance(typeof(REQUEST), coreComp, coreFeat))
        {
            m_originalFeature = coreFeat;
        }

        // Creation.
        public FeatureOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface,
            ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, null,
                  (REQUEST)Activator.CreateInstance(typeof(REQUEST), coreComp))
        {
            m_originalFeature = null;
        }

        public REQUEST FeatureRequest
        {
            get { return (REQUEST)m_modifiedRequest; }
        }

        /// <summary>
        /// Applies every packet index and finishes the creation or the edit through the request.
        /// </summary>
        public override bool finishOperation(DataPacket_c packet)
        {
            FinishApplyFn finish = IsCreate() ? new FinishApplyFn(FeatureRequest.FinishCreation) : FeatureRequest.FinishEdit;
            return FeatureApplyPacket(finish, packet);
        }
    }
}
