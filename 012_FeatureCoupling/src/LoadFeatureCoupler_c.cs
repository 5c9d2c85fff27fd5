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
    /// Holds the UI, window and operation objects for loading a feature; they are public fields and
    /// nothing here sets them.
    /// </summary>
    public class LoadFeatureCoupler_c : LoadCouplingCoupler_c
    {
        #region Coupler members
        public LoadFeatureUi_c m_ui ;
        public LoadFeatureWindow_c m_win ;
        public LoadFeatureOperation_c m_op ;
        #endregion
    }
}
