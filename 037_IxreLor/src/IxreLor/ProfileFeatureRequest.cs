/*
 * Reinterprets the feature pointers held by the base request as moProfileFeature_c pointers, both
 * for the single Feature and for indexed entries. The setters cast back to moFeature_c before
 * storing.
 */
using System;

namespace IxreLor
{
    public abstract class ProfileFeatureRequest : FeatureRequest_c
    {
        unsafe public moProfileFeature_c* ModelFeature
        {
            get { return (moProfileFeature_c*)Feature.Feature; }
            set 
            { 
                Feature.Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// IndexerName makes the indexer appear as ModelFeatureList instead of the default Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ModelFeatureList")]
        unsafe public moProfileFeature_c* this[int index]
        {
            get { return (moProfileFeature_c*)base[index].Feature; }
            set
            {
                base[index].Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }
        public ProfileFeatureRequest(CoreComponent_c coreComp)
            : base(coreComp)
        {

        }
        public ProfileFeatureRequest(CoreComponent_c coreComp, CoreFeature_c f)
            : base(coreComp, f)
        {
        }

    }
  

}
