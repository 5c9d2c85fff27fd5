using System;
namespace IxreLor;
/// <summary>
/// Abstract FeatureRequest_c class.
/// This class sets the FeatureIndex for the indexer.
/// 
/// </summary>
/// <container>Abstract</container>
public abstract class ConfigurationFeatureRequest : FeatureRequest_c
{
    /// <summary>
    /// Model Feature (Actually 1st feature to start with on the model)
    /// </summary>
    /// <container>IxreLor</container>
    /// <value>moConfiguration_c</value>
    public unsafe moConfiguration_c* ModelFeature
    {
        // Write-only: there is no getter, so the pointer set here cannot be read back through this
        // property.
        set
        {
            // The configuration pointer is reinterpreted as a feature pointer by a plain cast;
            // nothing converts or checks it.
            Feature.Feature = (moFeature_c*)value;
            // Keeps this request reachable until the pointer has been stored.
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Indexer Method, for when there are multiple models in a feature.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("ModelFeatureList")]
    public unsafe moConfiguration_c* this[int index]
    {
        set
        {
            // Same cast as ModelFeature, applied to the entry the base indexer returns for this
            // index.
            base[index].Feature = (moFeature_c*)value;
            GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Feature Request Constructor, called by the derived request implementations.
    /// </summary>
    /// <param name="coreComp">CoreComponent</param>
    public ConfigurationFeatureRequest(CoreComponent_c coreComp)
         : base(coreComp)

    {
    }
    /// <summary>
    /// Feature Request constructor, called with a CoreFeature object.
    /// </summary>
    /// <param name="coreComp">Core Component</param>
    /// <param name="f">Core Feature</param>
    public ConfigurationFeatureRequest(CoreComponent_c coreComp, CoreFeature_c f)
         : base(coreComp, f)

    {
    }
}
