/*
 * Gives feature requests typed access to the native moFeature_c pointer that the base request
 * keeps, both for its own feature and for each indexed entry. It also defines
 * UcPrimaryNameSubRequest_c. That request's root packet creates a main packet whose Validate,
 * Initialize, Apply and CreateFeature all report success without touching the request or the
 * model.
 */
using System;

namespace IxreLor
{
    public abstract class FeatureModelRequestBase : FeatureRequest_c
    {
        public unsafe moFeature_c* ModelFeature
        {
            set
            {
                Feature.Feature = value;
                // GC.KeepAlive keeps this request reachable until the pointer has been stored, so
                // the object cannot be collected or finalized while the native value is being
                // written.
                GC.KeepAlive(this);
            }
            get
            {
                // The pointer is copied to a local first so that KeepAlive runs after the read and
                // before the return.
                moFeature_c* feature = Feature.Feature;
                GC.KeepAlive(this);
                return feature;
            }
        }

        /// <summary>
        /// IndexerName sets the indexer's metadata name to ModelFeatureList, which other .NET
        /// languages see instead of the default Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ModelFeatureList")]
        public unsafe moFeature_c* this[int index]
        {
            set
            {
                // base[index] is the base request's indexer, and the pointer is written into that
                // entry's Feature field.
                base[index].Feature = value;
                GC.KeepAlive(this);
            }
            get
            {
                moFeature_c* feature = base[index].Feature;
                GC.KeepAlive(this);
                return feature;
            }
        }

        public FeatureModelRequestBase(CoreComponent_c coreComp) : base(coreComp) { }
        public FeatureModelRequestBase(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f) { }
    }
    
  
  public class UcPrimaryNameSubRequest_c : FeatureModelRequestBase
  {
    public UcPrimaryNameSubRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(coreComp, coreFeat) {}
    public UcPrimaryNameSubRequest_c(CoreComponent_c coreComp)  : base(coreComp) {}

    public override DataPacket_c InitializePacket()
    {
      UcPrimaryNameSubRequest_c.RootUcPrimaryNameSubPacket_c rootUcPrimaryNameSubPacket = new UcPrimaryNameSubRequest_c.RootUcPrimaryNameSubPacket_c();
      // The root packet is always initialized for index 0.
      rootUcPrimaryNameSubPacket.Initialize(this, 0);
      return rootUcPrimaryNameSubPacket;
    }

    [Serializable]
    public new class RootUcPrimaryNameSubPacket_c : RootDataPacket_c
    {
      public override bool Initialize(Request_c request, int index)
      {
        // The new main packet's Initialize is not called here; its override would only return true
        // anyway.
        this.ActivePacket = new UcPrimaryNameSubRequest_c.MainUcPrimaryNameSubPacket_c();
        return true;
      }
    }

    public class MainUcPrimaryNameSubPacket_c : MainDataPacket_c
    {
      public MainUcPrimaryNameSubPacket_c(){}

			/// <summary>
			/// All four overrides succeed unconditionally, so this request never rejects, reads or
			/// writes any data.
			/// </summary>
			public override bool Validate(Request_c request){ return true; }

			public override bool Initialize(Request_c request, int index){ return true; }

			public override bool Apply(Request_c request, int index){ return true; }

			public override bool CreateFeature(Request_c request, int index){ return true; }
		}
  }
}
