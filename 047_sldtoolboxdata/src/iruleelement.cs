using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IRuleElement.
	/// </summary>
	[System.Runtime.InteropServices.Guid("CDD3CCE8-4FB9-47b3-A9A5-7085336A3CDA")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IRuleElement
	{
		/// <summary>
		/// Integer value of the XML ID attribute
		/// </summary>
		int ID
		{
			// This matches the element ID that IToolboxSolver.Resolve takes as nIdChanged.
			get;
		}

		/// <summary>
		/// Solve value of rule
		/// </summary>
		string Value
		{
			get;
		}

		/// <summary>
		/// Type of the element
		/// </summary>
		ParameterType ParameterType
		{
			get;
		}

		/// <summary>
		/// Whether or not this element is a controller of the ICDLib.xls spreadsheet
		/// </summary>
		bool IsController
		{
			// Elements with this set drive the solve when IToolboxSolver.SolveControllers runs.
			get;
		}

    }
}
