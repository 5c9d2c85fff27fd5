using ContentCoupling;
using ContentOperation;
using ContentUI;
using IxreLor;
using Xunit;

/// <summary>
/// The toolbox component command as the host starts it from its context (the page needs WPF and
/// is left out; so does the command's own coupler, which holds it).
/// </summary>
public unsafe class ToolboxComponentCommandTests
{
    [Fact]
    public void CommandHandsTheUiTheRequestsPacketAndOkAppliesNothingTheRequestRefuses()
    {
        TestCoupler coupler = TestCoupler.Start(new ToolboxComponentCmdContext_c(), new CoreComponent_c());
        ToolboxComponentOperation_c operation = Assert.IsType<ToolboxComponentOperation_c>(coupler.Operation);
        ToolboxComponentUi_c ui = Assert.IsType<ToolboxComponentUi_c>(coupler.Ui);
        Assert.Same(ui, operation.UserInterface);
        Assert.IsType<ToolboxComponentRequest_c>(operation.Request);
        Assert.True(operation.IsCreate());

        DataPacket_c original = operation.startOperation();
        ToolboxComponentRequest_c.MainToolboxComponentPacket_c packet = Assert.IsType<ToolboxComponentRequest_c.MainToolboxComponentPacket_c>(ui.Packet);
        Assert.NotSame(original, packet);
        // The request hands out its main packet without a root packet: neither group applies.
        Assert.False(ui.Binding("RootDisplayGroup").IsActive || ui.Binding("MainDisplayGroup").IsActive);

        // The request validates and applies no packet: OK leaves the command open, unmodified.
        ui.OnOk();
        Assert.False(ui.OperationComplete);
        Assert.False(operation.finishOperation(packet));
        Assert.Equal(0, coupler.Modifications);
    }
}
