/*
 * Binds the sketch-fillet command page to SketchFilletPacket_c. A packet-specific MainDisplayGroup
 * is paired with a RootDisplayGroup tied to the CoreProfile_c packet. The list of entities to
 * fillet feeds FilletEntArray, the radius is the only numeric binding, and the other options are
 * boolean flags on the packet. FilletDisplayGroup and ParametersDisplayGroup are linked to
 * registry keys instead of packet fields.
 */
using Controls;
using UiBase;
using CmdInterface;
using IxreLor;
using SketchOperation;

namespace SketchUI
{
  public class SketchFilletUi_c : SelectionUserInterface_c
  {
    public SketchFilletUi_c(SketchFilletOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler) : base(operation, selectionInterface, envCoupler)
    {
      this.PageTitleKey = "SketchFilletWin_c.CommandTitle";
    }

    [PacketGroup(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    public BoolBinding_c RootDisplayGroup
    {
      get
      {
        return this.m_rootDisplayGroup;
      }
    }

    /// <summary>
    /// The modal container and the fillet packet group are attached to this group, not to the root,
    /// which names only the CoreProfile_c group.
    /// </summary>
    [ModalGroupContainer(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    [PacketGroup(typeof(ProfileRequest_c.SketchFilletPacket_c), "ActivePacket")]
    public BoolBinding_c MainDisplayGroup
    {
      get
      {
        return this.m_mainDisplayGroup;
      }
    }

    /// <summary>
    /// Tied to the registry key ShowFillet rather than to a packet path, so it names no
    /// ActivePacket field.
    /// </summary>
    [RegistryParameter("ProfileRequest_c.SketchFilletPacket_c", "ShowFillet")]
    public BoolBinding_c FilletDisplayGroup
    {
      get
      {
        return this.m_filletDisplayGroup;
      }
    }

    /// <summary>
    /// Exposed as FilletList, not SelectionList. Any code that looks up bindings by name, as the
    /// convert-entities page does, must use this name.
    /// </summary>
    [FocusFirst]
    [ModelWrapperList(typeof(ProfileRequest_c.SketchFilletPacket_c), "ActivePacket.FilletEntArray", 1)]
    public MultipleSelectionBinding_c FilletList
    {
      get
      {
        return this.m_selection;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.SketchFilletPacket_c), "ActivePacket.ShowVirtualIntersections")]
    public BoolBinding_c ShowVirtualIntersections
    {
      get
      {
        return this.m_showVirtualIntersections;
      }
    }

    [RegistryParameter("ProfileRequest_c.SketchFilletPacket_c", "ParametersDisplayGroup")]
    public BoolBinding_c ParametersDisplayGroup
    {
      get
      {
        return this.m_parametersDisplayGroup;
      }
    }

    /// <summary>
    /// The only DoubleBinding_c on the page, mapped to ActivePacket.FilletRadius.
    /// </summary>
    [ModelParameter(typeof(ProfileRequest_c.SketchFilletPacket_c), "ActivePacket.FilletRadius")]
    public DoubleBinding_c FilletRadius
    {
      get
      {
        return this.m_filletRadius;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.SketchFilletPacket_c), "ActivePacket.KeepConstrainedCorners")]
    public BoolBinding_c KeepConstrainedCorners
    {
      get
      {
        return this.m_keepConstrainedCorners;
      }
    }

    [ModelParameter(typeof(ProfileRequest_c.SketchFilletPacket_c), "ActivePacket.DimensionEachFillet")]
    public BoolBinding_c DimensionEachFillet
    {
      get
      {
        return this.m_dimensionEachFillet;
      }
    }

    private MultipleSelectionBinding_c m_selection = new MultipleSelectionBinding_c();

    private BoolBinding_c m_rootDisplayGroup = new BoolBinding_c();

    private BoolBinding_c m_mainDisplayGroup = new BoolBinding_c();

    private BoolBinding_c m_filletDisplayGroup = new BoolBinding_c();

    private BoolBinding_c m_showVirtualIntersections = new BoolBinding_c();

    private BoolBinding_c m_parametersDisplayGroup = new BoolBinding_c();

    private DoubleBinding_c m_filletRadius = new DoubleBinding_c();

    private BoolBinding_c m_keepConstrainedCorners = new BoolBinding_c();

    private BoolBinding_c m_dimensionEachFillet = new BoolBinding_c();
  }
}
