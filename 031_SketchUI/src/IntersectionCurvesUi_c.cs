/*
 * Binds the intersection-curves page to its operation. Three bindings, each tied by attributes to
 * a packet type and a path below ActivePacket, carry the group, the selection list and the exact
 * toggle between the page and the request's packets.
 */
using Controls;
using UiBase;
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace SketchUI
{
  /// <summary>
  /// Property panel for intersection curves: the faces, planes and bodies to intersect with the
  /// sketch, and the exact toggle.
  /// </summary>
  public class IntersectionCurvesUi_c : SelectionUserInterface_c
  {
    public IntersectionCurvesUi_c(IntersectionCurvesOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler) : base(operation, selectionInterface, envCoupler)
    {
      this.PageTitleKey = "IntersectionCurvesWin_c.CommandTitle";
    }

    [PacketGroup(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    public ExpanderBinding_c RootDisplayGroup
    {
      get
      {
        return this.m_rootDisplayGroup;
      }
    }

    /// <summary>
    /// The list sits inside the CoreProfile_c group and maps to the IntersectionCurveArray of an
    /// IntersectionCurvesPacket_c, the packet type that IntersectionCurvesOperation_c sets.
    /// </summary>
    [FocusFirst]
    [ModalGroupContainer(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    [PacketGroup(typeof(ProfileRequest_c.IntersectionCurvesPacket_c), "ActivePacket")]
    [ModelWrapperList(typeof(ProfileRequest_c.IntersectionCurvesPacket_c), "ActivePacket.IntersectionCurveArray", 1)]
    public MultipleSelectionBinding_c SelectionList
    {
      get
      {
        return this.m_selection;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.IntersectionCurvesPacket_c), "ActivePacket.ExactToggle")]
    public BoolBinding_c ExactToggle
    {
      get
      {
        return this.m_exactToggle;
      }
    }

    /// <summary>
    /// Field initializers run before the constructor, so every getter returns a binding from the
    /// start.
    /// </summary>
    private MultipleSelectionBinding_c m_selection = new MultipleSelectionBinding_c();

    private ExpanderBinding_c m_rootDisplayGroup = new ExpanderBinding_c();

    private BoolBinding_c m_exactToggle = new BoolBinding_c();
  }
}
