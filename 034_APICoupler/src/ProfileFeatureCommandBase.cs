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
        /// Neither argument is stored by this constructor, so Feature returns null unless m_feature
        /// is set somewhere else.
        /// </summary>
        public unsafe ProfileFeatureCommandBase(apiData_c *data, moFeature_c *feature)
        { }

        /// <summary>
        /// Feature property 
        /// </summary>
        public unsafe moProfileFeature_c* Feature
        {
            // Raw native pointer with no null check.
            get { return m_feature; }
        }

        #region data
        /// <summary>
        /// Not assigned by the constructor shown above.
        /// </summary>
        unsafe moProfileFeature_c* m_feature;
        #endregion
    }
}
