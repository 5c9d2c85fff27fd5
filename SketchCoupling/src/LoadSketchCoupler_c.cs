using CouplingBase;
using SketchUI;
using SketchWPF;

namespace SketchCoupling
{
    /// <summary>
    /// The sketch module's preload: creating the UI and window loaders loads their assemblies.
    /// </summary>
    public class LoadSketchCoupler_c : LoadCouplingCoupler_c
    {
        public LoadSketchUi_c m_ui;
        public LoadSketchWindow_c m_win;

        public LoadSketchCoupler_c()
        {
            m_ui = new LoadSketchUi_c();
            m_win = new LoadSketchWindow_c();
        }
    }
}
