using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Type of a model tree feature driven by a configuration element.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ModelFeatureType : int
	{
		/// <summary>
		/// The numeric values cross the COM boundary as int, so existing members must keep their
		/// numbers.
		/// </summary>
		eNone = 0,
		eSuppression = 1,
		eDimension = 2,
		eCustomProperty = 3,
		eMaterial = 4,
		// the configuration builder's names: an unsupported element drives nothing, a sketched
		// feature's element its suppression; a sketch element changes nothing
		mfUnsupported = eNone,
		mfSketcheFeature = eSuppression,
		mfSketch = 5,
	}
}
