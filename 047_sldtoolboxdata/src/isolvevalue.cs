/*
 * Exposes to COM one possible value of a UI element, as a string, and whether it is the current
 * one.
 */
using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for ISolveValue.
	/// </summary>
	[System.Runtime.InteropServices.Guid("5349F812-7A56-4bb4-8C23-82FB97B22F8B")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ISolveValue
	{
		string Value
		{
			get;
		}

		bool IsCurrent
		{
			get;
		}

    }
}
