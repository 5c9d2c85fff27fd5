using System;
using System.Runtime.InteropServices;

using SolidWorks.Interop.sldworks;


namespace sldtoolboxdata
{
    /// <summary>
    /// Summary description for ConfigElement.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true),GuidAttribute("01733BD4-FBFA-4c15-A9A4-1DB7B24D83AF")]
    public class ConfigElement : RuleElement, IConfigElement
    {
        // parameter id
        ModelFeatureType iConfigElementType;
        // feature (or model dimension) name of the feature to change
        String iFeatureName;
        // for a model dimension, this is interpreted as unit prefix
        bool iConvertUnit;

        /// <summary>
        /// The base constructor runs first and copies the rule's current value, which is then
        /// overwritten with sValue below.
        /// </summary>
        public ConfigElement(RuleDefBase rdb, String sFeatureName, String sValue, bool bConvertUnit):base(rdb)
        {
            iConfigElementType = rdb.FeatureType;
            // Reset before the check so a RuleDef without a ParameterID ends up eUndefined rather
            // than keeping whatever the base constructor read.
            ParameterType = ParameterType.eUndefined;
            if (rdb is RuleDef)
            {
                RuleDef rd = (rdb as RuleDef);
                // Unlike the base constructor, this guards against a null ParameterID.
                if (rd.ParameterID != null)
                    ParameterType = rd.ParameterID.MainParameterType;
            }
            iFeatureName = sFeatureName;
            // This is initial value from a rule being executed.
            Value = sValue;
            
            // For a model dimension this flag is read as the unit prefix.
            iConvertUnit = bConvertUnit;
        }

        #region Com Interface
        
        public ModelFeatureType FeatureType
        {
            get{return iConfigElementType;}
            set {iConfigElementType = value;}
        }

        public String FeatureName
        {
            get{return iFeatureName;}
        }

        /// <summary>
        /// Same string as the inherited Value, under the name COM callers use for the new feature
        /// value.
        /// </summary>
        public String FeatureValue
        {
            get{return Value;}
        }
        public Boolean ConvertUnit
        {
            get { return iConvertUnit; }
        }

        #endregion
    }
}
