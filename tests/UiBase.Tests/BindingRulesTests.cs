/*
 * Exercises the attribute-driven binding layer of SelectionUserInterface_c on two panels. Each
 * control property carries attributes that name a packet type and a dotted path into the request.
 * UpdateAttributeNodesFromRequest must be called with the root packet before the controls reflect
 * or change anything. The tests push values both ways between controls and packet properties and
 * check activation and visibility that depend on other packet values. They also switch a
 * sub-packet type from a combo box, route selections into a packet property, save and restore
 * marked parameters through the registry, and check that OnOk refuses an invalid packet.
 */
using Controls;
using IxreLor;
using UiBase;
using Xunit;
using DeleteFace = IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c;
using Extrusion = IxreLor.ExtrusionRequest_c.ExtrusionPacket_c;

// The panels below carry the attributes of the delete-face and extrude panels (016), over
// packets of the real requests.
class DeleteFacePanel : SelectionUserInterface_c
{
    /// <summary>
    /// All three base arguments are null; the tests drive the panel only through its bindings and
    /// callbacks.
    /// </summary>
    public DeleteFacePanel() : base(null, null, null) { }

    /// <summary>
    /// Each property returns the same binding object every time, so setting state on a returned
    /// binding changes the panel's control.
    /// </summary>
    BoolBinding_c m_root = new BoolBinding_c(), m_main = new BoolBinding_c(), m_tangent = new BoolBinding_c(), m_preview = new BoolBinding_c();
    RadioValueBinding_c m_delete = new RadioValueBinding_c(), m_patch = new RadioValueBinding_c(), m_fill = new RadioValueBinding_c();

    [PacketGroup(typeof(DeleteFaceRequest_c.CoreDeleteFace_c), "ActivePacket")]
    public BoolBinding_c RootDisplayGroup { get { return m_root; } }

    [ModalGroupContainer(typeof(DeleteFaceRequest_c.CoreDeleteFace_c), "ActivePacket")]
    [PacketGroup(typeof(DeleteFace), "ActivePacket")]
    public BoolBinding_c MainDisplayGroup { get { return m_main; } }

    /// <summary>
    /// The three radio buttons share the Refill path and carry the values 0, 1 and 2. Checking a
    /// radio writes its value, and the radio whose value matches Refill shows as checked.
    /// </summary>
    [ModelParameterValue(typeof(DeleteFace), "ActivePacket.Refill", 0)]
    public RadioValueBinding_c DeleteButton { get { return m_delete; } }

    /// <summary>
    /// Active only while SelectionHasMeshFace is false, and hidden rather than disabled otherwise;
    /// the first test shows that a mesh-face selection switches this button off.
    /// </summary>
    [InactiveState(InactiveState_e.Hide)]
    [ActivationDependencyBool(typeof(DeleteFace), "ActivePacket.SelectionHasMeshFace", false)]
    [ModelParameterValue(typeof(DeleteFace), "ActivePacket.Refill", 1)]
    public RadioValueBinding_c DeletePatchButton { get { return m_patch; } }

    [ModelParameterValue(typeof(DeleteFace), "ActivePacket.Refill", 2)]
    public RadioValueBinding_c DeleteFillButton { get { return m_fill; } }

    /// <summary>
    /// Active only when Refill is 2. WriteOnly stores the value to the registry on save but does
    /// not restore it, as the registry test checks.
    /// </summary>
    [InactiveState(InactiveState_e.Hide)]
    [ActivationDependencyInt(typeof(DeleteFace), "ActivePacket.Refill", 2)]
    [RegistryParameter("UiBaseTests.DeleteFacePanel", "ActivePacket.TangentFillType", RegistryUsage_e.WriteOnly)]
    [ModelParameter(typeof(DeleteFace), "ActivePacket.TangentFillType")]
    public BoolBinding_c TangentFillCheckbox { get { return m_tangent; } }

    /// <summary>
    /// Active when Refill is 1 or 2. Data usage both saves the value and restores it into the
    /// control and the packet.
    /// </summary>
    [InactiveState(InactiveState_e.Hide)]
    [ActivationDependencyRange(typeof(DeleteFace), "ActivePacket.Refill", new int[] { 1, 2 })]
    [RegistryParameter("UiBaseTests.DeleteFacePanel", "ActivePacket.ShowPreview", RegistryUsage_e.Data)]
    [ModelParameter(typeof(DeleteFace), "ActivePacket.ShowPreview")]
    public BoolBinding_c ShowPreviewCheckbox { get { return m_preview; } }

    public static DeleteFaceRequest_c.CoreDeleteFace_c NewPacket()
    {
        DeleteFaceRequest_c.CoreDeleteFace_c packet = new DeleteFaceRequest_c.CoreDeleteFace_c();
        // The packet is initialized before it is returned; the null and 0 arguments are passed as
        // they stand.
        packet.Initialize(null, 0);
        return packet;
    }
}

class ExtrudePanel : SelectionUserInterface_c
{
    public ExtrudePanel() : base(null, null, null) { }

    ComboBoxBinding_c m_endSpec = new ComboBoxBinding_c();
    DoubleBinding_c m_distance = new DoubleBinding_c();

    /// <summary>
    /// The combo box lists subtypes of EndSpecification_c for the EndSpecification1 slot, and
    /// choosing one puts an object of that type into the packet; the base type itself is not among
    /// the items, as the test checks.
    /// </summary>
    [ModalGroupContainer(typeof(Extrusion), "EndSpecification1")]
    [PacketGroupAllSubTypesAttr(typeof(Extrusion.EndSpecification_c), "EndSpecification1")]
    public ComboBoxBinding_c EndSpec1ComboBox { get { return m_endSpec; } }

    /// <summary>
    /// Bound to BlindEndSpec_c only, so while the end has another type the control is collapsed
    /// rather than disabled.
    /// </summary>
    [InactiveState(InactiveState_e.Hide)]
    [ModelParameter(typeof(Extrusion.BlindEndSpec_c), "EndSpecification1.Distance")]
    public DoubleBinding_c EndSpec1Distance { get { return m_distance; } }

    SingleSelectionBinding_c m_geometry = new SingleSelectionBinding_c();

    /// <summary>
    /// Accepts point entities into EndSpecification1.Point while the end is a ToPointEndSpec_c; the
    /// same 3 appears in the handles the selection test passes in.
    /// </summary>
    [FocusFirst]
    [InactiveState(InactiveState_e.Disable)]
    [ModelWrapper(typeof(Extrusion.ToPointEndSpec_c), "EndSpecification1.Point", 3)]
    public SingleSelectionBinding_c EndSpec1GeomSel { get { return m_geometry; } }
}

public class BindingRulesTests
{
    [Fact]
    public void ControlValuesReachTheirPacketPathsAndComeBack()
    {
        DeleteFaceRequest_c.CoreDeleteFace_c root = DeleteFacePanel.NewPacket();
        DeleteFace packet = (DeleteFace)root.ActivePacket;
        // Refill 2 selects delete-and-fill, which the asserts below see as the fill radio checked
        // and the tangent box enabled.
        packet.Refill = 2;
        packet.TangentFillType = true;
        DeleteFacePanel ui = new DeleteFacePanel();
        ui.UpdateAttributeNodesFromRequest(root);

        Assert.True(ui.DeleteFillButton.IsChecked);
        Assert.False(ui.DeleteButton.IsChecked);
        Assert.True(ui.TangentFillCheckbox.IsChecked && ui.TangentFillCheckbox.Enabled);
        // The root group node's packet attribute must hold the very object passed in.
        Assert.Same(root, ui.RootGroupNode.RootPacketAttribute().DataPacket);

        // A radio writes its value; the controls depending on it follow.
        ui.DeletePatchButton.IsChecked = true;
        // Checking the patch radio writes 1 to Refill, which deactivates the tangent box (it needs
        // 2) and activates the preview box (it needs 1 or 2).
        Assert.Equal(1, packet.Refill);
        Assert.False(ui.TangentFillCheckbox.Enabled);
        Assert.True(ui.ShowPreviewCheckbox.Enabled);
        ui.ShowPreviewCheckbox.IsChecked = true;
        Assert.True(packet.ShowPreview);

        // The packet changes itself (a mesh face clears delete-and-patch): the page follows.
        packet.SelectionHasMeshFace = true;
        // Setting SelectionHasMeshFace makes the packet itself reset Refill from 1 to 0, and the
        // page follows without another UpdateAttributeNodesFromRequest call.
        Assert.Equal(0, packet.Refill);
        Assert.True(ui.DeleteButton.IsChecked);
        Assert.False(ui.DeletePatchButton.IsChecked || ui.DeletePatchButton.Enabled);
        Assert.False(ui.ShowPreviewCheckbox.Enabled);
    }

    [Fact]
    public void ChoosingASubPacketTypeSwitchesThePacketAndItsControls()
    {
        ExtrusionRequest_c.CoreExtrusion_c root = new ExtrusionRequest_c.CoreExtrusion_c();
        Extrusion packet = new Extrusion();
        root.ActivePacket = packet;
        // The end spec is set before the panel is bound, so the combo box starts on the point
        // type.
        packet.EndSpecification1 = new Extrusion.ToPointEndSpec_c();
        ExtrudePanel ui = new ExtrudePanel();
        ui.UpdateAttributeNodesFromRequest(root);

        Assert.Equal(typeof(Extrusion.ToPointEndSpec_c), ui.EndSpec1ComboBox.SelectedValue);
        // Collapsed because the distance control is tied to BlindEndSpec_c while the current end
        // is a ToPointEndSpec_c.
        Assert.Equal(UiAttribute.Collapsed, ui.EndSpec1Distance.VisibleState);
        Assert.DoesNotContain(typeof(Extrusion.EndSpecification_c), ui.EndSpec1ComboBox.ItemValues);

        // Selecting by index into ItemValues makes the panel put a BlindEndSpec_c into the packet,
        // after which the distance control becomes visible.
        ui.EndSpec1ComboBox.ComboBoxIndex = ui.EndSpec1ComboBox.ItemValues.IndexOf(typeof(Extrusion.BlindEndSpec_c));
        Assert.IsType<Extrusion.BlindEndSpec_c>(packet.EndSpecification1);
        Assert.Equal(UiAttribute.Visible, ui.EndSpec1Distance.VisibleState);

        ui.EndSpec1Distance.Value = "0.25";
        Assert.Equal(0.25, ((Extrusion.BlindEndSpec_c)packet.EndSpecification1).Distance);
        // Text that does not parse as a number leaves the packet's Distance at its last good
        // value, 0.25.
        ui.EndSpec1Distance.Value = "not a number";
        Assert.Equal(0.25, ((Extrusion.BlindEndSpec_c)packet.EndSpecification1).Distance);
    }

    [Fact]
    public void SelectionsFillTheirListAndItsPacketProperty()
    {
        ExtrusionRequest_c.CoreExtrusion_c root = new ExtrusionRequest_c.CoreExtrusion_c();
        Extrusion packet = new Extrusion();
        root.ActivePacket = packet;
        Extrusion.ToPointEndSpec_c end = new Extrusion.ToPointEndSpec_c();
        packet.EndSpecification1 = end;
        ExtrudePanel ui = new ExtrudePanel();
        ui.UpdateAttributeNodesFromRequest(root);

        Assert.True(ui.EndSpec1GeomSel.Enabled);
        // The filter admits the point wrapper type and rejects the line wrapper type.
        Assert.True(ui.OnFilterSelection(new CmdInterface.EntityHitHandle_c(typeof(PointWrapper_w))));
        Assert.False(ui.OnFilterSelection(new CmdInterface.EntityHitHandle_c(typeof(LineWrapper_w))));

        PointWrapper_w first = new PointWrapper_w(), second = new PointWrapper_w();
        CmdInterface.SelectionHandleList_c deselect = new CmdInterface.SelectionHandleList_c();
        // The accepted selection is written straight into the end spec's Point.
        Assert.True(ui.OnNewSelection(new Handle(first, 3), deselect));
        Assert.Same(first, end.Point);

        // A single list gives up its object for the next one.
        Assert.True(ui.OnNewSelection(new Handle(second, 3), deselect));
        Assert.Same(second, end.Point);
        // The object that was replaced goes into the deselect list, and only one current selection
        // remains.
        Assert.Same(first, deselect[0].CoreWrapper);
        Assert.Single(ui.getCurrentSelections());

        // Clearing the selection also sets Point back to null.
        ui.preClearSelect();
        Assert.Null(end.Point);
    }

    [Fact]
    public void MarkedParametersAreSavedAndRestoredThroughTheRegistry()
    {
        // The keys use the same section and path strings as the RegistryParameter attributes, so
        // they read what the panel writes.
        RegistryEnvironmentKey_c preview = new RegistryEnvironmentKey_c("UiBaseTests.DeleteFacePanel", "ActivePacket.ShowPreview");
        RegistryEnvironmentKey_c tangent = new RegistryEnvironmentKey_c("UiBaseTests.DeleteFacePanel", "ActivePacket.TangentFillType");
        DeleteFacePanel first = new DeleteFacePanel();
        DeleteFaceRequest_c.CoreDeleteFace_c root = DeleteFacePanel.NewPacket();
        ((DeleteFace)root.ActivePacket).Refill = 2;
        first.UpdateAttributeNodesFromRequest(root);
        first.ShowPreviewCheckbox.IsChecked = true;
        first.TangentFillCheckbox.IsChecked = true;
        first.TransferSettingsToRegistry();
        // Boolean values are stored in their string form, "True".
        Assert.Equal("True", preview.GetValue());
        Assert.Equal("True", tangent.GetValue());

        // Data is restored into the control and the packet; WriteOnly is only saved.
        DeleteFacePanel second = new DeleteFacePanel();
        DeleteFaceRequest_c.CoreDeleteFace_c fresh = DeleteFacePanel.NewPacket();
        second.UpdateAttributeNodesFromRequest(fresh);
        second.TransferSettingsFromRegistry();
        Assert.True(second.ShowPreviewCheckbox.IsChecked);
        Assert.True(((DeleteFace)fresh.ActivePacket).ShowPreview);
        // The WriteOnly tangent value was saved but is not loaded, so the new panel's box stays
        // unchecked even though the registry holds True.
        Assert.False(second.TangentFillCheckbox.IsChecked);

        // A UI that does not use saved settings restores nothing.
        DeleteFacePanel third = new DeleteFacePanel();
        // Set before binding and transferring, so TransferSettingsFromRegistry does not apply the
        // values the panel above saved.
        third.UseAutoSavedSettings = false;
        third.UpdateAttributeNodesFromRequest(DeleteFacePanel.NewPacket());
        third.TransferSettingsFromRegistry();
        Assert.False(third.ShowPreviewCheckbox.IsChecked);

    }

    [Fact]
    public void OkRefusesAnInvalidPacketAndKeepsItsStatus()
    {
        DeleteFacePanel ui = new DeleteFacePanel();
        ui.UpdateAttributeNodesFromRequest(DeleteFacePanel.NewPacket());
        // A fresh packet fails validation, so OnOk leaves OperationComplete false and keeps the
        // status whose resource key is checked below.
        ui.OnOk();
        Assert.False(ui.OperationComplete);
        Assert.Equal("DeleteFace_selectFace", ui.LastStatus.ResourceKey);
        Assert.False(ui.RootGroupNode.RootPacketAttribute().HasValidValue());
    }
}
