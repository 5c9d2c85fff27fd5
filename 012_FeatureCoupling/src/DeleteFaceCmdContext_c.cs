/*
 * Ties the delete-face command to its feature, operation, user-interface and window types by
 * overriding the four Type properties of CmdContext_c, which DeleteFaceCmdContext_c then carries
 * unchanged into FeatureCoupling.
 */
using System;
using CouplingBase;
using FeatureOperation;
using FeatureUI;
using FeatureWPF;

public class DeleteFaceCmdDefinition : CmdContext_c
{
    #region Properties
    public override Type FeatureType { get { return typeof(moDelFace_c); } }
    public override Type OperationType { get { return typeof(DeleteFaceOperation_c); } }
    public override Type UserInterfaceType { get { return typeof(DeleteFaceUi_c); } }
    public override Type WindowType { get { return typeof(DeleteFaceWin_c); } }
    #endregion
}

namespace FeatureCoupling
{
    public class DeleteFaceCmdContext_c : DeleteFaceCmdDefinition
    {
    }
}
