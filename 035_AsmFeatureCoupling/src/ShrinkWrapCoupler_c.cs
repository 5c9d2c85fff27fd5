/*
 * Adapts the base feature-command coupler to shrink-wrap by supplying its window and its cancel
 * handling.
 */
using CouplingBase;
using AsmFeatureWPF;


namespace AsmFeatureCoupling
{
    public class ShrinkWrapCoupler_c : FeatureCmdCoupler_c
    {
        public override void OnExternalCancel()
        {
            // A cancel from outside finishes the command through Done.
            Done(); 
        }

        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            // The window is built from Ui and the passed resource coupler.
            Win = new ShrinkWrapDVE_c(Ui, resCplr);
        }
    }
}
