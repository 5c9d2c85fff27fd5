/*
 * Runs the hem and convert-to-sheet-metal commands through TestCoupler, with HemPanel and
 * ConvertPanel as their user interfaces, and checks what the page's bindings write into the
 * request packets. Each binding's attributes tie it to a packet type and path: radio buttons and
 * combo boxes choose subpackets, and the other bindings write model parameters. Dependency
 * attributes enable the other bindings or show them according to the chosen subpacket. Start
 * builds the command on a shared temporary part and starts its operation. Each test then sets
 * controls, calls OnOk and checks the coupler's record, modification count and feature; the
 * convert test also reads the values back through a new request.
 */
using CmdInterface;
using Controls;
using IxreLor;
using SheetMetalCoupling;
using SheetMetalOperation;
using Xunit;
using Main = IxreLor.HemRequest_c.HemMainPacket_c;
using BendRip = IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c;

// Controls of 041's HemUi_c with its attributes (HemUi_c and SolidToSheetMetalUi_c override WPF
// button handlers, which keeps them from loading here).
class HemPanel : UiBase.SelectionUserInterface_c
{
    /// <summary>
    /// Built by the user interface manager from HemPanelContext; the constructor passes the
    /// operation and couplers to the base selection UI.
    /// </summary>
    public HemPanel(HemOperation_c operation, ISelectionsCoupler sel, IEnvironmentCoupler env) : base(operation, sel, env) { }

    BoolBinding_c m_root = new BoolBinding_c(), m_main = new BoolBinding_c();
    /// <summary>
    /// RipHem and ExtendHem are separate bindings that both write CustomReliefPacket.RipOrExtend,
    /// so checking one clears the other, as the test asserts.
    /// </summary>
    RadioValueBinding_c m_closed = new RadioValueBinding_c(), m_open = new RadioValueBinding_c(), m_rip = new RadioValueBinding_c(), m_extend = new RadioValueBinding_c();
    DoubleBinding_c m_length = new DoubleBinding_c(), m_kfactor = new DoubleBinding_c();
    /// <summary>
    /// Both fields are declared as ComboBoxBinding_c but built as ComboBoxValueBinding_c, whose
    /// ItemValues the test reads as subpacket types.
    /// </summary>
    ComboBoxBinding_c m_allowance = new ComboBoxValueBinding_c(), m_relief = new ComboBoxValueBinding_c();

    [PacketGroup(typeof(HemRequest_c.HemRootPacket_c), "ActivePacket")]
    public BoolBinding_c RootDisplayGroup { get { return m_root; } }

    [ModalGroupContainer(typeof(HemRequest_c.HemRootPacket_c), "ActivePacket")]
    [PacketGroup(typeof(Main), "ActivePacket")]
    public BoolBinding_c MainDisplayGroup { get { return m_main; } }

    /// <summary>
    /// The closed and open buttons choose the subtype of TypeSizeSubPacket; closeLength only writes
    /// when closedType_c is chosen.
    /// </summary>
    [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
    [PacketGroup(typeof(Main.closedType_c), "TypeSizeSubPacket")]
    public RadioValueBinding_c HEMClosed { get { return m_closed; } }

    [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
    [PacketGroup(typeof(Main.openType_c), "TypeSizeSubPacket")]
    public RadioValueBinding_c HEMOpen { get { return m_open; } }

    [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
    [ModelParameter(typeof(Main.closedType_c), "TypeSizeSubPacket.HemCloseLength")]
    public DoubleBinding_c closeLength { get { return m_length; } }

    /// <summary>
    /// The combo lists every subtype of TableSubPacket. It adds the gauge table entry only while
    /// TableSubPacket.HasGaugeTable is true, which is why the test sees a sixth item only after
    /// setting that flag and refreshing.
    /// </summary>
    [ModalGroupContainer(typeof(Main), "TableSubPacket")]
    [ActivationDependencyComboBox(typeof(Main.TableSubPacket_c), "TableSubPacket.HasGaugeTable", "HemRequest_c.HemMainPacket_c.HemBendGaugeTable_c", true)]
    [PacketGroupAllSubTypesAttr(typeof(Main.TableSubPacket_c), "TableSubPacket")]
    public ComboBoxBinding_c BendAllowanceType { get { return m_allowance; } }

    /// <summary>
    /// Shown only while TableSubPacket is a HemKFactor_c, and writes its KFactor.
    /// </summary>
    [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
    [PacketBasedVisibilityDependency(typeof(Main), "TableSubPacket", typeof(Main.HemKFactor_c))]
    [ModelParameter(typeof(Main.HemKFactor_c), "TableSubPacket.KFactor")]
    public DoubleBinding_c hemKfatorval { get { return m_kfactor; } }

    [ModalGroupContainer(typeof(Main), "CustomReliefPacket")]
    [PacketGroupAllSubTypesAttr(typeof(Main.CustomReliefPacket_c), "CustomReliefPacket")]
    public ComboBoxBinding_c CustomReliefType { get { return m_relief; } }

    /// <summary>
    /// Visible only while the custom relief is a TearReliefSubPacket_c; each button writes its own
    /// enum value into RipOrExtend.
    /// </summary>
    [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
    [PacketBasedVisibilityDependency(typeof(Main), "CustomReliefPacket", typeof(Main.TearReliefSubPacket_c))]
    [ModelParameterValue(typeof(Main.TearReliefSubPacket_c), "CustomReliefPacket.RipOrExtend", (int)Main.TearReliefSubPacket_c.HemRipExtendAction_e.kRip)]
    public RadioValueBinding_c RipHem { get { return m_rip; } }

    [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
    [PacketBasedVisibilityDependency(typeof(Main), "CustomReliefPacket", typeof(Main.TearReliefSubPacket_c))]
    [ModelParameterValue(typeof(Main.TearReliefSubPacket_c), "CustomReliefPacket.RipOrExtend", (int)Main.TearReliefSubPacket_c.HemRipExtendAction_e.kExtend)]
    public RadioValueBinding_c ExtendHem { get { return m_extend; } }
}

// Controls of 041's SolidToSheetMetalUi_c with its attributes.
class ConvertPanel : UiBase.SelectionUserInterface_c
{
    /// <summary>
    /// Built by the user interface manager from ConvertPanelContext.
    /// </summary>
    public ConvertPanel(SolidToSheetMetalOperation_c operation, ISelectionsCoupler sel, IEnvironmentCoupler env) : base(operation, sel, env) { }

    BoolBinding_c m_root = new BoolBinding_c(), m_main = new BoolBinding_c(), m_reverse = new BoolBinding_c();
    DoubleBinding_c m_thickness = new DoubleBinding_c(), m_radius = new DoubleBinding_c();

    [PacketGroup(typeof(SolidToSheetMetalRequest_c.CoreSolidToSheetmetal_c), "ActivePacket")]
    public BoolBinding_c RootDisplayGroup { get { return m_root; } }

    [ModalGroupContainer(typeof(SolidToSheetMetalRequest_c.CoreSolidToSheetmetal_c), "ActivePacket")]
    [PacketGroup(typeof(BendRip), "ActivePacket")]
    public BoolBinding_c MainDisplayGroup { get { return m_main; } }

    /// <summary>
    /// Thickness, reverse direction and radius all write directly to fields of the active
    /// BendRipMainPacket_c.
    /// </summary>
    [ModelParameter(typeof(BendRip), "ActivePacket.SheetThickness")]
    public DoubleBinding_c SheetThickness { get { return m_thickness; } }

    [ModelParameter(typeof(BendRip), "ActivePacket.ReverseThickness")]
    public BoolBinding_c ReverseThicknessDir { get { return m_reverse; } }

    /// <summary>
    /// DefaultBendRadius is disabled while ShowGaugeRadius is true, because the dependency's
    /// enabling value is false.
    /// </summary>
    [InactiveState(InactiveState_e.Disable)]
    [ActivationDependencyBool(typeof(BendRip), "ActivePacket.ShowGaugeRadius", false)]
    [ModelParameter(typeof(BendRip), "ActivePacket.DefaultRadius")]
    public DoubleBinding_c DefaultBendRadius { get { return m_radius; } }
}

// The commands' contexts with the test panels in place of 041's user interfaces.
class HemPanelContext : HemCmdContext_c { public override System.Type UserInterfaceType => typeof(HemPanel); }
/// <summary>
/// Overriding UserInterfaceType makes each command's coupler build the test panel instead of its
/// own user interface.
/// </summary>
class ConvertPanelContext : SolidToSheetMetalCmdContext_c { public override System.Type UserInterfaceType => typeof(ConvertPanel); }

/// <summary>
/// The sheet-metal commands as the host starts them: the coupler builds the operation and the UI
/// from the command's context, the page's controls fill the packet, and OK applies it through the
/// request.
/// </summary>
public unsafe class SheetMetalCommandTests
{
    /// <summary>
    /// One temporary part file is shared by every test; its model supplies the component, and the
    /// units in which page values are entered.
    /// </summary>
    static readonly DocRequest_c s_part = new DocRequest_c(System.IO.Path.GetTempFileName());

    /// <summary>
    /// Passing edited as null creates a new feature; a non-null feature makes the coupler add it to
    /// the operation's arguments as an edit.
    /// </summary>
    static TestCoupler Start<TUi>(CouplingBase.CmdContext_c context, CoreFeature_c edited, out TUi ui) where TUi : UiBase.UserInterface_c
    {
        TestCoupler coupler = TestCoupler.Start(context, new CoreComponent_c(s_part.Model.Model), edited);
        ui = (TUi)coupler.Ui;
        // The operation is started before returning, so callers can read ui.Packet at once.
        ui.Operation.startOperation();
        return coupler;
    }

    [Fact]
    public void HemAppliesTheTypeBendAllowanceAndReliefChosenOnItsPage()
    {
        TestCoupler coupler = Start(new HemPanelContext(), null, out HemPanel ui);
        // The main packet is read once; later bindings change its subpackets, not the packet
        // object itself.
        Main packet = (Main)ui.Packet.ActivePacket;

        // The methods in the order HemUi_c maps the request's bend allowance method to (K-factor
        // 0, bend table 1, calculation table 2, allowance 3, deduction 4); the gauge table only
        // while the part has one.
        ui.BendAllowanceType.ComboBoxIndex = 0;
        // Index 0 selects the K-factor subpacket, and the test keeps this object to check the
        // value written later.
        Main.HemKFactor_c kFactor = Assert.IsType<Main.HemKFactor_c>(packet.TableSubPacket);
        Assert.Equal(new[] { typeof(Main.HemKFactor_c), typeof(Main.HemBendTable_c), typeof(Main.HemBendCalculationTable_c),
            typeof(Main.HemBendAllowance_c), typeof(Main.HemBendDeduction_c) }, ui.BendAllowanceType.ItemValues);
        Assert.True(ui.BendAllowanceType.Enabled);
        // Setting the flag alone does not change the combo; RefreshFromPacket rebuilds the items
        // and appends the gauge table at index 5, while the selection stays at 0.
        kFactor.HasGaugeTable = true;
        ui.RefreshFromPacket();
        Assert.Equal(typeof(Main.HemBendGaugeTable_c), ui.BendAllowanceType.ItemValues[5]);
        Assert.Equal(0, ui.BendAllowanceType.ComboBoxIndex);
        // The text "0.44" is parsed and stored unchanged, since a K-factor has no length unit.
        ui.hemKfatorval.Value = "0.44";
        Assert.Equal(0.44, kFactor.KFactor);

        ui.HEMClosed.IsChecked = true;
        // A length typed as 5 is stored as 0.005, a factor of 1000 between the page's unit and the
        // packet's.
        ui.closeLength.Value = "5";
        Assert.Equal(0.005, Assert.IsType<Main.closedType_c>(packet.TypeSizeSubPacket).HemCloseLength, 10);

        // Rip or extend belongs to a tear relief only.
        Assert.False(ui.ExtendHem.Enabled);
        // Choosing the tear relief by its index in ItemValues enables the rip and extend buttons,
        // which were disabled just before.
        ui.CustomReliefType.ComboBoxIndex = ui.CustomReliefType.ItemValues.IndexOf(typeof(Main.TearReliefSubPacket_c));
        ui.ExtendHem.IsChecked = true;
        Assert.Equal((int)Main.TearReliefSubPacket_c.HemRipExtendAction_e.kExtend, ((Main.TearReliefSubPacket_c)packet.CustomReliefPacket).RipOrExtend);
        Assert.False(ui.RipHem.IsChecked);

        // OnOk applies the packet; the coupler then holds the same packet object as the recorded
        // one, one modification and the new feature.
        ui.OnOk();
        Assert.True(ui.OperationComplete);
        Assert.Same(ui.Packet, coupler.Recorded);
        Assert.Equal(1, coupler.Modifications);
        Assert.NotNull(coupler.Feature);
    }

    [Fact]
    public void ConvertToSheetMetalWritesThePageValuesIntoTheFeature()
    {
        // Passing an existing feature makes Start open the command as an edit of it, so OK writes
        // into this feature rather than making a new one.
        CoreFeature_c feature = new CoreFeature_c((moFeature_c*)KernelObjects.New<moSolidToSheetMetal_c>());
        TestCoupler coupler = Start(new ConvertPanelContext(), feature, out ConvertPanel ui);
        // As in the hem test, 3 and 1.5 are typed in the page's unit and stored as 0.003 and
        // 0.0015.
        ui.SheetThickness.Value = "3";
        ui.DefaultBendRadius.Value = "1.5";
        ui.ReverseThicknessDir.IsChecked = true;
        ui.OnOk();
        Assert.True(ui.OperationComplete);
        Assert.Equal(1, coupler.Modifications);

        // Read back from the feature by a new edit.
        SolidToSheetMetalRequest_c request = new SolidToSheetMetalRequest_c(new CoreComponent_c(s_part.Model.Model), feature);
        // A new request built on the same feature fills its packet from the feature, which shows
        // that OK stored the values there.
        BendRip read = (BendRip)request.InitializePacket().ActivePacket;
        Assert.Equal(0.003, read.SheetThickness, 10);
        Assert.Equal(0.0015, read.DefaultRadius, 10);
        Assert.True(read.ReverseThickness);

        // The material's parameters: their kind, until they are dropped.
        Assert.False(request.bValidSMMaterial());
        request.makeSMMaterialData(1, "bend.btl");
        Assert.Equal(1, request.getSMMaterialParamType());
        // Each list holds one entry, so exactly one thickness range is described.
        request.makeSMMaterialThicknessRangeData(new System.Collections.Generic.List<int> { 0 }, new System.Collections.Generic.List<double> { 0.001 },
            new System.Collections.Generic.List<int> { 1 }, new System.Collections.Generic.List<double> { 0.005 }, new System.Collections.Generic.List<int> { 0 },
            new System.Collections.Generic.List<int> { 2 }, new System.Collections.Generic.List<double> { 0.4 });
        Assert.Equal(3, request.getSMMaterialParamType());
        // Deleting the material data makes bValidSMMaterial false again.
        request.deleteSMMaterialData();
        Assert.False(request.bValidSMMaterial());
    }
}
