/*
 * Contract for a builder that starts from a Fastener, adds named configurations, sets suppression,
 * dimension and custom property values, then finishes each configuration and the fastener.
 */
using System;

namespace ContentBase
{
    public interface IConfigBuilder
    {
        Boolean InitFastener(Fastener theFastener, ref string sErrorMessage);

        Boolean AddConfig(string sConfigName, string sPartNumber, string sComment);

        Boolean SetFeatureSuppression(string sFeatureName, Boolean bSuppressed);
        Boolean SetDimensionValue(string sDimensionName, double nDimensionValue);
        Boolean SetCustomPropertyValue(string sPropertyName, string sPropertyValue);

        void FinishConfig();
        void FinishFastener();

        string CopyPartFolder { get; set; }
    }
}
