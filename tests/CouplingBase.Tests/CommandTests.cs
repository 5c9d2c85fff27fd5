/*
 * Defines minimal packet, request, operation and context types and drives them through TestCoupler
 * to check how a CouplingBase command is built, ended and applied. TestRequest's Depth starts at
 * 5, and InitializePacket copies it into a TestPacket. TestPacket.Apply copies the packet's Depth
 * back into the request and fails when Fails is set. The coupler's Blocks count shows whether the
 * command still holds its block. StepRequest and StepOperation record the order in which
 * finishOperation calls the selection hooks and FinishCreation.
 */
using System;
using System.Runtime.InteropServices;
using CmdInterface;
using CoreInterface;
using CouplingBase;
using IxreLor;
using OperationBase;
using Xunit;

/// <summary>
/// A command as the host starts it: the coupler is handed its context and native objects, and the
/// operation and user interface come from the context's types.
/// </summary>
public unsafe class CommandTests
{
    public class TestPacket : DataPacket_c
    {
        public double Depth { get; set; }
        public bool Fails { get; set; }
        public override bool Validate(Request_c request) => true;
        public override bool CreateFeature(Request_c request, int index)
        {
            ((TestRequest)request).Feature = new CoreFeature_c((moFeature_c*)Marshal.AllocHGlobal(8));
            return true;
        }
        public override bool Apply(Request_c request, int index)
        {
            ((TestRequest)request).Depth = Depth;
            // Fails lets a test drive the failed-apply path.
            return !Fails;
        }
    }

    public class TestRequest : FeatureRequest_c
    {
        public TestRequest(CoreComponent_c comp) : base(comp) { }
        public TestRequest(CoreComponent_c comp, CoreFeature_c feature) : base(comp, feature) { }
        /// <summary>
        /// The default value that startOperation hands to the user interface in its packet.
        /// </summary>
        public double Depth { get; set; } = 5;
        public override DataPacket_c InitializePacket() => new TestPacket { Depth = Depth };
        public override IUnitsConversion UnitsConversion => null;
    }

    public class TestOperation : FeatureOperation_c<TestRequest>
    {
        public TestOperation(IFeatureCmdCoupler cmd, IGraphicsCoupler gr, ISelectionsCoupler sel, CoreComponent_c comp)
            : base(cmd, gr, sel, comp) { }
    }

    public class TestContext : CmdContext_c
    {
        public override Type OperationType => typeof(TestOperation);
        public override Type UserInterfaceType => typeof(UiBase.SelectionUserInterface_c);
    }

    /// <summary>
    /// Each test gets a fresh coupler on a new component, with no feature being edited, so the
    /// operation is a creation.
    /// </summary>
    static TestCoupler Start() => TestCoupler.Start(new TestContext(), new CoreComponent_c());

    [Fact]
    public void CouplerBuildsItsOperationAndUserInterfaceFromTheContextAndEnds()
    {
        TestCoupler coupler = Start();

        TestOperation operation = Assert.IsType<TestOperation>(coupler.Operation);
        Assert.Same(coupler, operation.CommandCoupler);
        Assert.IsType<DefaultGraphicsCoupler_c>(operation.GraphicsCoupler);
        Assert.IsType<TestRequest>(operation.FeatureRequest);
        Assert.True(operation.IsCreate());
        Assert.Same(coupler.Ui, operation.UserInterface);
        Assert.Same(coupler.Ui, coupler.UserInterface);
        // A started command holds one block until Run and Done, Abort, or an external cancel
        // releases it.
        Assert.Equal(1, coupler.Blocks);

        Assert.True(coupler.Run());
        Assert.True(coupler.Done());
        Assert.Equal(0, coupler.Blocks);
    }

    [Fact]
    public void AbortAndExternalCancelReleaseTheBlockButCancelDoesNot()
    {
        TestCoupler coupler = Start();
        // Cancel succeeds but keeps the block.
        Assert.True(coupler.Cancel());
        Assert.Equal(1, coupler.Blocks);
        Assert.True(coupler.Abort());
        Assert.Equal(0, coupler.Blocks);
        // A fresh coupler is needed because Abort has already ended the first one.
        coupler = Start();
        coupler.OnExternalCancel();
        Assert.Equal(0, coupler.Blocks);
    }

    [Fact]
    public void OperationRoundTripsItsPacketThroughTheRequest()
    {
        TestCoupler coupler = Start();
        TestOperation operation = (TestOperation)coupler.Operation;

        // The packet is built from the request, so it carries the default Depth of 5.
        TestPacket original = Assert.IsType<TestPacket>(operation.startOperation());
        Assert.Equal(5, original.Depth);

        // Applying a packet with Depth 7 writes 7 into the request, counts one modification and
        // hands the created feature to the coupler.
        Assert.True(operation.finishOperation(new TestPacket { Depth = 7 }));
        Assert.Equal(7, operation.FeatureRequest.Depth);
        Assert.Equal(1, coupler.Modifications);
        Assert.Same(operation.FeatureRequest.Feature, coupler.Feature);
    }

    [Fact]
    public void FailedCreationForgetsTheFeatureInProgress()
    {
        TestCoupler coupler = Start();
        TestOperation operation = (TestOperation)coupler.Operation;
        operation.startOperation();

        // A failed apply counts no modification and leaves both the coupler and the request's
        // feature wrapper without a native feature.
        Assert.False(operation.finishOperation(new TestPacket { Depth = 7, Fails = true }));
        Assert.Equal(0, coupler.Modifications);
        Assert.Null(coupler.Feature);
        Assert.True(operation.FeatureRequest.Feature.Feature == null);
    }

    public class StepRequest : TestRequest
    {
        public StepRequest(CoreComponent_c comp) : base(comp) { }
        public System.Collections.Generic.List<string> Steps = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Records only its place in the sequence and reports success.
        /// </summary>
        public override bool FinishCreation(DataPacket_c packet) { Steps.Add("finish"); return true; }
    }

    public class StepOperation : FeatureOperation_c<StepRequest>
    {
        /// <summary>
        /// No graphics or selection couplers are given, because the overridden hooks stand in for
        /// selection handling.
        /// </summary>
        public StepOperation(IFeatureCmdCoupler cmd, CoreComponent_c comp) : base(cmd, null, null, comp) { }
        protected override void PreserveSelectionsBeforeApply() => FeatureRequest.Steps.Add("suspend");
        protected override void RestoreSelectionsAfterApply() => FeatureRequest.Steps.Add("resume");
    }

    [Fact]
    public void FinishRunsAfterSelectionSuspensionIsRevoked()
    {
        // finishOperation runs without startOperation, on a request built for a new component.
        StepOperation operation = new StepOperation(Start(), new CoreComponent_c());
        Assert.True(operation.finishOperation(new TestPacket { Depth = 7 }));
        // Selections are suspended and restored around apply, and only then does FinishCreation
        // run.
        Assert.Equal(new[] { "suspend", "resume", "finish" }, operation.FeatureRequest.Steps);
    }

    public class NoTypes : CmdContext_c { }
    public class RegistryContext : CmdContext_c { public override Type OperationType => typeof(EnvironmentOperation.RegistryOperation_c); }
    /// <summary>
    /// string has no constructor that takes the manager's arguments.
    /// </summary>
    public class NoUiCtor : CmdContext_c { public override Type UserInterfaceType => typeof(string); }

    [Fact]
    public void ManagerBuildsWhatTheContextNames()
    {
        object operation, ui, window;
        // A context naming no types yields null for operation, user interface and window alike.
        UserInterfaceManager.CreateUserInterface(new NoTypes(), new object[0], null, null, null, null, out operation, out ui, out window);
        Assert.Null(operation); Assert.Null(ui); Assert.Null(window);
        // An operation without a constructor for the command's arguments is made parameterless.
        UserInterfaceManager.CreateUserInterface(new RegistryContext(), new object[] { 1 }, null, null, null, null, out operation, out ui, out window);
        Assert.IsType<EnvironmentOperation.RegistryOperation_c>(operation);
        // A user interface type without a matching constructor throws instead of being skipped.
        Assert.Throws<MissingMethodException>(() =>
            UserInterfaceManager.CreateUserInterface(new NoUiCtor(), new object[0], null, null, null, null, out operation, out ui, out window));
    }
}
