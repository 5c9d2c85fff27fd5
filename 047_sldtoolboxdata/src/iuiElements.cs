using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IUiElements.
	/// </summary>
	[System.Runtime.InteropServices.Guid("84669980-DBA9-41e9-BA1D-6F4B57EF60FB")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IUiElements
	{
		/// <summary>
		/// The count of the IUiElements.
		/// </summary>
		int ElementCount
		{
			// Bounds the index passed to GetElement.
			get;
		}

		/// <summary>
		/// Retrieve an individual IUiElement
		/// </summary>
		/// <param name="nWhichOne">The index</param>
		/// <returns>An IUiElement object</returns>
		IUiElement GetElement(int nWhichOne);

    }
}
