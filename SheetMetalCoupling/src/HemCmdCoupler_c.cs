using CmdInterface;
using CouplingBase;
using SheetMetalUi;
using SheetMetalWPF;

namespace SheetMetalCoupling
{
    /// <summary>
    /// The hem command: its page hands OK, cancel and editing the hem's sketch on to the host's hem
    /// command through this coupler.
    /// </summary>
    public unsafe class HemCmdCoupler_c : FeatureCmdCoupler_c, ISheetMetalCmdCoupler
    {
        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            ((HemUi_c)Ui).SheetMetalTools = this;
            Win = new HemDVE_c(Ui, resCplr);
        }

        uiHemCmd_c* Cmd { get { return (uiHemCmd_c*)m_baseCmd; } }

        public void RunEditSketchCmd() { Cmd->RunEditSketchCmd(); }
        public void onOkCommand() { Cmd->onOkCommand(); }
        public void onCancelCommand() { Cmd->onCancelCommand(); }
    }
}
