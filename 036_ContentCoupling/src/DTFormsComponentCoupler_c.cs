using System.Runtime.InteropServices;
using CmdInterface;
using CoreInterface;
using IxreLor;
using System.Windows.Forms;
using CouplingBase;
using Manipulator;
using System.Windows;
using propertiesManagerWPF;

namespace ContentCoupling
{
    /// <exclude/>
    public partial class DTFormsComponentCoupler_c : FeatureCmdCoupler_c
    {
        /// <summary>
        /// Empty: this coupler keeps no undo records.
        /// </summary>
        public override void Record(DataPacket_c packet)
        {
        }

        public override void ReInitUndo()
        {
        }

        public override void InitUndo()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Run()
        {
            base.Run();

            // only create win if PM isn't launched
            if (!Ui.OperationComplete)
            {
                // The cast gives null when Win is some other type, and the teardown then skips the
                // window.
                m_win = Win as DTFormsComponentWin_c;
            }

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Done()
        {
            // ensure no PM exists
            iDestroyOnScreenWnd();
            return base.Done();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Abort()
        {
            // ensure no PM exists
            iDestroyOnScreenWnd();
            return base.Abort();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Cancel()
        {
            // ensure no PM exists
            iDestroyOnScreenWnd();
            // Cancel reports success without calling the base handler, unlike Done and Abort.
            return true;
        }

        private void iDestroyOnScreenWnd()
        {
            DTFormsComponentWin_c propMgr = m_win;

            // destroy PM if it exists
            if (propMgr != null)
            {
                // this flag indicates the onScreenWindow object should be destroyed
                // we use this property so clicking the escape key on the properties manager
                // can cancel this coupling and also destroy the PM
                propMgr.destroyClose = true;

                // Close is skipped while the window is already closing, so a close started from
                // the panel itself does not re-enter Close.
                if (!propMgr.isClosing)
                {
                    ((Window)propMgr).Close();
                }

                // Clearing the field makes a second call from another exit path a no-op, so Done,
                // Abort and Cancel can each run without closing the window twice.
                m_win = null;
            }
        }
    }
}
