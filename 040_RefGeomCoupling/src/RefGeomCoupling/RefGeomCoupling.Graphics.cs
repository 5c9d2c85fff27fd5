/*
 * Shows a preview of the reference plane under construction. updateDisplay clears the previous
 * display and preview body and takes the request's preview. It then draws that preview with the
 * shaded-edge display option, in a colour chosen from the plane status of the packet's triplet.
 * ConstrRefPlaneCmdCoupler_c installs this coupler as its graphics coupler.
 */
using IxreLor;
using CouplingBase;

namespace RefGeomCoupling
{
    /// <summary>
    /// The plane's preview: the request's preview body, shown in the colour of the plane status.
    /// </summary>
    public unsafe partial class RefGeomGraphicsCoupler_c
    {
        public RefGeomGraphicsCoupler_c(uiModelView_c* modelView) : base(modelView)
        {
        }

        public override void updateDisplay(Request_c request, DataPacket_c packet)
        {
            destroyDisplay();
            ReleasePreviewBody();
            m_previewBody = request.Preview;
            ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet =
                (packet.ActivePacket ?? packet) as ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;
            // Clearing has already happened, so on this early return nothing stays on display.
            if (m_previewBody == null || m_modelView == null || triplet == null)
                return;
            m_modelView->Display(m_previewBody, 0, m_graphicsID, iShadedEdgeDisplayOption, 1, 1, -1.0, getTempDisplayColor(triplet.PlaneStatus));
            m_nBodies = 1;
        }
    }

    public unsafe partial class ConstrRefPlaneCmdCoupler_c
    {
        protected override void InitGraphics(uiModelView_c* modelView)
        {
            m_graphicsCoupler = new RefGeomGraphicsCoupler_c(modelView);
        }
    }
}
