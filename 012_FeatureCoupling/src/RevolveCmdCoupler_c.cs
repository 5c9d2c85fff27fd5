/*
 * Couples the revolve command to its RevolveWin_c window. The constructor passes the command,
 * context, feature and profile pointers unchanged to the sketch-feature base.
 */
using System.Windows;
using CouplingBase ;
using FeatureUI ;
using FeatureWPF ;
using CmdInterface ;
using CoreInterface ;

namespace FeatureCoupling
{
    public class RevolveCmdCoupler_c : SketchFeatureCmdCoupler_c
    {
        public unsafe RevolveCmdCoupler_c(CouplingCmdBase_c* baseCmd, CmdContext_c context, moFeature_c* feature, moProfileFeature_c* pf) : base(baseCmd, context, feature, pf)
        {
        }

        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new RevolveWin_c(Ui, resCplr);
        }
    }
}
