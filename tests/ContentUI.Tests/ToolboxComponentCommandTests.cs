using System;
using System.Runtime.InteropServices;
using CmdInterface;
using ContentOperation;
using ContentUI;
using CouplingBase;
using IxreLor;
using OperationBase;
using Xunit;

/// <summary>
/// The toolbox component command as a coupler starts it from a context naming its operation
/// and user interface (the page needs WPF and is left out).
/// </summary>
public unsafe class ToolboxComponentCommandTests
{
    public class Context : CmdContext_c
    {
        public override Type OperationType => typeof(ToolboxComponentOperation_c);
        public override Type UserInterfaceType => typeof(ToolboxComponentUi_c);
    }

    public class Coupler : CmdCoupler_c, IFeatureCmdCoupler
    {
        public int Modifications;
        public OperationBase_c Operation;
        public object Ui;
        protected override void PushBlockState() { }
        protected override void PopBlockState() { }
        public override void Modified() => Modifications++;
        public override CoreFeature_c ModelFeature { set { } }
        protected override void AttachUserInterface(OperationBase_c operation, object ui, object window)
        {
            base.AttachUserInterface(operation, ui, window);
            Operation = operation;
            Ui = ui;
        }
    }

    static void* Native() => (void*)Marshal.AllocHGlobal(8);

    [Fact]
    public void CommandHandsTheUiTheRequestsPacketAndOkAppliesNothingTheRequestRefuses()
    {
        Coupler coupler = new Coupler();
        coupler.Init(new Context(), (CouplingCmdBase_c*)Native(), (GetterCmdBase_c*)Native(), null,
            (uiBaseDoc_c*)Native(), (uiModelView_c*)Native(), null, new CoreComponent_c());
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
