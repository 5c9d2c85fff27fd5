using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IToolboxSolve.
	/// </summary>
	[System.Runtime.InteropServices.Guid("5DA5C13F-D666-4ff9-A7E1-5BF27E4BA2A0")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IToolboxSolve
	{
		/// <summary>
		/// The IUiElements object from this solve
		/// </summary>
		IUiElements UiElements
		{
			// These elements describe the form parameters for this solve.
			get;
		}

		/// <summary>
		/// The IConfigElements object for this solve
		/// </summary>
		IConfigElements ConfigElements
		{
			get;
		}

		/// <summary>
		/// The GridValues represented in a single string
		/// </summary>
		string GridValues
		{
			// Passing this string to IToolboxSolver.Restore or SolveSingle reproduces the solve.
			get;
		}

		/// <summary>
		/// The IPartNumber object.
		/// </summary>
		IPartNumber PartNumber
		{
			get;
		}

		/// <summary>
		/// The comment assigned to this solve.
		/// </summary>
		string Comment
		{
			get;
		}

		/// <summary>
		/// The designation value for this solve.
		/// </summary>
		string Designation
		{
			get;
		}

		/// <summary>
		/// The base designation for this solve.
		/// </summary>
		string BaseDesignation
		{
			get;
		}

		/// <summary>
		/// The Size value for this solve.
		/// </summary>
		string Size
		{
			get;
		}

    }
}
