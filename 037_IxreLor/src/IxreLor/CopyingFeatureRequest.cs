using System;
namespace IxreLor;
/// <summary>
/// Anstract FeatureRequest class
/// </summary>
/// <container> Abstract</container>
public abstract class CopyingFeatureRequest : ConfigurationFeatureRequest
{
    /// <summary>
    /// Feature Request Constructor, called by the FeatRequest implementations.
    /// </summary>
    /// <param name="coreComp">CoreComponent</param>
    /// <workflow>ModelRequest</workflow>
    public CopyingFeatureRequest(CoreComponent_c coreComp)
         : base(coreComp)

    {
    }
    /// <summary>
    /// Feature Request constructor, called with a CoreFeature object.
    /// </summary>
    /// <param name="coreComp">Core Component</param>
    /// <param name="f">Core Feature</param>
    /// <workflow>ModelRequest</workflow>
    public CopyingFeatureRequest(CoreComponent_c coreComp, CoreFeature_c f)
         : base(coreComp, f.Copy())

    {
        // The base receives f.Copy(), not f, so this request never shares the caller's feature
        // instance; a null f throws before the base constructor runs.
        GC.KeepAlive(this);
    }
}
