using CmdInterface ;
using FeatureOperation ;
using System.Windows ;
using CouplingBase;
using FeatureUI ;
using FeatureWPF ;
using System.Windows.Controls ;
using System.Windows.Threading ;

namespace FeatureCoupling 
{
    /// <summary>
    /// Holds the UI, window and operation objects for loading a feature; creating them loads their
    /// assemblies.
    /// </summary>
    public class LoadFeatureCoupler_c : LoadCouplingCoupler_c
    {
        #region Coupler members
        public LoadFeatureUi_c m_ui ;
        public LoadFeatureWindow_c m_win ;
        public LoadFeatureOperation_c m_op ;
        #endregion

        public LoadFeatureCoupler_c()
        {
            m_ui = new LoadFeatureUi_c();
            m_win = new LoadFeatureWindow_c();
            m_op = new LoadFeatureOperation_c();
        }
    }
}
