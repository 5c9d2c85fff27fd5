using IxreLor;

namespace CmdInterface
{
	/// <summary>
	/// An IGraphicsCoupler is it's implementors ability to do dynamic highlighting
	/// </summary>
	public interface IGraphicsCoupler
	{
		/// <summary>
		/// InitializeGraphics and FinalizeGraphics bracket updateDisplay calls for one graphics
		/// context.
		/// </summary>
		void InitializeGraphics(GraphicsContext_c context);
		void updateDisplay(Request_c request, DataPacket_c packet);
		void destroyDisplay();
		void setShadedEdgeDisplayOption(int optionIn);
		void FinalizeGraphics(GraphicsContext_c context);
	}
}
