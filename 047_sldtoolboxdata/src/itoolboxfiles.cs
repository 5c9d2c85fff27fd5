using System;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IToolboxFiles.
	/// </summary>
	[System.Runtime.InteropServices.Guid("59B7661A-0204-48de-B240-A48EF7273D84")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IToolboxFiles
	{
		/// <summary>
		/// The number of items in the collection.
		/// </summary>
		int ElementCount
		{
			// Bounds the index passed to GetElement.
			get;
		}

		/// <summary>
		/// Returns an IToolboxFile object from the index.  Note to COM users
		/// the index is zero based.
		/// </summary>
		/// <param name="nWhichOne">index</param>
		/// <returns>an IToolboxfile object</returns>
		IToolboxFile GetElement(int nWhichOne);

    }
}
