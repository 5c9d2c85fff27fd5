/*
 * Binds the offset-entities command page to OffsetEntitiesPacket_c. The selection list fills
 * OffsetCurveArray, and five boolean bindings each map onto one packet flag: SelectChain,
 * AddDimensions, BiDirectional, MakeBaseConstruction and CapEnds. RootDisplayGroup places the page
 * under the CoreProfile_c packet. The class has no overrides, so all runtime behaviour comes from
 * SelectionUserInterface_c and the attributes.
 */
using Controls;
using UiBase;
using CmdInterface;
using SketchOperation;
using IxreLor;

namespace SketchUI
{
  public class OffsetEntitiesUi_c : SelectionUserInterface_c
  {
    public OffsetEntitiesUi_c(OffsetEntitiesOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler) : base(operation, selectionInterface, envCoupler)
    {
      this.PageTitleKey = "OffsetEntitiesWin_c.CommandTitle";
    }

    /// <summary>
    /// Here the root group is a BoolBinding_c, as on the fillet page, not an ExpanderBinding_c.
    /// </summary>
    [PacketGroup(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    public BoolBinding_c RootDisplayGroup
    {
      get
      {
        return this.m_rootDisplayGroup;
      }
    }

    /// <summary>
    /// This list has no PreventDeselect attribute, unlike the convert, jog and split pages.
    /// </summary>
    [FocusFirst]
    [ModalGroupContainer(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    [PacketGroup(typeof(ProfileRequest_c.OffsetEntitiesPacket_c), "ActivePacket")]
    [ModelWrapperList(typeof(ProfileRequest_c.OffsetEntitiesPacket_c), "ActivePacket.OffsetCurveArray", 1)]
    public MultipleSelectionBinding_c SelectionList
    {
      get
      {
        return this.m_selection;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.OffsetEntitiesPacket_c), "ActivePacket.SelectChain")]
    public BoolBinding_c SelectChain
    {
      get
      {
        return this.m_selectChain;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.OffsetEntitiesPacket_c), "ActivePacket.AddDimensions")]
    public BoolBinding_c AddDimensions
    {
      get
      {
        return this.m_addDimensions;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.OffsetEntitiesPacket_c), "ActivePacket.BiDirectional")]
    public BoolBinding_c BiDirectional
    {
      get
      {
        return this.m_biDirectional;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.OffsetEntitiesPacket_c), "ActivePacket.MakeBaseConstruction")]
    public BoolBinding_c MakeBaseConstruction
    {
      get
      {
        return this.m_makeBaseConstruction;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.OffsetEntitiesPacket_c), "ActivePacket.CapEnds")]
    public BoolBinding_c CapEnds
    {
      get
      {
        return this.m_capEnds;
      }
    }

    /// <summary>
    /// Each field is named after the packet flag it is bound to. Adding an option needs a field, a
    /// property and a ModelParameter path.
    /// </summary>
    private BoolBinding_c m_selectChain = new BoolBinding_c();

    private BoolBinding_c m_addDimensions = new BoolBinding_c();

    private BoolBinding_c m_biDirectional = new BoolBinding_c();

    private BoolBinding_c m_makeBaseConstruction = new BoolBinding_c();

    private BoolBinding_c m_capEnds = new BoolBinding_c();

    private MultipleSelectionBinding_c m_selection = new MultipleSelectionBinding_c();

    private BoolBinding_c m_rootDisplayGroup = new BoolBinding_c();
  }
}
