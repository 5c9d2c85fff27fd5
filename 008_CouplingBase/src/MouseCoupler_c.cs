/*
 * Relays mouse button, move and operation-status events, with their model-space points, to
 * whichever IMouseInterface is attached at the time. Each handler checks for an attached object
 * first, so events that arrive before one is set, or after it is cleared, are silently dropped.
 * Only the left button has an up event.
 */
using IxreLor;
using CmdInterface;

namespace CouplingBase
{
    /// <summary>
    /// Coupler class for commands that uses default mouse processing.
    /// </summary>
    public class MouseCoupler_c
    {
        #region PRIVATE_MEMBERS
        private IMouseInterface m_runningUiObj;// The reference to 
                              // the CmdInterface::IMouseInterface derived
                              // class
        #endregion // PRIVATE_MEMBERS

        #region PUBLIC_METHODS

        public MouseCoupler_c()
        {
            // Starts detached, so every event is ignored until MouseInterface is assigned.
            m_runningUiObj = null;
        }
        #endregion //PUBLIC_METHODS

        #region INTERFACE_IMPLEMENTATION

        public virtual void onLButtonDown(CorePoint_s modelPoint)
        {
            // Pattern shared by every handler: null check, forward the same point unchanged, then
            // KeepAlive so the coupler outlives the call.
            if (m_runningUiObj != null)
            {
                m_runningUiObj.OnLButtonDown(modelPoint);
            }
            System.GC.KeepAlive(this);
        }

        public virtual void onMButtonDown(CorePoint_s modelPoint)
        {
            if (m_runningUiObj != null)
            {
                m_runningUiObj.OnMButtonDown(modelPoint);
            }
            System.GC.KeepAlive(this);
        }

        public virtual void onRButtonDown(CorePoint_s modelPoint)
        {
            if (m_runningUiObj != null)
            {
                m_runningUiObj.OnRButtonDown(modelPoint);
            }
            System.GC.KeepAlive(this);
        }

        public virtual void onMouseMove(CorePoint_s modelPoint)
        {
            if (m_runningUiObj != null)
            {
                m_runningUiObj.OnMouseMove(modelPoint);
            }
            System.GC.KeepAlive(this);
        }

        public virtual void onLButtonUp(CorePoint_s modelPoint)
        {
            if (m_runningUiObj != null)
            {
                m_runningUiObj.OnLButtonUp(modelPoint);
            }
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Not virtual, unlike the button and move handlers, so derived couplers cannot override
        /// it.
        /// </summary>
        public void checkOperationStatus()
        {
            if (m_runningUiObj != null)
            {
                m_runningUiObj.CheckOperationStatus();
            }
            System.GC.KeepAlive(this);
        }

        #endregion //INTERFACE_IMPLEMENTATION

        #region ACCESSORS
        /// <summary>
        /// Write-only; assigning null detaches the receiver, and nothing here lets callers read
        /// back which object is attached.
        /// </summary>
        public IMouseInterface MouseInterface { set { m_runningUiObj = value; } }

        #endregion // ACCESSORS
    }
}
