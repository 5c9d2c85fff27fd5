/*
 * A COM-visible indexed collection of IToolboxDirectory objects, the type that
 * IToolboxDirectory.Directories and GetDirectories return.
 */
using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IToolboxDirectories.
	/// </summary>
	[System.Runtime.InteropServices.Guid("650F452B-5D3B-4759-AB67-F5F28E711E36")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IToolboxDirectories
	{
		int ElementCount
		{
			get;
		}

		IToolboxDirectory GetElement(int nWhichOne);
    }
}
