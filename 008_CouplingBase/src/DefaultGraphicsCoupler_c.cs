/*
 * Supplies a graphics coupler whose display, initialize, finalize and shading calls all do
 * nothing, giving commands plain default graphics processing.
 */
using IxreLor;
using CmdInterface;

namespace CouplingBase
{
    /// <summary>
    /// Coupler class for commands that uses default graphics processing.
    /// </summary>
    public class DefaultGraphicsCoupler_c : IGraphicsCoupler
    {
        public virtual void updateDisplay(Request_c request, DataPacket_c packet)
        {

        }

        public virtual void destroyDisplay()
        {

        }

        /// <summary>
        /// The model view pointer is accepted but neither stored nor used.
        /// </summary>
        unsafe public DefaultGraphicsCoupler_c(uiModelView_c* modelView)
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
    }
}
