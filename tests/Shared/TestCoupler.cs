using System;
using System.Runtime.InteropServices;
using CmdInterface;
using CouplingBase;
using IxreLor;
using OperationBase;

/// <summary>
/// A command as the host starts it: Start hands the coupler its context and native objects, and
/// the user interface manager builds the context's operation and user interface (no page: WPF does
/// not run here). The coupler keeps what the command is told: blocks, modifications, cancels, the
/// end, the feature made and the packet recorded.
/// </summary>
public unsafe class TestCoupler : CmdCoupler_c, IFeatureCmdCoupler
{
    public int Blocks, Modifications, Cancels;
    public bool Finished;
    /// <summary>The feature an edit starts from; none creates one.</summary>
    public CoreFeature_c Edited;
    public CoreFeature_c Feature;
    public DataPacket_c Recorded;
    public OperationBase_c Operation;
    public UiBase.UserInterface_c Ui;

    public static TestCoupler Start(CmdContext_c context, CoreComponent_c component, CoreFeature_c edited = null)
    {
        TestCoupler coupler = new TestCoupler { Edited = edited };
        // No selections coupler: its wrapper factories are found over all of CouplingBase's types,
        // which do not load without WPF.
        coupler.Init(context, (CouplingCmdBase_c*)Native(), (GetterCmdBase_c*)Native(), null,
            (uiBaseDoc_c*)Native(), (uiModelView_c*)Native(), null, component);
        return coupler;
    }

    static void* Native() => (void*)Marshal.AllocHGlobal(8);

    protected override void PushBlockState() => Blocks++;
    protected override void PopBlockState() => Blocks--;
    public override void Modified() => Modifications++;
    public override bool Cancel() { Cancels++; return base.Cancel(); }
    public override bool Done() { Finished = true; return base.Done(); }
    public override CoreFeature_c ModelFeature { set { Feature = value; } }
    public override void Record(DataPacket_c packet) => Recorded = packet;

    // An edit hands the operation the feature too.
    protected override object[] OperationArguments(CoreComponent_c coreComp)
    {
        object[] args = base.OperationArguments(coreComp);
        return Edited == null ? args : new object[] { args[0], args[1], args[2], args[3], Edited };
    }

    protected override Func<object, object> WindowFactory(ResourceCoupler_c resCplr) => ui => "no page";

    protected override void AttachUserInterface(OperationBase_c operation, object ui, object window)
    {
        base.AttachUserInterface(operation, ui, null);
        Operation = operation;
        Ui = (UiBase.UserInterface_c)ui;
    }
}
