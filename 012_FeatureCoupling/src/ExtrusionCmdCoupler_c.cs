/*
 * Couples the extrusion command to its ExtrudeDVE_c window. Done and Abort pass the call to the
 * manipulator coupler first and then to the base class. Run ignores the base result and returns
 * true.
 */
using System ;
using System.Windows;
using System.Windows.Controls;
using CouplingBase ;
using FeatureUI ;
using FeatureWPF ;
using System.Windows.Threading ;
using CmdInterface ;
using CoreInterface ;

namespace FeatureCoupling
{
    public class ExtrusionCmdCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new ExtrudeDVE_c(Ui, resCplr);
        }
        public override bool Done()
        {
            m_mplCoupler.Done();
            // KeepAlive keeps this coupler reachable until the manipulator call has returned.
            System.GC.KeepAlive(this);
            return base.Done();
        }
        public override bool Abort()
        {
            m_mplCoupler.Abort();
            System.GC.KeepAlive(this);
            return base.Abort();
        }

        public override bool Run()
        {
            base.Run();
            return true;
        }
    }
}
