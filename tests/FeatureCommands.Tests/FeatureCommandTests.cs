/*
 * Drives the sphere, delete-face, revolve, extrude, 3DXML export and shrink-wrap commands against
 * a temporary part document. Start builds a TestCoupler on the document's model for a command
 * context, optionally for an existing feature, and calls startOperation so the user interface
 * shows the request's values. Each test sets controls, presses OK or Cancel, then checks the
 * coupler's counters and the packet. Lengths typed in the panel are millimetres and reach the
 * packet in metres, and angles go from degrees to radians. The constructor and Dispose open and
 * remove one part file per test instance.
 */
using System;
using System.IO;
using AsmFeatureCoupling;
using AsmFeatureOperation;
using AsmFeatureUI;
using CmdInterface;
using CouplingBase;
using FeatureCoupling;
using FeatureOperation;
using FeatureUI;
using IxreLor;
using Xunit;
using Extrusion = IxreLor.ExtrusionRequest_c.ExtrusionPacket_c;
using Revolve = IxreLor.RevolveRequest_c.MainRevolvePacket_c;

/// <summary>
/// The feature and assembly commands as the host starts them: the coupler's Init hands the
/// command's context to the user interface manager, which builds the context's operation and user
/// interface. The pages and the couplers of these commands are WPF types Mono does not load, so a
/// test coupler stands in for them (the page is left out); the packet is filled through the user
/// interface's bindings and OK applies it through the operation to its request.
/// </summary>
public unsafe class FeatureCommandTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates the file, and xUnit builds a new instance for each test, so tests
    /// never share a part.
    /// </summary>
    readonly string m_part = Path.GetTempFileName();
    readonly DocRequest_c m_doc;

    public FeatureCommandTests()
    {
        m_doc = new DocRequest_c(m_part);
    }

    public void Dispose()
    {
        // The document is closed before its file is deleted.
        m_doc.Close();
        File.Delete(m_part);
    }

    /// <summary>
    /// Passing an existing feature starts an edit of it rather than a creation.
    /// </summary>
    TestCoupler Start(CmdContext_c context, CoreFeature_c edited = null)
    {
        TestCoupler command = TestCoupler.Start(context, new CoreComponent_c(m_doc.Model.Model), edited);
        // Fills the user interface from the request before the test touches any control.
        command.Operation.startOperation();
        return command;
    }

    /// <summary>
    /// The inner cast makes ActivePacket a DataPacket_c, and the outer one throws
    /// InvalidCastException when the panel holds a different packet type.
    /// </summary>
    static T Active<T>(UiBase.UserInterface_c ui) where T : DataPacket_c => (T)(DataPacket_c)ui.Packet.ActivePacket;

    /// <summary>
    /// A finished command has completed its user interface, counted exactly one modification and
    /// released its block.
    /// </summary>
    static void AssertFinished(TestCoupler command)
    {
        Assert.True(command.Ui.OperationComplete);
        Assert.Equal(1, command.Modifications);
        Assert.Equal(0, command.Blocks);
    }

    [Fact]
    public void SphereRadiusFromThePanelGoesToTheKernelSphereAndAnEditChangesIt()
    {
        TestCoupler create = Start(new SphereCmdContext_c());
        SphereOperation_c operation = Assert.IsType<SphereOperation_c>(create.Operation);
        SphereUi_c ui = Assert.IsType<SphereUi_c>(create.Ui);
        Assert.True(operation.IsCreate());
        Assert.Equal("100.00mm", ui.Radius.Value);

        // A bare number is read as millimetres, so 25 becomes a radius of 0.025 m.
        ui.Radius.Value = "25";
        ui.OnOk();
        AssertFinished(create);
        // InitializePacket re-reads the request, so the value checked is the one apply wrote.
        Assert.Equal(0.025, ((SphereRequest_c.SimpleSphere_c)operation.Request.InitializePacket()).Radius, 10);

        TestCoupler edit = Start(new SphereCmdContext_c(), create.Feature);
        SphereUi_c editUi = (SphereUi_c)edit.Ui;
        Assert.False(edit.Operation.IsCreate());
        // The edit panel shows the stored 0.025 m back as "25.00mm".
        Assert.Equal("25.00mm", editUi.Radius.Value);
        editUi.Radius.Value = "40";
        editUi.OnOk();
        AssertFinished(edit);
        // Read through the creating operation's request, so the edit has reached the same sphere.
        Assert.Equal(0.04, ((SphereRequest_c.SimpleSphere_c)operation.Request.InitializePacket()).Radius, 10);
    }

    [Fact]
    public void SphereTooSmallIsRefusedAndTheCommandStaysOpen()
    {
        TestCoupler command = Start(new SphereCmdContext_c());
        SphereUi_c ui = (SphereUi_c)command.Ui;
        // 0.5 mm is below what the sphere accepts.
        ui.Radius.Value = "0.5";
        ui.OnOk();
        Assert.False(ui.OperationComplete);
        Assert.Equal(0, command.Modifications);
        // The refused command still holds its block, and no kernel feature was made.
        Assert.Equal(1, command.Blocks);
        Assert.True(((SphereOperation_c)command.Operation).FeatureRequest.Feature.Feature == null);
    }

    [Fact]
    public void DeleteFaceAppliesTheSelectedFacesAndFillChoice()
    {
        TestCoupler command = Start(new DeleteFaceCmdContext_c());
        Assert.IsType<DeleteFaceOperation_c>(command.Operation);
        FeatureWPF.DeleteFaceUi_c ui = Assert.IsType<FeatureWPF.DeleteFaceUi_c>(command.Ui);
        DeleteFaceRequest_c.ActualDeleteFacePacket_c packet = Active<DeleteFaceRequest_c.ActualDeleteFacePacket_c>(ui);

        FaceSurfaceWrapper_w face = new FaceSurfaceWrapper_w();
        // Any face wrapped in a handle serves as the selection, and the user interface accepts it.
        Assert.True(ui.OnNewSelection(new Handle(face, 1), new SelectionHandleList_c()));
        // Choosing delete-and-fill shows up in the packet as Refill 2.
        ui.DeleteFillButton.IsChecked = true;
        ui.TangentFillCheckbox.IsChecked = true;
        ui.OnOk();

        AssertFinished(command);
        Assert.Same(face, Assert.Single(packet.SingleFaceArray));
        Assert.Equal(2, packet.Refill);
        Assert.True(packet.TangentFillType);
    }

    [Fact]
    public void RevolveEndConditionAngleAndThinFeatureComeFromThePanel()
    {
        TestCoupler command = Start(new RevolveCmdContext_c());
        Assert.IsType<RevolveOperation_c>(command.Operation);
        RevolveUi_c ui = Assert.IsType<RevolveUi_c>(command.Ui);
        Revolve packet = Active<Revolve>(ui);

        // The index is found by the end-spec type, so the test does not depend on the combo box's
        // item order.
        ui.EndSpec1ComboBox.ComboBoxIndex = ui.EndSpec1ComboBox.ItemValues.IndexOf(typeof(Revolve.BlindEndSpec_c));
        ui.Angle1.Value = "90";
        ui.ThinFeatureCheckbox.IsChecked = true;
        ui.OnOk();

        AssertFinished(command);
        // 90 degrees in the panel becomes π/2 radians in the blind end spec.
        Assert.Equal(Math.PI / 2, Assert.IsType<Revolve.BlindEndSpec_c>(packet.RevolveEndSpec1).Angle, 10);
        Assert.True(packet.IsThinFeature);
    }

    /// <summary>
    /// The extrude panel holds a distance handle (a WPF-typed binding Mono cannot load), so the
    /// packet is filled as its controls do it: the combo boxes switch sub packets through the
    /// operation.
    /// </summary>
    [Fact]
    public void ExtrudeOperationAppliesTheChosenStartAndBlindEnd()
    {
        // Built by hand with a bare coupler, because the extrude panel cannot be created here.
        TestCoupler command = new TestCoupler();
        ExtrudeOperation_c operation = new ExtrudeOperation_c(command, new DefaultGraphicsCoupler_c(null), null, new CoreComponent_c(m_doc.Model.Model));
        ExtrusionRequest_c.CoreExtrusion_c root = (ExtrusionRequest_c.CoreExtrusion_c)operation.SetUiFromRequest();
        Extrusion packet = (Extrusion)root.ActivePacket;
        // A fresh extrusion has no start or end condition yet, so it does not validate.
        Assert.False(root.Validate(operation.Request));

        // switchPacketTypes replaces the sub packet held by the named property, as the combo box
        // does.
        operation.switchPacketTypes(packet, typeof(Extrusion).GetProperty("FromSpecification"), new Extrusion.SketchPlaneFromSpec_c(), "FromSpecification");
        Extrusion.BlindEndSpec_c end = new Extrusion.BlindEndSpec_c { Distance = 0.01, Dir = 1 };
        operation.switchPacketTypes(packet, typeof(Extrusion).GetProperty("EndSpecification1"), end, "EndSpecification1");
        Assert.True(root.Validate(operation.Request));
        // The switch resets the new end spec's Dir from 1 to 0.
        Assert.Equal(0, end.Dir);

        Assert.True(operation.finishOperation(root));
        Assert.Equal(1, command.Modifications);
    }

    [Fact]
    public void ExtrudeContextNamesTheExtrusionFeature()
    {
        Assert.Equal(typeof(moExtrusion_c), new ExtrusionCmdContext_c().FeatureType);
    }

    [Fact]
    public void SaveAs3DXMLFinishesThroughItsRequestOrCancelsTheCommand()
    {
        TestCoupler command = Start(new SaveAs3DXMLCmdContext_c());
        SaveAs3DXMLRequest_c request = Assert.IsType<SaveAs3DXMLRequest_c>(Assert.IsType<SaveAs3DXMLOperation_c>(command.Operation).Request);
        Assert.True(request.Model.Model == m_doc.Model.Model);
        SaveAs3DXMLUi_c ui = Assert.IsType<SaveAs3DXMLUi_c>(command.Ui);
        Assert.IsType<SaveAs3DXMLRequest_c.MainSaveAs3DXMLPacket_c>(ui.Packet.ActivePacket);
        // OK completes the export and releases the block; no modification count is checked.
        ui.OnOk();
        Assert.True(ui.OperationComplete);
        Assert.Equal(0, command.Blocks);

        command = Start(new SaveAs3DXMLCmdContext_c());
        command.Ui.OnCancel();
        // Cancel is passed to the coupler once.
        Assert.Equal(1, command.Cancels);
    }

    [Fact]
    public void ShrinkWrapThresholdsFollowPowerSelectAndReachThePacket()
    {
        TestCoupler command = Start(new ShrinkWrapCmdContext_c());
        Assert.IsType<ShrinkWrapOperation_c>(command.Operation);
        ShrinkWrapUi_c ui = Assert.IsType<ShrinkWrapUi_c>(command.Ui);
        ShrinkWrapRequest_c.GeomModePacket_c packet = Active<ShrinkWrapRequest_c.GeomModePacket_c>(ui);
        // The threshold slider stays disabled until power select is checked.
        Assert.False(ui.GeometryPartsSlider.Enabled);

        ui.ActivatePowerSelect.IsChecked = true;
        Assert.True(ui.GeometryPartsSlider.Enabled);
        ui.GeometryPartsSlider.DoubleValue = 0.3;
        ui.RemoveGraphics.IsChecked = true;
        ui.OnOk();

        AssertFinished(command);
        Assert.True(packet.ActivatePowerSelect && packet.RemoveGraphics);
        Assert.Equal(0.3, packet.GeometryPartsThreshHold, 10);
    }
}
