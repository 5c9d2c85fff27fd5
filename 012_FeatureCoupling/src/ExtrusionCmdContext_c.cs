/*
 * Ties the extrude command to its feature, operation, user-interface and window types by
 * overriding the four Type properties of CmdContext_c, which ExtrusionCmdContext_c then carries
 * unchanged into FeatureCoupling.
 */
using System;
using CouplingBase;
using FeatureOperation;
using FeatureUI;
using FeatureWPF;

public class ExtrudeCmdDefinition : CmdContext_c
{
    #region Properties
    public override Type FeatureType { get { return typeof(moExtrusion_c); } }
    public override Type OperationType { get { return typeof(ExtrudeOperation_c); } }
    public override Type UserInterfaceType { get { return typeof(ExtrudeUi_c); } }
    public override Type WindowType { get { return typeof(ExtrudeDVE_c); } }
    #endregion
}

namespace FeatureCoupling
{
    public class ExtrusionCmdContext_c : ExtrudeCmdDefinition
    {
    }
}
