/*
 * Ties the sphere command to its feature, operation, user-interface and window types by overriding
 * the four Type properties of CmdContext_c, which SphereCmdContext_c then carries unchanged into
 * FeatureCoupling.
 */
using System;
using CouplingBase;
using FeatureOperation;
using FeatureUI;
using FeatureWPF;

public class SphereCmdDefinition : CmdContext_c
{
    #region Properties
    public override Type FeatureType { get { return typeof(moSphere_c); } }
    public override Type OperationType { get { return typeof(SphereOperation_c); } }
    public override Type UserInterfaceType { get { return typeof(SphereUi_c); } }
    public override Type WindowType { get { return typeof(SphereDVE_c); } }
    #endregion
}

namespace FeatureCoupling
{
    public class SphereCmdContext_c : SphereCmdDefinition
    {
    }
}
