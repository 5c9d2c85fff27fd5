/*
 * Typed view over FeatureRequest_c that reads its model-feature pointers as moRefPoint_c, for the
 * main feature and for entries reached by index. Setters cast back to moFeature_c before storing,
 * then call GC.KeepAlive so the request outlives the write into its base feature.
 */
using System;
using System.Runtime.CompilerServices;

namespace IxreLor
{
    public abstract class RefPointFeatureRequest : FeatureRequest_c
    {
        public unsafe moRefPoint_c* ModelFeature
        {
            get { return (moRefPoint_c*)Feature.Feature; }
            set
            {
                this.Feature.Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// IndexerName exposes this indexer as ModelFeatureList in metadata, for callers in
        /// languages that name indexers explicitly.
        /// </summary>
        [IndexerName("ModelFeatureList")]
        public unsafe moRefPoint_c* this[int index]
        {
            get { return (moRefPoint_c*)base[index].Feature; }
            set
            {
                base[index].Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }

        public RefPointFeatureRequest(CoreComponent_c coreComp) : base(coreComp)
        {
        }

        public RefPointFeatureRequest(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f)
        {
        }
    }
}
