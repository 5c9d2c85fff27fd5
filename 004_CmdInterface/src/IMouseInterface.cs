using IxreLor;

namespace CmdInterface
{
    /// <summary>
    /// Mouse events with positions already converted to model coordinates.
    /// </summary>
    public interface IMouseInterface
    {
        void OnLButtonDown(CorePoint_s modelPoint);
        void OnMButtonDown(CorePoint_s modelPoint);
        void OnRButtonDown(CorePoint_s modelPoint);
        void OnMouseMove(CorePoint_s modelPoint);
        void OnLButtonUp(CorePoint_s modelPoint);

        /// <summary>
        /// called from the dispo when the dispo needs to unsuspend itself  
        /// </summary>
        void CheckOperationStatus();
    }
}
