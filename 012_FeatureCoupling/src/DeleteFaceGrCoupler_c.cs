/*
 * Draws the delete-face preview into one display layer of a native model view, keyed by an ID
 * taken from this coupler's hash code. Each update empties that layer, then draws any preview
 * bodies into it; without a preview, a packet that validates against the request clears highlights
 * and repaints the model. Destroying the display empties the layer again.
 */
using CmdInterface;
using CoreInterface;
using IxreLor;

namespace FeatureCoupling
{
    unsafe public class DeleteFaceGrCoupler_c: IGraphicsCoupler
    {
        #region Class data

		protected unsafe uiModelView_c* m_modelView;

		protected int m_graphicsID;

        #endregion

        public unsafe DeleteFaceGrCoupler_c(uiModelView_c* modelView)
		{
			m_modelView = modelView;
			// The same ID is passed to every clear and draw call, so this instance only touches
			// its own layer.
			m_graphicsID = GetHashCode();
		}

        public virtual unsafe void updateDisplay(Request_c request, DataPacket_c packet)
        {
            // clear display list
            m_modelView->ClearDisplayList(m_graphicsID, (int)ActionOnGraphicsClosure_e.MOD_ACTION_DELETE_LAYER, 0);
            suPtrArray* modelBodies = request.PreviewBodies;
			if (modelBodies != null)
			{
				m_modelView->DisplayModel(modelBodies, m_graphicsID, (int)AttribAction_e.MOD_ERASE_OR_ADD, (int)GraphicsClass_e.MOD_BODY, -1.0, 0);
				// While a preview is shown, validation and repaint are skipped.
				return;
			}
			if (packet.Validate(request) == true)
			{
				m_modelView->ClearHighlights();
				m_modelView->RepaintModel();
			}
        }

        public virtual unsafe void destroyDisplay()
        {
            m_modelView->ClearDisplayList(m_graphicsID, (int)ActionOnGraphicsClosure_e.MOD_ACTION_DELETE_LAYER, 0);
        }

        public virtual void FinalizeGraphics(CmdInterface.GraphicsContext_c context)
        {
        }

        public virtual void InitializeGraphics(CmdInterface.GraphicsContext_c context)
        {
        }

        public virtual void setShadedEdgeDisplayOption(int optionIn)
        {
        }
    }
}
