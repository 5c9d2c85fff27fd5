/*
 * A COM-visible indexed collection of ISolveValue items, with a count, lookup by index and lookup
 * of the current item.
 */
using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for ISolveValues.
	/// </summary>
	[System.Runtime.InteropServices.Guid("F16F7525-5923-477a-AC0F-344D96BAA9F7")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ISolveValues
	{
		int Count
		{
			get;
		}

		ISolveValue GetItem(int nItem);

		ISolveValue GetCurrentItem();
    }
}
