/*
 * Builds the toolbox component command's window from its user interface and resource coupler.
 */
using CouplingBase;
using ContentWPF;

namespace ContentCoupling
{
    public class ToolboxComponentCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new ToolboxComponentWin_c(Ui, resCplr);
        }
    }
}
