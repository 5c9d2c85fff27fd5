/*
 * Revolve command coupler that hands raw pointers for the base command, feature and profile
 * feature straight to the sketch-feature base, then creates the revolve window.
 */
using CouplingBase;
using FeatureWPF;

namespace FeatureCoupling
{
    public class RevolveCmdCoupler_c : SketchFeatureCmdCoupler_c
    {
        public unsafe RevolveCmdCoupler_c(CouplingCmdBase_c* baseCmd, CmdContext_c context, moFeature_c* feature, moProfileFeature_c* pf)
            :base(baseCmd, context,feature, pf)
        {
        }

        public override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new RevolveWin_c(Ui, resCplr);
        }
    }
}
