using CmdInterface;
using IxreLor;

/// <summary>
/// A selection as the host hands it to a user interface: the picked item's wrapper, the selection
/// list it goes to and the point it was picked at.
/// </summary>
class Handle : SelectionHandle_c
{
    readonly CoreWrapper_w m_wrapper;
    readonly CorePoint_s m_point;
    public Handle(CoreWrapper_w wrapper, int list = 1, CorePoint_s point = null) : base(wrapper.GetType(), wrapper.GetType().Name, list) { m_wrapper = wrapper; m_point = point; }
    public override CoreWrapper_w CoreWrapper => m_wrapper;
    public override CorePoint_s NearPoint => m_point;
    public override CorePoint_s ScreenPoint => m_point;
    public override void DestroyManipulatorCoupler() { }
}
