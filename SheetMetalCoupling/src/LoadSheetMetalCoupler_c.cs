using CouplingBase;
using SheetMetalWPF;

namespace SheetMetalCoupling
{
    /// <summary>
    /// The sheet-metal module's preload: creating its window loader loads the page assembly.
    /// </summary>
    public class LoadSheetMetalCoupler_c : LoadCouplingCoupler_c
    {
        public LoadSheetMetalWindow_c m_win;

        public LoadSheetMetalCoupler_c()
        {
            m_win = new LoadSheetMetalWindow_c();
        }
    }
}
