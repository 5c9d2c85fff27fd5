/*
 * Checks that the reference-plane command, started through TestCoupler with RefPlanePanel as its
 * user interface, carries page values into the request's packet and applies them on OK. Each panel
 * binding has attributes naming a packet type and a path, so setting a binding changes the active
 * packet. The test sets the bindings after startOperation, then calls the request's update before
 * the operation's finish, and reads back the packet, its status, the request's entries and the
 * coupler's modification count.
 */
using System;
using CmdInterface;
using Controls;
using IxreLor;
using RefGeomCoupling;
using RefGeomOperation;
using Xunit;
using Triplet = IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;

// The first reference's constraint choice and count, with the attributes of 018's
// ConstrRefPlaneUi_c (whose WPF button handler keeps it from loading here).
class RefPlanePanel : UiBase.SelectionUserInterface_c
{
    /// <summary>
    /// The user interface manager builds this panel from Context.UserInterfaceType; the constructor
    /// only hands the operation and couplers to the base selection UI.
    /// </summary>
    public RefPlanePanel(ConstrRefPlaneOperation_c operation, ISelectionsCoupler sel, IEnvironmentCoupler env) : base(operation, sel, env) { }

    BoolBinding_c m_root = new BoolBinding_c(), m_main = new BoolBinding_c();
    RadioValueBinding_c m_coincident = new RadioValueBinding_c(), m_distance = new RadioValueBinding_c();
    IntBinding_c m_count = new IntBinding_c();

    [PacketGroup(typeof(ConstrRefPlaneRequest_c.ConstrainedRefPlane_c), "ActivePacket")]
    public BoolBinding_c RootDisplayGroup { get { return m_root; } }

    [PacketGroup(typeof(Triplet), "ActivePacket")]
    [ModalGroupContainer(typeof(ConstrRefPlaneRequest_c.ConstrainedRefPlane_c), "ActivePacket")]
    public BoolBinding_c MainDisplayGroup { get { return m_main; } }

    /// <summary>
    /// The two radio buttons choose Geometry0's subtype: checking DistanceButton0 makes Geometry0 a
    /// DistanceGeom_c, as the test asserts.
    /// </summary>
    [ModalGroupContainer(typeof(Triplet), "Geometry0")]
    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(Triplet.CoincidentGeom_c), "Geometry0")]
    public RadioValueBinding_c CoincidentButton0 { get { return m_coincident; } }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(Triplet.DistanceGeom_c), "Geometry0")]
    public RadioValueBinding_c DistanceButton0 { get { return m_distance; } }

    /// <summary>
    /// Writes to Geometry0.Count, which only DistanceGeom_c has, so the test checks the distance
    /// button before it sets the count.
    /// </summary>
    [ModelParameter(typeof(Triplet.DistanceGeom_c), "Geometry0.Count")]
    [InactiveState(InactiveState_e.ShowOnly)]
    [EditVisibilityDependency(typeof(Triplet.DistanceGeom_c), "Geometry0.Count", "Collapsed")]
    public IntBinding_c PatternCount0 { get { return m_count; } }
}

public unsafe class RefPlaneTests
{
    // The reference-plane context with the panel above.
    class Context : ConstrRefPlaneCmdContext_c
    {
        /// <summary>
        /// This override makes the coupler build RefPlanePanel instead of the context's own user
        /// interface type.
        /// </summary>
        public override Type UserInterfaceType => typeof(RefPlanePanel);
    }

    [Fact]
    public void PageValuesReachTheRequestThroughTheOperation()
    {
        TestCoupler coupler = TestCoupler.Start(new Context(), new CoreComponent_c());
        ConstrRefPlaneOperation_c operation = (ConstrRefPlaneOperation_c)coupler.Operation;
        RefPlanePanel ui = (RefPlanePanel)coupler.Ui;
        ConstrRefPlaneRequest_c request = operation.FeatureRequest;

        // startOperation runs first because the packet is taken from the UI's root group node
        // afterwards.
        operation.startOperation();
        DataPacket_c packet = ui.RootGroupNode.RootPacketAttribute().DataPacket;
        ui.DistanceButton0.IsChecked = true;
        ui.PatternCount0.Integer = 3;
        // The active packet is read after both bindings are set, so it holds a DistanceGeom_c
        // whose Count is 3.
        Triplet triplet = (Triplet)packet.ActivePacket;
        Assert.Equal(3, Assert.IsType<Triplet.DistanceGeom_c>(triplet.Geometry0).Count);

        // Update plane: the plane is solved again; without its references it is incomplete.
        Assert.False(request.OnUpdatePlaneButton(packet));
        Assert.Equal("ConstrRefPlnWarnMsg.InputIncomplete", triplet.CoreStatus.ResourceKey);

        // OK: one feature for each of the three planes.
        Assert.True(operation.finishOperation(packet));
        Assert.True(request.isOKClicked);
        Assert.NotNull(((FeatureRequest_c)request)[2]);
        Assert.Equal(1, coupler.Modifications);
    }
}
