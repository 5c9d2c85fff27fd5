using CouplingBase;
using AsmFeatureUI;
using AsmFeatureWPF;

namespace AsmFeatureCoupling
{
    /// <summary>
    /// The assembly-feature module's preload: creating its UI and window loaders loads their
    /// assemblies.
    /// </summary>
    public class LoadAsmFeatureCoupler_c : LoadCouplingCoupler_c
    {
        public LoadAsmFeatureUi_c m_ui;
        public LoadAsmFeatureWPF_c m_win;

        public LoadAsmFeatureCoupler_c()
        {
            m_ui = new LoadAsmFeatureUi_c();
            m_win = new LoadAsmFeatureWPF_c();
        }
    }
}
