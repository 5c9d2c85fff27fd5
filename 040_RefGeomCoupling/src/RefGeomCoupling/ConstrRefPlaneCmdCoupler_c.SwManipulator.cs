/*
 * Forwards dialog OK and Cancel to an optional manipulator coupler before the base handling, and
 * after a normal run finishes any pending drag of the selected manipulator. The coupler and drag
 * mode are state shared across these methods.
 */
using System.Runtime.InteropServices;
using IxreLor;
using CouplingBase;
using RefGeomWPF;
using RefGeomOperation;


namespace RefGeomCoupling
{
    public class ConstrRefPlaneCmdCoupler_c : FeatureCmdCoupler_c
    {
		// actions after clicking OK in dialog box to process manipulator work
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Done()
		{
			if(m_mplCoupler != null)
				m_mplCoupler.Done();

			return base.Done();
		}

		// actions after clicking Cancel in dialog box to process manipulator work
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Abort()
		{
			if (m_mplCoupler != null)
				m_mplCoupler.Abort();

			return base.Abort();
		}

		[return: MarshalAs(UnmanagedType.U1)]
        public override bool Run()
        {

            // The base result is ignored, so this method returns true either way.
            base.Run();

			// Drag handling runs only when a coupler exists and drag mode is nonzero.
			if (m_mplCoupler != null && m_dragmode != 0)
			{
				SwManipulatorsLib.ISwManipulator swm = m_mplCoupler.getSelManipulator();
				dragPreSelectedObj(swm);
				m_mplCoupler.Done();

				// restore data
				ConstrRefPlaneRequest_c request = Request as ConstrRefPlaneRequest_c;
				request.setHardConstraint(false, 0);

				m_mplCoupler.DragMode = false;
				m_dragmode = 0;
				// Clearing the coupler makes later Done or Abort calls skip it.
				m_mplCoupler = null;
				Ui.ResetFocusTextBox((DataPacket_c)null);
			}
			return true;
        }

		public override void InitWindow(ResourceCoupler_c resCplr) { Win = new ConstrRefPlaneWin_c(Ui, resCplr);}
	}
}
