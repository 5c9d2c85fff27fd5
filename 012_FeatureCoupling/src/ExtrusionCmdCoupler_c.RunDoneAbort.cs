/*
 * Done and Abort pass to m_mplCoupler before the base coupler finishes the command, Run always
 * reports success, and InitWindow creates the extrude window.
 */
using CmdInterface;
using CoreInterface;
using CouplingBase;
using FeatureWPF;

namespace FeatureCoupling
{
    public class ExtrusionCmdCoupler_c : FeatureCmdCoupler_c
    {
        public override bool Done()
        {
            // m_mplCoupler must not be null when Done or Abort runs.
            m_mplCoupler.Done();
            return base.Done();
        }

        public override bool Abort()
        {
            m_mplCoupler.Abort();
            return base.Abort();
        }

        public override bool Run()
        {
            base.Run();

            return true;
        }

        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new ExtrudeDVE_c(Ui, resCplr);
        }
    }
}
