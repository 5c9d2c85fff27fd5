/*
 * Connects the reference-plane construction command to its window and an optional manipulator
 * coupler. Done and Abort pass to the manipulator before the base class, and Run finishes any
 * active drag.
 */
using System.Linq;

using IxreLor;
using CouplingBase;
using CoreInterface;
using DveSupport;
using RefGeomOperation;
using RefGeomWPF;


namespace RefGeomCoupling
{
    public class ConstrRefPlaneCmdCoupler_c : FeatureCmdCoupler_c
    {
        public override bool Done()
        {
            m_mplCoupler?.Done();

            return base.Done();
        }
        public override bool Abort()
        {
            m_mplCoupler?.Abort();

            return base.Abort();
        }

        public override bool Run()
        {
            base.Run();

            // Cleanup runs only while a drag is in progress, and the state is then reset to
            // NotDrag.
            if (m_mplCoupler != null && m_dragmode != DragState_e.NotDrag)
            {
                // finish dragging
                dragPreSelectedObj(m_mplCoupler.getSelManipulator());

                m_mplCoupler.Done();

                // remove temporary hard constrained values  
                (base.Request as ConstrRefPlaneRequest_c).setHardConstraint(false, 0);

                // off drag from manipulator
                m_mplCoupler.DragMode = false;

                // reset temporary drag mode
                m_dragmode = DragState_e.NotDrag;

                // With the reference cleared, later Done or Abort calls skip the manipulator.
                m_mplCoupler = null;
            }

            return true;
        }

        public override void InitWindow(ResourceCoupler_c resCplr)
        {
            // The direct cast throws InvalidCastException unless resCplr implements IWpfRes.
            base.Win = new ConstrRefPlaneWin_c(base.Ui, (IWpfRes)resCplr);
        }
    }
}
