using CmdInterface;
using IxreLor;
using CoreInterface;

namespace OperationBase
{
    public partial class FeatureOperation_c<REQUEST> : OperationBase_c where REQUEST : FeatureRequest_c
    {
        /// <summary>
        /// Callback run after a packet has been applied and the command marked modified; its return
        /// value decides whether the feature is handed to the model or, in creation mode, deleted.
        /// </summary>
        protected delegate bool FinishApplyFn(DataPacket_c packet);
        protected CoreFeature_c m_originalFeature;

        public FeatureOperation_c() : base()
        {
            // A null original feature is what makes IsCreate() report creation mode, so an edit
            // path has to set it to the feature being edited.
            m_originalFeature = null;
        }

        private IFeatureCmdCoupler FeatureCmd
        {
            get
            {
                return (IFeatureCmdCoupler)CommandCoupler;
            }
        }

        protected virtual void PreserveSelectionsBeforeApply()
        {
            if (this.SelectionsCoupler != null)
            {
                this.SelectionsCoupler.InitiateSuspension();
            }
        }

        protected virtual void RestoreSelectionsAfterApply()
        {
            if (this.SelectionsCoupler != null)
            {
                this.SelectionsCoupler.RevokeSuspension();
            }
        }

        protected virtual void FinishGraphics()
        {
            if (m_grInterface != null)
            {
                m_grInterface.destroyDisplay();
            }

        }

        /// <summary>
        /// Override and return false to keep a feature that failed to regenerate during creation
        /// instead of deleting it.
        /// </summary>
        protected virtual bool IsOKToDeleteFeatureOnRegenFailureInCreationMode()
        {
            return true;
        }

        protected bool FeatureApplyPacket(FinishApplyFn finish, DataPacket_c packet)
        {
            bool ok = false;
            // Sub-packets are applied from the last index down to 0, and only the result of the
            // final call (index 0) is kept in modified. With a count of 0 nothing is applied, the
            // finish callback is skipped and the method returns false.
            int count = packet.getCount();
            bool modified = false;
            
            PreserveSelectionsBeforeApply();

            for (int i = count - 1; i >= 0; i--)
            {
                modified = this.FeatureRequest.ApplyPacket(packet, i);
            }


            // Suspension is revoked before the finish runs, and whether or not it runs, so a
            // failed apply never leaves selections suspended.
            RestoreSelectionsAfterApply();

            if (modified)
            {
                m_clrCommand.Modified();

                //We need to have these selection changes to the feature by the time we call
                //the ok-customer's finish function. The finish function may call 
                //IFeatureCmdCoupler.CreationDone function which leads to the ok of the feature.
                //Selection suspension causes the Caa resources to have the current values at that
                //time. Hence we call the finish after turning off suspension.               
                ok = finish(packet);               
                             
            }

            if (ok == true)
            {
                // The model only learns of the feature once the finish has succeeded. The
                // temporary preview graphics are torn down only in that case.
                FeatureCmd.ModelFeature = FeatureRequest.Feature;
                FinishGraphics();
            }
            else
            {
                // if we've already created the feature in the RES, and we get 
                // an error, we should get rid of the feature, but only in the
                // context of creation mode; this is specific to a customer, so
                // we allow feature operations for that customer to choose whether or not
                // to allow this behavior
                if (IsCreate() && IsOKToDeleteFeatureOnRegenFailureInCreationMode())
                {
                    FeatureRequest.DeleteFeatureInProgress();
                }
            }

            return ok;

        }

        public override CoreStatus_c OperationRequiresWarning(DataPacket_c packet)
        {
            return this.FeatureRequest.RequiresWarning(packet);
        }

        public override void reInitPacketOnAPICancel()
        {
            // A fresh packet is taken from the request, so a later edit cancel restores the state
            // current at this call instead of the state at start.
            this.m_originalPacket = this.Request.InitializePacket();
             
        }

        public override void cancelOperation(DataPacket_c packet, bool rebuild)
        {
            if (IsCreate())
            {
                this.Request.CancelCreation(packet, rebuild);
            }
            else
            {
                // Replays the packet captured at start, again from the last index down, with
                // isEditCancelFeat raised around each call so the request can tell a rollback from
                // a user change.
                for (int i = this.m_originalPacket.getCount() - 1; i >= 0; i--)
                {
                    this.FeatureRequest.isEditCancelFeat = true;
                    this.FeatureRequest.ApplyPacket(this.m_originalPacket, i);
                    this.FeatureRequest.isEditCancelFeat = false;
                }
                this.Request.CancelEdit();
            }

            // The base cancel runs after the request has been rolled back, and it cancels the
            // command and destroys the display.
            base.cancelOperation(packet, rebuild);
        }

        public override bool IsCreate()
        {
            return (m_originalFeature == null);
        }

        public override string Name
        {
            get
            {
                if (!this.IsCreate())
                {
                    // Only edits have a name; creation returns null, not the empty string used by
                    // the base class.
                    return m_originalFeature.Name;
                }
                return null;
            }
        }

    }
}
