/*
 * Presents the convert-entities command as a selection page whose controls are tied, through
 * attributes, to fields of the active ConvertEntitiesPacket_c or CoreProfile_c packet. The
 * constructor sets the title key, turns off auto-saved settings, reads the pin state from the
 * environment, and gives the selection list the inference attribute declared on its own property.
 * The overrides then change base behaviour: the pin state is written to both the settings and the
 * command coupler, packets are not recorded during pre-select, and a packet's core status is
 * cleared before a data change is passed on.
 */
using System.Reflection;
using Controls;
using UiBase;
using CmdInterface;
using IxreLor;
using SketchOperation;
using CoreInterface;

namespace SketchUI
{
  public class ConvertEntitiesUi_c : SelectionUserInterface_c
  {
    public ConvertEntitiesUi_c(ConvertEntitiesOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler) : base(operation, selectionInterface, envCoupler)
    {
      this.PageTitleKey = "ConvertEntitiesWin_c.CommandTitle";
      this.UseAutoSavedSettings = false;
      // The pin state comes from the ConvertEntities_opts dialog entries, not from auto-saved
      // settings, which are switched off just above.
      this.IsPinned = envCoupler.GetBoolDlgEntry("ConvertEntities_opts", "pin");
      // Field initializers run before the base constructor, so SelectionList already holds its
      // binding here. The lookup by name can still return null, and in that case no inference
      // engine is set.
      BindingNode_c bindingNode = this.Binding("SelectionList");
      if (bindingNode != null)
      {
        PropertyInfo property = bindingNode.Property;
        UiAttribute uiAttribute = this.FindAttribute(property, "ConvertEntityInferenceEngine");
        if (uiAttribute is ConvertEntityInferenceEngine)
        {
          this.SelectionList.SelectionInferenceEngine = (uiAttribute as SelectionInferenceAttribute);
        }
      }
    }

    public override bool initPinned()
    {
      // The flag is stored under PinKey first and then copied to the command coupler, so both hold
      // the same value as the one returned.
      base.SettingsCoupler.SetBool(base.PinKey, base.PinnedFlag);
      base.Operation.CommandCoupler.PinState = base.PinnedFlag;
      return base.PinnedFlag;
    }

    public override bool IsChainChecked()
    {
      return this.Chain.IsChecked;
    }

    public override string GetStatusPrompt()
    {
      return base.FindStringResource("ConvertEntities_Selection_ToolTip");
    }

    public override void RecordPacket(DataPacket_c packet)
    {
      // Packets that arrive during pre-select are dropped, so only packets from outside that phase
      // reach the base recording.
      if (!base.IsInPreSelect)
      {
        base.RecordPacket(packet);
      }
    }

    public override void dataChanged(PacketGroupAttribute sender, string corePropertyChanged)
    {
      // Each level is null-checked. Status is cleared only when an active packet exists, but the
      // base handler runs in every case.
      if (sender != null && sender.DataPacket != null && sender.DataPacket.ActivePacket != null)
      {
        sender.DataPacket.CoreStatus = null;
      }
      base.dataChanged(sender, corePropertyChanged);
    }

    [ModalGroupContainer(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    [ManipulatorValue(typeof(ProfileRequest_c.ConvertEntitiesPacket_c), typeof(MultipleConvertEntityWrapper_w), "ActivePacket.ConvertEntArray", "ActivePacket.ConvertEntArray.Loop")]
    [Manipulator(typeof(ProfileRequest_c.ConvertEntitiesPacket_c), "ActivePacket.ConvertEntArray")]
    public MultipleManipulatorBinding_c LoopCallouts
    {
      get
      {
        return this.m_loopArrow;
      }
    }

    [FocusFirst]
    [ModelWrapperList(typeof(ProfileRequest_c.ConvertEntitiesPacket_c), "ActivePacket.ConvertEntArray", 1)]
    [PacketGroup(typeof(ProfileRequest_c.ConvertEntitiesPacket_c), "ActivePacket")]
    [ConvertEntityInferenceEngine]
    [StatusBar("ConvertEntities_Selection_ToolTip")]
    [PreventDeselect]
    public MultipleSelectionBinding_c SelectionList
    {
      get
      {
        return this.m_selection;
      }
    }

    [InactiveState(InactiveState_e.Hidden)]
    [ModelParameter(typeof(ProfileRequest_c.ConvertEntitiesPacket_c), "ActivePacket.Chain")]
    public BoolBinding_c Chain
    {
      get
      {
        return this.m_Chain;
      }
    }

    [SettingsParameter(typeof(ProfileRequest_c.ConvertEntitiesPacket_c), "ShowSelections", SettingsUsage_e.Use)]
    [PacketGroup(typeof(ProfileRequest_c.CoreProfile_c), "ActivePacket")]
    public ExpanderBinding_c RootDisplayGroup
    {
      get
      {
        return this.m_rootDisplayGroup;
      }
    }

    public override bool UsesConfirmationCursor()
    {
      return true;
    }

    private MultipleSelectionBinding_c m_selection = new MultipleSelectionBinding_c();

    private ExpanderBinding_c m_rootDisplayGroup = new ExpanderBinding_c();

    private BoolBinding_c m_Chain = new BoolBinding_c();

    private MultipleManipulatorBinding_c m_loopArrow = new MultipleManipulatorBinding_c();
  }
}
