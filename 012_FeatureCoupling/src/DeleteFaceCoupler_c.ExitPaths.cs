/*
 * Closes the on-screen window on every exit path before finishing, and creates a DeleteFaceWin_c
 * as the coupler's window.
 */
using CouplingBase;
using FeatureWPF;
using System.Windows;

namespace FeatureCoupling
{
    public partial class DeleteFaceCoupler_c : CouplingBase.FeatureCmdCoupler_c
    {
        public override bool Done() { destroyOnScreenWnd(); return base.Done(); }
        public override bool Abort() { destroyOnScreenWnd(); return base.Abort(); }
        /// <summary>
        /// Cancel only closes the on-screen window and reports true, without calling the base
        /// Cancel.
        /// </summary>
        public override bool Cancel()
        {
            destroyOnScreenWnd();
            return true;
        }

        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new DeleteFaceWin_c(Ui, resCplr);
        }
        /// <summary>
        /// Nulling m_onScreenWin after Close makes later calls skip, so calling this twice is
        /// harmless.
        /// </summary>
        protected void destroyOnScreenWnd()
        {
            DeleteFaceOnScreenWnd wndOnScreen = m_onScreenWin;
            if (wndOnScreen != null)
            {
                wndOnScreen.Close();
                m_onScreenWin = null;
            }
        }

    };
}
