using IxreLor;
using CmdInterface;
using OperationBase;
using CouplingBase;


namespace APICoupler
{
    /// <summary>
    /// Base class for API commands that work on a profile feature.
    /// </summary>
    public abstract class ProfileFeatureCommandBase : ConvertEntitiesCommandBase
    {
        /// <summary>
        /// The data goes to the command; the feature is the sketch the command works in.
        /// </summary>
        public unsafe ProfileFeatureCommandBase(apiData_c *data, moFeature_c *feature) : base(data)
        { m_feature = (moProfileFeature_c*)feature; }

        /// <summary>
        /// Feature property 
        /// </summary>
        public unsafe moProfileFeature_c* Feature
        {
            // Raw native pointer with no null check.
            get { return m_feature; }
        }

        #region data
        unsafe moProfileFeature_c* m_feature;
        #endregion
    }
}
