/*
 * Base for graphics couplers tied to one model view. The constructor stores the view pointer and
 * starts with zero bodies, wires off and a fixed ID. The display hooks are empty and can be
 * overridden. Subclasses must supply getBodies, which takes a feature and a pointer array and
 * returns a bool marshalled as a single byte.
 */
using System.Runtime.InteropServices;
using CmdInterface;
using IxreLor;
namespace AnnotationCoupling;
public abstract class AnnotationGrCoupler_c : IGraphicsCoupler
{
	protected unsafe uiModelView_c* m_modelView;

	protected int m_graphicsID;

	protected int m_nBodies;

	protected bool m_drawWires;

	protected unsafe suPtrArray* m_shadedBodies;

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe abstract bool getBodies(moFeature_c* feature, suPtrArray* featBodies);

	public unsafe AnnotationGrCoupler_c(uiModelView_c* modelView)
	{
		m_modelView = modelView;
		// Every instance shares this same ID, unlike GtolGrCoupler_c, which takes one per object.
		m_graphicsID = 12373;
		m_nBodies = 0;
		m_drawWires = false;
	}

	public virtual void updateDisplay(Request_c request, DataPacket_c packet)
	{
	}

	public virtual void destroyDisplay()
	{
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

	private unsafe void drawWireBodies(suPtrArray* featBodies)
	{
	}

	private unsafe void drawShadedBodies(suPtrArray* featBodies)
	{
	}

	private void destroyShadedDisplay()
	{
	}
}
