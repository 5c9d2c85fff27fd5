/*
 * A feature request that stores native body pointers, cast to features, into the request's
 * existing slots. Both members can only be set. The indexer changes the feature inside the slot
 * already at that index, while the base indexer's setter inserts a new slot.
 */
using System;
using System.Runtime.CompilerServices;
using IxreLor;
namespace IxreLor
{
    public abstract class ModelFeatureRequest : FeatureRequest_c
    {
        public ModelFeatureRequest(CoreComponent_c coreComp) : base(coreComp)
        {
        }

        public ModelFeatureRequest(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f)
        {
        }

        public unsafe moBaseBody_c *ModelFeature
        {
            set
            {
                // Writes into the main Feature object, which must already be set.
                Feature.Feature = (moFeature_c *) value;
                GC.KeepAlive(this);
            }
        }

        [IndexerName("ModelFeatureList")]
        public new unsafe moBaseBody_c *this[int index]
        {
            set
            {
                // Reads the existing slot through the base getter and changes it in place, so the
                // list count does not change.
                base[index].Feature = (moFeature_c *) value;
                GC.KeepAlive(this);
            }
        }
    }
}
