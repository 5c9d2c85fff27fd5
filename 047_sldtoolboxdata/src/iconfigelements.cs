using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IConfigElements.
	/// </summary>
	[System.Runtime.InteropServices.Guid("3858A09A-D4CA-4216-9CF8-FEAFDC361FA1")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IConfigElements
	{
		/// <summary>
		/// Name of the configuration to which the IConfigElements object belongs
		/// </summary>
		string ConfigName
		{
			get; 
		}

		/// <summary>
		/// Number of IConfigElement objects
		/// </summary>
		int ElementCount
		{
			// Bounds the index passed to GetElement; zero means the configuration drives no
			// features.
			get;
		}

		/// <summary>
		/// Retrieve a particular IConfigElement from the collection
		/// </summary>
		/// <param name="nWhichOne">index of IConfigElement</param>
		/// <returns>IConfigElement object</returns>
		IConfigElement GetElement(int nWhichOne);

    }
}
