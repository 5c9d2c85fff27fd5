/*
 * Typed view over FeatureRequest_c that reads its stored model-feature pointers as moExtrusion_c,
 * both for the main feature and for entries reached by index. Each setter casts the pointer back
 * to moFeature_c and then calls GC.KeepAlive, so this request stays reachable until the write into
 * the base feature has finished.
 */
using System;
using System.Runtime.CompilerServices;

namespace IxreLor
{
    public abstract class ExtrusionFeatureRequest : FeatureRequest_c
    {
        public unsafe moExtrusion_c* ModelFeature
        {
            get { return (moExtrusion_c*)Feature.Feature; }
            set
            {
                this.Feature.Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// IndexerName gives this indexer the name ModelFeatureList in metadata, so languages
        /// without C# indexer syntax can call it by that name.
        /// </summary>
        [IndexerName("ModelFeatureList")]
        public unsafe moExtrusion_c* this[int index]
        {
            get { return (moExtrusion_c*)base[index].Feature; }
            set
            {
                base[index].Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }

        public ExtrusionFeatureRequest(CoreComponent_c coreComp) : base(coreComp)
        {
        }

        public ExtrusionFeatureRequest(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f)
        {
        }
    }
}
