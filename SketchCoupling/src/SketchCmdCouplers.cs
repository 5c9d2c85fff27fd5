using CouplingBase;
using SketchWPF;

namespace SketchCoupling
{
    /// <summary>
    /// The sketch tool commands the host starts: each builds its page over the command's Ui. The
    /// sketch a tool works in is the feature the host sets before Init.
    /// </summary>
    public class ConvertEntitiesCmdCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr) { Win = new ConvertEntitiesWin_c(Ui, resCplr); }
    }

    public class SplitLineCmdCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr) { Win = new SplitLineWin_c(Ui, resCplr); }
    }

    public class JogLineCmdCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr) { Win = new JogLineWin_c(Ui, resCplr); }
    }

    public class OffsetEntitiesCmdCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr) { Win = new OffsetEntitiesWin_c(Ui, resCplr); }
    }

    public class SketchFilletCmdCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr) { Win = new SketchFilletWin_c(Ui, resCplr); }
    }

    public class IntersectionCurvesCmdCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr) { Win = new IntersectionCurvesWin_c(Ui, resCplr); }
    }
}
