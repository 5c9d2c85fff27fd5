/*
 * Starts each sketch tool through TestCoupler with the tool's own context from SketchCoupling,
 * feeds it selections, toggles and typed values, and checks the resulting packet. Start builds the
 * command on a shared temporary part, starts the operation and returns the active packet cast to
 * the tool's type. Selections go in as Handle objects through OnNewSelection; each OnNewSelection
 * must return true. AssertApplied then calls OnOk and checks what TestCoupler recorded. A refused
 * OK leaves the operation incomplete with no modifications.
 */
using CmdInterface;
using IxreLor;
using OperationBase;
using CouplingBase;
using SketchCoupling;
using SketchUI;
using Xunit;
using Profile = IxreLor.ProfileRequest_c;

/// <summary>
/// Each sketch tool as the host starts it: a coupler is handed the tool's context from
/// SketchCoupling, which names its operation and user interface; the page's controls (the UI's
/// bindings) fill the packet, and OK has the operation apply it through the profile request.
/// </summary>
public unsafe class SketchCommandTests
{
    // A part whose model gives the units the radius is entered in.
    static readonly DocRequest_c s_part = new DocRequest_c(System.IO.Path.GetTempFileName());

    /// <summary>Starts the tool; returns its coupler, UI and the packet the page shows.</summary>
    static TestCoupler Start<TUi, TPacket>(CmdContext_c context, out TUi ui, out TPacket packet) where TUi : UiBase.UserInterface_c where TPacket : DataPacket_c
    {
        // Without an edited feature the coupler creates a new one, which AssertApplied expects to
        // find in coupler.Feature.
        TestCoupler coupler = TestCoupler.Start(context, new CoreComponent_c(s_part.Model.Model));
        ui = (TUi)coupler.Ui;
        ((OperationBase_c)ui.Operation).startOperation();
        // Casting through object lets a generic TPacket take the DataPacket_c active packet; a
        // wrong type throws here.
        packet = (TPacket)(object)ui.Packet.ActivePacket;
        return coupler;
    }

    /// <summary>
    /// Every applied tool must end with the recorded packet being the UI's own packet, one
    /// modification, a feature and Done having been called.
    /// </summary>
    static void AssertApplied(TestCoupler coupler, UiBase.UserInterface_c ui)
    {
        ui.OnOk();
        Assert.True(ui.OperationComplete);
        Assert.Same(ui.Packet, coupler.Recorded);
        Assert.Equal(1, coupler.Modifications);
        Assert.NotNull(coupler.Feature);
        Assert.True(coupler.Finished);
    }

    [Fact]
    public void SplitLineTakesTheEntityAndItsScreenPoint()
    {
        TestCoupler coupler = Start(new SplitLineCmdContext_c(), out SplitLineUi_c ui, out Profile.SplitEntityPacket_c packet);
        SketchEntWrapper_w line = new SketchEntWrapper_w();
        CorePoint_s at = new CorePoint_s(1, 2, 0);
        // The handle's point is returned as both the near point and the screen point, so the
        // packet keeps the very object passed in.
        Assert.True(ui.OnNewSelection(new Handle(line, point: at), new SelectionHandleList_c()));
        Assert.Same(line, packet.SketchEnt);
        Assert.Same(at, packet.ScreenPoint);
        AssertApplied(coupler, ui);
    }

    [Fact]
    public void JogLineTakesTheLineItsPointsAndTheMousePoint()
    {
        TestCoupler coupler = Start(new JogLineCmdContext_c(), out JogLineUi_c ui, out Profile.JogLinePacket_c packet);
        // The jog point waits for a near point.
        Assert.False(ui.JogPoint.Enabled);
        LinearSketchEntWrapper_w line = new LinearSketchEntWrapper_w();
        CorePoint_s at = new CorePoint_s(1, 0, 0);
        Assert.True(ui.OnNewSelection(new Handle(line, point: at), new SelectionHandleList_c()));
        Assert.Same(line, Assert.Single(packet.LinearSketchEntArray));
        Assert.Same(at, packet.NearPoint);
        Assert.Same(at, packet.ScreenNearPoint);
        // The jog point becomes enabled once the selection has given a near point.
        Assert.True(ui.JogPoint.Enabled);

        CorePoint_s mouse = new CorePoint_s(2, 1, 0);
        ((IMouseInterface)ui).OnMouseMove(mouse);
        Assert.Same(mouse, packet.NextPoint);
        AssertApplied(coupler, ui);
    }

    [Fact]
    public void OffsetEntitiesAppliesItsCurvesAndOptions()
    {
        TestCoupler coupler = Start(new OffsetEntitiesCmdContext_c(), out OffsetEntitiesUi_c ui, out Profile.OffsetEntitiesPacket_c packet);
        SketchEntWrapper_w curve = new SketchEntWrapper_w();
        // The handle takes the default selection list 1 and no point.
        Assert.True(ui.OnNewSelection(new Handle(curve), new SelectionHandleList_c()));
        ui.BiDirectional.IsChecked = true;
        ui.CapEnds.IsChecked = true;
        Assert.Same(curve, Assert.Single(packet.OffsetCurveArray));
        Assert.True(packet.BiDirectional && packet.CapEnds);
        Assert.False(packet.AddDimensions);
        AssertApplied(coupler, ui);
    }

    [Fact]
    public void SketchFilletNeedsARadiusAboveTheMinimum()
    {
        TestCoupler coupler = Start(new SketchFilletCmdContext_c(), out SketchFilletUi_c ui, out Profile.SketchFilletPacket_c packet);
        MultipleSketchFilletWrapper_w corner = new MultipleSketchFilletWrapper_w();
        Assert.True(ui.OnNewSelection(new Handle(corner), new SelectionHandleList_c()));
        Assert.Same(corner, Assert.Single(packet.FilletEntArray));
        ui.KeepConstrainedCorners.IsChecked = true;
        Assert.True(packet.KeepConstrainedCorners);

        // Entered in the part's millimetres: 1 mm is the limit, not above it.
        ui.FilletRadius.Value = "1";
        // A radius of exactly 1 mm is refused: OK leaves the operation incomplete and the coupler
        // unmodified.
        ui.OnOk();
        Assert.False(ui.OperationComplete);
        Assert.Equal(0, coupler.Modifications);

        ui.FilletRadius.Value = "5";
        // Typed as 5 and stored as 0.005, since the part's millimetres are converted to the
        // packet's metres.
        Assert.Equal(0.005, packet.FilletRadius, 10);
        AssertApplied(coupler, ui);
    }

    [Fact]
    public void ConvertEntitiesAndIntersectionCurvesApplyTheirSelectionsAndToggles()
    {
        TestCoupler coupler = Start(new ConvertEntitiesCmdContext_c(), out ConvertEntitiesUi_c convert, out Profile.ConvertEntitiesPacket_c entities);
        // Nothing to convert: OK is refused.
        convert.OnOk();
        Assert.False(convert.OperationComplete);
        MultipleConvertEntityWrapper_w edge = new MultipleConvertEntityWrapper_w();
        Assert.True(convert.OnNewSelection(new Handle(edge), new SelectionHandleList_c()));
        convert.Chain.IsChecked = true;
        Assert.Same(edge, Assert.Single(entities.ConvertEntArray));
        Assert.True(entities.Chain);
        AssertApplied(coupler, convert);

        // A second coupler is started for the intersection tool; the first one is left finished.
        coupler = Start(new IntersectionCurvesCmdContext_c(), out IntersectionCurvesUi_c intersect, out Profile.IntersectionCurvesPacket_c curves);
        // ExactToggle starts checked, so unchecking it is what sets the packet's flag to false.
        Assert.True(intersect.ExactToggle.IsChecked);
        intersect.ExactToggle.IsChecked = false;
        Assert.False(curves.ExactToggle);
        AssertApplied(coupler, intersect);
    }
}
