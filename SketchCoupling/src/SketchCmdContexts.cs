using System;
using CouplingBase;
using SketchOperation;
using SketchUI;
using SketchWPF;

namespace SketchCoupling
{
    /// <summary>
    /// Maps each sketch tool command to its operation, user-interface and window types.
    /// </summary>
    public class ConvertEntitiesCmdContext_c : CmdContext_c
    {
        /// <summary>
        /// Each context names the operation, UI and window that belong together. The window type
        /// must be the one its coupler's InitWindow builds.
        /// </summary>
        public override Type OperationType { get { return typeof(ConvertEntitiesOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(ConvertEntitiesUi_c); } }
        public override Type WindowType { get { return typeof(ConvertEntitiesWin_c); } }
    }

    /// <summary>
    /// Pairs with SplitLineCmdCoupler_c, whose InitWindow builds SplitLineWin_c.
    /// </summary>
    public class SplitLineCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(SplitLineOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(SplitLineUi_c); } }
        public override Type WindowType { get { return typeof(SplitLineWin_c); } }
    }

    /// <summary>
    /// Pairs with JogLineCmdCoupler_c, whose InitWindow builds JogLineWin_c.
    /// </summary>
    public class JogLineCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(JogLineOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(JogLineUi_c); } }
        public override Type WindowType { get { return typeof(JogLineWin_c); } }
    }

    /// <summary>
    /// Pairs with OffsetEntitiesCmdCoupler_c, whose InitWindow builds OffsetEntitiesWin_c.
    /// </summary>
    public class OffsetEntitiesCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(OffsetEntitiesOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(OffsetEntitiesUi_c); } }
        public override Type WindowType { get { return typeof(OffsetEntitiesWin_c); } }
    }

    /// <summary>
    /// Pairs with SketchFilletCmdCoupler_c, whose InitWindow builds SketchFilletWin_c.
    /// </summary>
    public class SketchFilletCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(SketchFilletOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(SketchFilletUi_c); } }
        public override Type WindowType { get { return typeof(SketchFilletWin_c); } }
    }

    /// <summary>
    /// Pairs with IntersectionCurvesCmdCoupler_c, whose InitWindow builds IntersectionCurvesWin_c.
    /// </summary>
    public class IntersectionCurvesCmdContext_c : CmdContext_c
    {
        public override Type OperationType { get { return typeof(IntersectionCurvesOperation_c); } }
        public override Type UserInterfaceType { get { return typeof(IntersectionCurvesUi_c); } }
        public override Type WindowType { get { return typeof(IntersectionCurvesWin_c); } }
    }
}
