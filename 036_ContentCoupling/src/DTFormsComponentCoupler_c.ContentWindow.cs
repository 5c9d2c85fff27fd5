/*
 * Ties a forms component command to its on-screen window. InitWindow builds the window with an XML
 * content coupler over the command's storage, and adds file, DT and rule-solver couplers only for
 * the kCT_MSC command type. Run keeps a typed reference to that window while the operation is
 * still open. Done, Abort and Cancel all close the window through one shared teardown, and the
 * undo hooks do nothing.
 */
namespace ContentCoupling
{
    using CmdInterface;
    using ContentCPLU.Coupler;
    using CoreInterface;
    using CouplingBase;
    using propertiesManagerWPF;
    using propertiesManagerWPF.recursiverunner;
    using IxreLor;
    using System.Runtime.InteropServices;
    using System.Windows;

    public partial class DTFormsComponentCoupler_c : FeatureCmdCoupler_c
    {
        private DTFormsComponentWin_c m_win;
        private eCommandType m_commandType;

        public override void Record(DataPacket_c packet)
        {
        }

        public override void ReInitUndo()
        {
        }

        protected override void InitUndo()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Run()
        {
            base.Run();
            // The window is captured only while the UI operation is incomplete; otherwise m_win
            // stays unset and iDestroyOnScreenWnd does nothing.
            if (!Ui.OperationComplete)
            {
                m_win = Win as DTFormsComponentWin_c;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Done()
        {
            this.iDestroyOnScreenWnd();
            return base.Done();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Abort()
        {
            this.iDestroyOnScreenWnd();
            return base.Abort();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Cancel()
        {
            this.iDestroyOnScreenWnd();
            // Unlike Done and Abort, Cancel skips the base implementation and always returns true.
            return true;
        }

        protected override unsafe void InitWindow(ResourceCoupler_c resCplr)
        {
            uiBaseDoc_c* storage = Module1.bzr((undoableItem*) base.CouplingCmdBase);
            ContentXmlCoupler_c xmlContent = new ContentXmlCoupler_c();
            xmlContent.setStorage(storage);
            ContentFileCoupler_c fileContent = null;
            ContentDTCoupler_c dtContent = null;
            CRuleSolverCoupler ruleSolver = null;
            // For any other command type, the window receives null for these three couplers.
            if (this.m_commandType == eCommandType.kCT_MSC)
            {
                fileContent = new ContentFileCoupler_c(storage);
                dtContent = new ContentDTCoupler_c(storage, false);
                ruleSolver = new CRuleSolverCoupler((uiModelDoc_c*) storage);
            }
            base.Win = new DTFormsComponentWin_c(base.Ui, resCplr, this.m_commandType, xmlContent, fileContent, dtContent, ruleSolver);
        }

        private void iDestroyOnScreenWnd()
        {
            if (this.m_win != null)
            {
                // destroyClose is set before any close. Close is skipped if the window is already
                // closing, and clearing m_win makes later teardown calls no-ops.
                this.m_win.destroyClose = true;
                if (!this.m_win.isClosing)
                {
                    this.m_win.Close();
                }
                this.m_win = null;
            }
        }
    }
}
