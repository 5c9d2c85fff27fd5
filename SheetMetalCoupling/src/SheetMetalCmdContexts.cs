using System;
using CouplingBase;
using SheetMetalOperation;
using SheetMetalUi;
using SheetMetalWPF;

namespace SheetMetalCoupling
{
    /// <summary>
    /// Maps the hem command to its operation, user-interface and window types.
    /// </summary>
    public class HemCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(HemOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(HemUi_c); } }
        public override Type WindowType { get { return typeof(HemDVE_c); } }
    }

    /// <summary>
    /// Maps the convert-to-sheet-metal command to its operation, user-interface and window types.
    /// </summary>
    public class SolidToSheetMetalCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(SolidToSheetMetalOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(SolidToSheetMetalUi_c); } }
        public override Type WindowType { get { return typeof(SolidToSheetMetalDVE_c); } }
    }
}
