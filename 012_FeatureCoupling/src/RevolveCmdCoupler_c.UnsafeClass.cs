/*
 * Passes its command, feature and profile pointers to the sketch-feature base and creates a
 * RevolveWin_c as the window.
 */
using CouplingBase;
using FeatureWPF;
using System.Windows;

namespace FeatureCoupling
{
    public unsafe class RevolveCmdCoupler_c : SketchFeatureCmdCoupler_c
    {
        /// <summary>
        /// The constructor forwards its pointers to the base and stores nothing itself.
        /// </summary>
        public RevolveCmdCoupler_c(CouplingCmdBase_c* baseCmd, CmdContext_c context,
            moFeature_c* feature, moProfileFeature_c* pf)
            : base(baseCmd, context, feature, pf)
        {
        }

        public override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new RevolveWin_c(Ui, resCplr);
        }
    };

}
