/*
 * Shows a request's preview body in a model view under an ID tied to this instance. updateDisplay
 * first makes the same bbe call that destroyDisplay makes, then hands the preview to bbd under
 * that ID; the other hooks do nothing.
 */
using System;
using CmdInterface;
using IxreLor;

namespace AnnotationCoupling;
public class GtolGrCoupler_c : IGraphicsCoupler
{
	protected unsafe uiModelView_c* m_modelView;

	protected int m_graphicsID;

	public unsafe GtolGrCoupler_c(uiModelView_c* modelView)
	{
		m_modelView = modelView;
		// Hash codes come per object, so instances usually get different IDs, though two can
		// collide.
		m_graphicsID = GetHashCode();
	}

	public virtual unsafe void updateDisplay(Request_c request, DataPacket_c packet)
	{
		Module1.bbe(m_modelView, m_graphicsID, 1, null);
		Module1.bbd(m_modelView, (gcBody_w*)request.Preview, 1, m_graphicsID, null, 1, 1, -1.0, 0);
		GC.KeepAlive(this);
	}

	public virtual unsafe void destroyDisplay()
	{
		Module1.bbe(m_modelView, m_graphicsID, 1, null);
		GC.KeepAlive(this);
	}

	public virtual void FinalizeGraphics(GraphicsContext_c context)
	{
	}

	public virtual void InitializeGraphics(GraphicsContext_c context)
	{
	}

	public virtual void setShadedEdgeDisplayOption(int optionIn)
	{
	}
}
