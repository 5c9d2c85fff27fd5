/*
 * Ties the revolve command to its feature, operation, user-interface and window types by
 * overriding the four Type properties of CmdContext_c, which RevolveCmdContext_c then carries
 * unchanged into FeatureCoupling.
 */
using System;
using CouplingBase;
using FeatureOperation;
using FeatureUI;
using FeatureWPF;

public class RevolveCmdDefinition : CmdContext_c
{
    #region Properties
    public override Type FeatureType { get { return typeof(moRevolution_c); } }
    public override Type OperationType { get { return typeof(RevolveOperation_c); } }
    public override Type UserInterfaceType { get { return typeof(RevolveUi_c); } }
    public override Type WindowType { get { return typeof(RevolveWin_c); } }
    #endregion
}

namespace FeatureCoupling
{
    public class RevolveCmdContext_c : RevolveCmdDefinition
    {
    }
}
