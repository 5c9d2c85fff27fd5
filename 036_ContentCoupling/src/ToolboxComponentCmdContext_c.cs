using System;
using ContentOperation;
using ContentUI;
using ContentWPF;
using CouplingBase;

namespace ContentCoupling
{
    /// <summary>
    /// Maps the toolbox component command to its operation, user-interface and window types.
    /// </summary>
    public class ToolboxComponentCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(ToolboxComponentOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(ToolboxComponentUi_c); } }
        public override Type WindowType { get { return typeof(ToolboxComponentWin_c); } }
    }
}
