using System;


namespace IxreLor
{
    /// <summary>
    /// Feature request that sets reference-plane model features.
    /// </summary>
    public abstract class RefPlaneFeatureRequest : FeatureRequest_c
    {
        #region Properties

        /// <summary>
        /// Sets the ModelFeature
        /// </summary>
        public unsafe moRefPlane_c *ModelFeature
        {
            get { return (moRefPlane_c*)Feature.Feature; }
            // The reference-plane pointer is stored through its moFeature_c base type. No check is
            // made on the pointer here, so it must point to a valid moRefPlane_c for as long as
            // the request uses it.
            set { Feature.Feature = (moFeature_c *)value; GC.KeepAlive( this); }
        }

        /// <summary>
        /// Sets the ModelFeatureList
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ModelFeatureList")]
        public unsafe moRefPlane_c *this[int index]
        {
                    // Sets the feature slot at this index on the base request; the range of index is left
            // to base[index].
            set { base[index].Feature = (moFeature_c *)value; GC.KeepAlive( this); }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="coreComp"> CoreComponent_c object that is the parent of the CoreFeature_c objects</param>
        public RefPlaneFeatureRequest( CoreComponent_c coreComp) : base( coreComp)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="coreComp"> CoreComponent_c object that is the parent of the CoreFeature_c objects</param>
        /// <param name="f"> CoreFeature_c object to initialize features with</param>
        public RefPlaneFeatureRequest( CoreComponent_c coreComp, CoreFeature_c f) : base( coreComp, f)
        {
        }
        #endregion
    }
}
