/*
 * Couples the delete-face command to its UI: it builds a graphics coupler for the model view, a
 * main window from the resource coupler, and a floating on-screen window placed at screen
 * coordinates given by the host. The on-screen window is built with the resource coupler saved in
 * InitWindow, so it only gets that coupler once InitWindow has run. Done, Abort and Cancel each
 * close the on-screen window before finishing. Cancel returns true without calling the base class.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using CouplingBase ;
using System.Windows.Threading ;
using CmdInterface ;
using CoreInterface ;
using FeatureUI ;
using FeatureWPF ;

namespace FeatureCoupling
{
    public class DeleteFaceCoupler_c : FeatureCmdCoupler_c
    {
        protected DeleteFaceOnScreenWnd m_onScreenWin;
        protected override unsafe void InitGraphics(uiModelView_c* modelView)
        {
            m_graphicsCoupler = new DeleteFaceGrCoupler_c(modelView);
        }
        private ResourceCoupler_c m_resCplr;
        protected override void InitWindow( ResourceCoupler_c resCplr)
        {
            Win = new DeleteFaceWin_c(Ui, m_resCplr = resCplr); 
        }
        /// <summary>
        /// The host shows the on-screen window at a screen point; it replaces one already shown.
        /// </summary>
        public override void createOnScreenWnd(double x, double y, IxreLor.CoreWrapper_w wrapper)
        {
            // Closing any existing window first keeps at most one on-screen window open.
            destroyOnScreenWnd();
            m_onScreenWin = new DeleteFaceOnScreenWnd(Ui, m_resCplr) { Left = x, Top = y };
            m_onScreenWin.Show();
        }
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
            return true;
        }
        public override void destroyOnScreenWnd() 
        {
            // The null check makes repeat calls harmless, such as Done after Cancel has already
            // closed the window.
            if (m_onScreenWin != null) 
            {
                m_onScreenWin.Close();
                m_onScreenWin = null;
            }
        }

        /// <summary>
        /// These overrides do nothing, so visibility and manipulator requests from the host have no
        /// effect on this command.
        /// </summary>
        public override void setOnScreenWndVisibility(bool visible) { }
        public override void updateManipulatorStrings() { }
        public override void SetManipulatorCoupler(IManipulatorCoupler manipCoupler) { }
        public override void OnEditFeatureComments() { base.OnEditFeatureComments(); }
        public override void OnDeleteFeatureComments() { base.OnDeleteFeatureComments(); }
        public override bool hasFeatureComments() { return base.hasFeatureComments(); }
    }
}
