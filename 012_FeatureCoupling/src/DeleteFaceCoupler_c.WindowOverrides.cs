/*
 * Couples the delete-face command to its window: Done, Abort and Cancel each close the on-screen
 * window first, and only Done and Abort then defer to the base coupler. Manipulator and visibility
 * hooks are empty here.
 */
using CmdInterface;
using CoreInterface;
using CouplingBase;
using FeatureWPF;

namespace FeatureCoupling
{
    public class DeleteFaceCoupler_c : FeatureCmdCoupler_c
    {
        public override bool Done()
        {
            destroyOnScreenWnd();
            return base.Done();
        }
        public override bool Abort()
        {
            destroyOnScreenWnd();
            return base.Abort();
        }
        public override bool Cancel()
        {
            destroyOnScreenWnd();
            // Cancel skips base.Cancel, so only the window is closed and the result is always
            // true.
            return true; 
        }

        public override void destroyOnScreenWnd()
        {
            // Clearing the field after Close lets a second teardown, such as Cancel then Abort,
            // pass over it.
            if (null != m_onScreenWin)
            {
                m_onScreenWin.Close();
                m_onScreenWin = null;
            }
        }

        public override void setOnScreenWndVisibility(bool visible)
        {
        }

        public override void updateManipulatorStrings()
        {
        }

        public override void SetManipulatorCoupler(IManipulatorCoupler manipCoupler)
        {
        }
        public override void OnEditFeatureComments()
        {
            base.OnEditFeatureComments();
        }

        public override void OnDeleteFeatureComments()
        {
            base.OnDeleteFeatureComments();
        }

        public override bool hasFeatureComments()
        {
            return base.hasFeatureComments(); 
        }
        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new DeleteFaceWin_c(Ui, resCplr);
        }
        

    }
}
