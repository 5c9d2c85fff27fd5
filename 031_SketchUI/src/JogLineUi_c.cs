/*
 * Binds the jog-line command page to JogLinePacket_c. The selection list fills
 * LinearSketchEntArray along with near, screen and screen-near points, and a point binding feeds
 * mouse input into NextPoint. RootDisplayGroup is tied to the CoreProfile_c packet and to the
 * ShowJogLine registry value.
 */
using UiBase;
using Controls;
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace SketchUI
{
  public class JogLineUi_c : SelectionUserInterface_c
  {
    public JogLineUi_c(JogLineOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler) : base(operation, selectionInterface, envCoupler)
    {
      this.PageTitleKey = "JogLineWin_c.CommandTitle";
    }


    /// <summary>
    /// Always returns false, reporting that Tab is not handled here.
    /// </summary>
    public override bool HandleTab()
    {
      return false;
    }

    [RegistryParameter("ProfileRequest_c.CoreProfile_c", "ShowJogLine", RegistryUsage_e.Use)]
    [PacketGroup(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    public ExpanderBinding_c RootDisplayGroup
    {
      get
      {
        return this.m_rootDisplayGroup;
      }
    }

    [ModalGroupContainer(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    [ScreenNearPoint(typeof(ProfileRequest_c.JogLinePacket_c), "ActivePacket.LinearSketchEntArray", "ActivePacket.ScreenNearPoint")]
    [ScreenPoint(typeof(ProfileRequest_c.JogLinePacket_c), "ActivePacket.LinearSketchEntArray", "ActivePacket.ScreenPoint")]
    [ModelWrapperList(typeof(ProfileRequest_c.JogLinePacket_c), "ActivePacket.LinearSketchEntArray", 1)]
    [FocusFirst]
    [NearPoint(typeof(ProfileRequest_c.JogLinePacket_c), "ActivePacket.LinearSketchEntArray", "ActivePacket.NearPoint")]
    [PreventDeselect]
    [PacketGroup(typeof(ProfileRequest_c.JogLinePacket_c), "ActivePacket")]
    public MultipleSelectionBinding_c SelectionList
    {
      get
      {
        return this.m_selection;
      }
    }

    /// <summary>
    /// The activation-dependency attribute names ActivePacket.NearPoint, the same path that the
    /// selection list's NearPoint attribute names.
    /// </summary>
    [ObjectBasedActivationDependency(typeof(ProfileRequest_c.JogLinePacket_c), "ActivePacket.NearPoint")]
    [MouseEventHandler(typeof(ProfileRequest_c.JogLinePacket_c), "ActivePacket.NextPoint")]
    public PointBinding_c JogPoint
    {
      get
      {
        return this.m_jogPoint;
      }
    }

    /// <summary>
    /// Each binding is created once with the page, and its getter always returns that same
    /// instance.
    /// </summary>
    private MultipleSelectionBinding_c m_selection = new MultipleSelectionBinding_c();

    private ExpanderBinding_c m_rootDisplayGroup = new ExpanderBinding_c();

    private PointBinding_c m_jogPoint = new PointBinding_c();
  }
}
