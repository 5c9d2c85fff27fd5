using CouplingBase;
using ContentWPF;

namespace ContentCoupling
{
    /// <summary>
    /// The content module's preload: creating its window loader loads the content assemblies.
    /// </summary>
    public class LoadContentCoupler_c : LoadCouplingCoupler_c
    {
        public LoadContentWindow_c m_win;

        public LoadContentCoupler_c()
        {
            m_win = new LoadContentWindow_c();
        }
    }
}
