using System;

namespace CouplingBase
{
    // Force the load of all the other DLLs because none of them have addons.
    public class LoadCouplingCoupler_c
    {
        public LoadCouplingCoupler_c()
        {
            // Creating these objects forces their assemblies to load.
            m_controls = new Controls.LoadControls_c();
            m_wpfRes = new WPFRes.LoadWpfRes_c();
            m_uiObj = new UiBase.LoadUiBase_c();
            // Creates the timer singleton once; later calls leave it as is.
            IncrementalTimerCoupler_c.createInstance();

            GC.KeepAlive(this);
        }//end LoadCouplingCoupler_c default constructor

        Controls.LoadControls_c m_controls;
        WPFRes.LoadWpfRes_c m_wpfRes;
        UiBase.LoadUiBase_c m_uiObj;
    }//end LoadCouplingCoupler_c
}//end namespace CouplingBase
