using IxreLor;
using CmdInterface;
using OperationBase;
using CouplingBase;


namespace APICoupler
{
    /// <summary>
    /// Graphics coupler that draws nothing; every member is an empty virtual, so an API command
    /// runs with no display updates unless a derived class overrides them.
    /// </summary>
    public class apiGraphicsCoupler_c : IGraphicsCoupler
    {
        /// <summary>
        /// constructor
        /// </summary>
        public apiGraphicsCoupler_c()
        { }

        /// <summary>
        /// updateDisplay
        /// </summary>
        public virtual void updateDisplay(Request_c request,
                                          DataPacket_c packet)
        { }

        /// <summary>
        /// destroyDisplay
        /// </summary>
        public virtual void destroyDisplay() { }

        /// <summary>
        /// FinalizeGraphics
        /// </summary>
        public virtual void FinalizeGraphics(GraphicsContext_c context) { }

        /// <summary>
        /// InitializeGraphics
        /// </summary>
        public virtual void InitializeGraphics(GraphicsContext_c context) { }

        /// <summary>
        /// setShadedEdgeDisplayOption
        /// </summary>
        /// <param name="optionIn"></param>
        public virtual void setShadedEdgeDisplayOption(int optionIn) { }
    }



    /// <summary>
    /// For use on ShrinkWrap, where view is valid on construction.
    /// </summary>
    public class ShrinkWrapGraphicsCoupler_c : IGraphicsCoupler
    {
        /// <summary>
        /// constructor
        /// </summary>
        public unsafe ShrinkWrapGraphicsCoupler_c(uiModelView_c *modelView)
        {
            // The view pointer is kept as given and never checked; it must stay valid while this
            // coupler lives, because the class holds it without owning it.
            m_modelView = modelView;
        }

        /// <summary>
        /// updateDisplay
        /// </summary>
        public virtual void updateDisplay(Request_c request,
                                          DataPacket_c packet)
        { }

        /// <summary>
        /// destroyDisplay
        /// </summary>
        public virtual void destroyDisplay() { }

        /// <summary>
        /// FinalizeGraphics
        /// </summary>
        public virtual void FinalizeGraphics(GraphicsContext_c context) { }

        /// <summary>
        /// InitializeGraphics
        /// </summary>
        public virtual void InitializeGraphics(GraphicsContext_c context) { }

        /// <summary>
        /// setShadedEdgeDisplayOption
        /// </summary>
        /// <param name="optionIn"></param>
        public virtual void setShadedEdgeDisplayOption(int optionIn) { }
       
        #region data
        /// <summary>
        /// Raw native pointer, not tracked by the garbage collector; no member shown here reads it
        /// or releases it.
        /// </summary>
        protected unsafe uiModelView_c* m_modelView;
        #endregion
    }
}
