using System;
using AsmFeatureOperation;
using AsmFeatureUI;
using AsmFeatureWPF;
using CouplingBase;

namespace AsmFeatureCoupling
{
    /// <summary>
    /// Maps the shrink-wrap command to its operation, user-interface and window types.
    /// </summary>
    public class ShrinkWrapCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(ShrinkWrapOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(ShrinkWrapUi_c); } }
        public override Type WindowType { get { return typeof(ShrinkWrapDVE_c); } }
    }
}
