/*
 * Gives sheet-metal conversion requests typed pointer access to their features by casting the base
 * class's moFeature_c pointers to and from moSolidToSheetMetal_c pointers, both for the single
 * feature and for indexed entries.
 */
using System;
using System.Runtime.CompilerServices;

namespace IxreLor
{
    public abstract class SolidToSheetMetalRequest : FeatureRequest_c
    {
        public unsafe moSolidToSheetMetal_c* ModelFeature
        {
            get { return (moSolidToSheetMetal_c*)Feature.Feature; }
            set
            {
                Feature.Feature = (moFeature_c*)value;
                // KeepAlive keeps this request reachable until the store finishes, so collection
                // cannot happen mid-assignment.
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Other .NET languages see this indexer under the name ModelFeatureList.
        /// </summary>
        [IndexerName("ModelFeatureList")]
        public unsafe moSolidToSheetMetal_c* this[int index]
        {
            get { return (moSolidToSheetMetal_c*)base[index].Feature; }
            set
            {
                base[index].Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }

        public SolidToSheetMetalRequest(CoreComponent_c coreComp) : base(coreComp)
        {
        }

        public SolidToSheetMetalRequest(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f)
        {
        }
    }
}
