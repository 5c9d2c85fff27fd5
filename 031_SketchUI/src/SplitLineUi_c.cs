/*
 * Binds the split-line command page to SplitEntityPacket_c. A single selection fills
 * ActivePacket.SketchEnt along with the screen point, and a string-lookup binding displays
 * ActivePacket.ClosedStatus. RootDisplayGroup ties the page to the CoreProfile_c packet.
 */
using UiBase;
using Controls;
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace SketchUI
{
  public class SplitLineUi_c : SelectionUserInterface_c
  {
    public SplitLineUi_c(SplitLineOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler) : base(operation, selectionInterface, envCoupler)
    {
      this.PageTitleKey = "SplitLineWin_c.CommandTitle";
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
    /// Shows the packet's closed-status text as a looked-up string.
    /// </summary>
    [ModelParameter(typeof(ProfileRequest_c.SplitEntityPacket_c), "ActivePacket.ClosedStatus")]
    public StringLookupBinding_c Info_message
    {
      get
      {
        return this.m_closedStatus;
      }
    }

    /// <summary>
    /// Unlike the list-based pages, this uses SingleSelectionBinding_c and ModelWrapper on the
    /// single path SketchEnt.
    /// </summary>
    [ModalGroupContainer(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    [ScreenPoint(typeof(ProfileRequest_c.SplitEntityPacket_c), "ActivePacket.SketchEnt", "ActivePacket.ScreenPoint")]
    [ModelWrapper(typeof(ProfileRequest_c.SplitEntityPacket_c), "ActivePacket.SketchEnt", 1)]
    [FocusFirst]
    [PreventDeselect]
    [PacketGroup(typeof(ProfileRequest_c.SplitEntityPacket_c), "ActivePacket")]
    public SingleSelectionBinding_c Selection
    {
      get
      {
        return this.m_selection;
      }
    }

    /// <summary>
    /// The field is named for the status it holds, while its property is exposed as Info_message.
    /// </summary>
    private StringLookupBinding_c m_closedStatus = new StringLookupBinding_c();

    private SingleSelectionBinding_c m_selection = new SingleSelectionBinding_c();

    private ExpanderBinding_c m_rootDisplayGroup = new ExpanderBinding_c();
  }
}
