/*
 * Couples the reference-plane construction command to its window and an optional manipulator
 * coupler. Done and Abort pass the call on to the manipulator coupler, if one is set, before the
 * base class. Run first lets the base class run, then ends any active manipulator drag.
 */
using System;
using IxreLor;
using CoreInterface;
using CouplingBase;
using CouplingBase.CmdState;
using RefGeomWPF;
using RefGeomOperation;
using RefPlane.Forms;
using RefPlane.RefPlaneWPF;

namespace RefGeomCoupling
{
    public class ConstrRefPlaneCmdCoupler_c : FeatureCmdCoupler_c
    {
        #region API Methods.
        public override bool Done()
        {
            m_mplCoupler?.Done();
            // Keeps this coupler reachable until the nested call has returned.
            GC.KeepAlive(this);
            return base.Done();
        }

        public override bool Abort()
        {
            m_mplCoupler?.Abort();
            GC.KeepAlive(this);
            return base.Abort();
        }

        public override bool Run()
        {
            base.Run();

            // Skipped when no manipulator coupler is set or dragging is already off.
            if (m_mplCoupler != null && m_dragmode != (int)DragMode_t.MANIPULATOR_DRAG_OFF)
            {
                dragPreSelectedObj(m_mplCoupler.getSelManipulator());

                m_mplCoupler.Done();
                (Request as ConstrRefPlaneRequest_c).setHardConstraint(false, 0);
                m_mplCoupler.DragMode = false;
                m_dragmode = (int)DragMode_t.MANIPULATOR_DRAG_OFF;
                // Clearing this lets Done and Abort skip the manipulator, and makes later Run
                // calls skip this block.
                m_mplCoupler = null;
                Ui.ResetFocusTextBox(null /* DataPacket_c */);
            }
            GC.KeepAlive(this);
            return true;
        }
        #endregion

        #region overridden methods
        public override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new ConstrRefPlaneWin_c(Ui, resCplr);
        }
        #endregion
    }
}
