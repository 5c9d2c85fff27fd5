using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IConfigElement.
	/// </summary>
	[System.Runtime.InteropServices.Guid("7FF13048-2114-4af7-B970-1F1659CB1E54")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IConfigElement
	{
		/// <summary>
		/// Value of feature
		/// </summary>
		string FeatureValue
		{
			// Read-only to COM callers; the interface exposes no setter, so the value cannot be
			// changed through it.
			get;
		}

		/// <summary>
		/// Type of the model tree feature
		/// </summary>
		ModelFeatureType FeatureType
		{
			get;
		}

		/// <summary>
		/// Name of the model tree feature
		/// </summary>
		string FeatureName
		{
			get;
		}

        /// <summary>
        /// Convert unit to document unit based on drop down.
        /// </summary>
        bool ConvertUnit
        {
            // When true, the value is converted to the document unit before it is applied to the
            // feature.
            get;
        }
    }
}
