/*
 * Finishes or aborts m_mplCoupler before the base coupler does, and creates an ExtrudeDVE_c as the
 * window.
 */
using CouplingBase;
using FeatureWPF;
using System.Windows;

namespace FeatureCoupling
{
    public class ExtrusionCmdCoupler_c : FeatureCmdCoupler_c
    {
        public override bool Done() { m_mplCoupler.Done(); return base.Done(); }
		public override bool Abort() { m_mplCoupler.Abort();  return base.Abort(); }
		public override bool Run()
		{
            // The base result is dropped, so Run always reports true.
            base.Run();
            return true;
		}
		protected override void InitWindow(ResourceCoupler_c resCplr)
		{
			Win = new ExtrudeDVE_c(Ui, resCplr);
		}

    };

}
