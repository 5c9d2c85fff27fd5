/*
 * Gives feature requests typed access to their native features as NativeHem pointers by casting to
 * and from the moFeature_c pointer held in the base request's feature slots. The single-feature
 * property and the indexer both read and write those slots.
 */
using System;
using System.Runtime.CompilerServices;

namespace IxreLor
{
    public abstract class HemRequestBase : FeatureRequest_c
    {
        public unsafe NativeHem* ModelFeature
        {
            get { return (NativeHem*)Feature.Feature; }
            set
            {
                Feature.Feature = (moFeature_c*)value;
                // Keeps this request reachable until the native write through its feature slot has
                // finished.
                GC.KeepAlive(this);
            }
        }

        [IndexerName("ModelFeatureList")]
        public unsafe NativeHem* this[int index]
        {
            get { return (NativeHem*)base[index].Feature; }
            set
            {
                base[index].Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }

        public HemRequestBase(CoreComponent_c coreComp)
            : base(coreComp)
        {
        }

        public HemRequestBase(CoreComponent_c coreComp, CoreFeature_c f)
            : base(coreComp, f)
        {
        }
    }

}
