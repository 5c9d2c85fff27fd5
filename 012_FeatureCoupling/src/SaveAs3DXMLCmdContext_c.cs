/*
 * Ties the save-as-3DXML command to its operation, user-interface and window types, with the
 * general moFeature_c as feature type, through the four CmdContext_c overrides, which
 * SaveAs3DXMLCmdContext_c carries into FeatureCoupling.
 */
using System;
using CouplingBase;
using FeatureOperation;
using FeatureUI;
using FeatureWPF;

public class SaveAs3DXMLCmdDefinition : CmdContext_c
{
    #region Properties
    public override Type FeatureType { get { return typeof(moFeature_c); } }
    public override Type OperationType { get { return typeof(SaveAs3DXMLOperation_c); } }
    public override Type UserInterfaceType { get { return typeof(SaveAs3DXMLUi_c); } }
    public override Type WindowType { get { return typeof(SaveAs3DXMLWin_c); } }
    #endregion
}

namespace FeatureCoupling
{
    public class SaveAs3DXMLCmdContext_c : SaveAs3DXMLCmdDefinition
    {
    }
}
