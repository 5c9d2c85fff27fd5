using System;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IToolboxSolver.
	/// </summary>
	[System.Runtime.InteropServices.Guid("81E70A67-CFC2-4a83-B803-354E34DFC030")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IToolboxSolver
	{
		/// <summary>
		/// Change the solving rules of the current IToolboxFile
		/// </summary>
		/// <param name="sGridValues">The values to apply</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums Restore( string sGridValues);

		/// <summary>
		/// Solve for a single case in the solver
		/// </summary>
		/// <param name="sGridValues">The values to apply</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums SolveSingle( string sGridValues );

		/// <summary>
		/// Solve based on a size designation
		/// </summary>
		/// <param name="sSize">The size designation</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums SolveForSize( string sSize );

		/// <summary>
		/// Solve based on a length 
		/// </summary>
		/// <param name="nLength">The target length</param>
		/// <param name="bGreaterLengthNeeded">whether or not to allow lengths to be greater than requested value</param>
		/// <param name="sGridValues">The grid values to apply</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums SolveForLength( double nLength, bool bGreaterLengthNeeded, string sGridValues );

		/// <summary>
		/// Solve based upon both size and length
		/// </summary>
		/// <param name="sSize">The size designation</param>
		/// <param name="nLength">The target length</param>
		/// <param name="bGreaterLengthNeeded">whether or not to allow lengths to be greater than requested value</param>
		/// <param name="sGridValues">The grid values to apply</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums SolveForSizeAndLength( string sSize, double nLength, bool bGreaterLengthNeeded, string sGridValues );

		/// <summary>
		/// Solve on diameter input
		/// </summary>
		/// <param name="nDiameter">The target diameter</param>
		/// <param name="bInsideDiameter">Whether or not the target diameter is the inside diameter or not.</param>
		/// <param name="sGridValues">The grid values to apply</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums SolveForDiameter( double nDiameter, bool bInsideDiameter, string sGridValues );

		/// <summary>
		/// Solve based on both diamter and length
		/// </summary>
		/// <param name="nDiameter">The target diameter</param>
		/// <param name="nLength">The target length</param>
		/// <param name="bGreaterLengthNeeded">whether or not to allow lengths to be greater than requested value</param>
		/// <param name="bInsideDiameter">Whether or not the target diameter is the inside diameter or not.</param>
		/// <param name="sGridValues">The grid values to apply</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums SolveForDiameterAndLength( double nDiameter, double nLength, bool bGreaterLengthNeeded,
			bool bInsideDiameter, string sGridValues );


		/// <summary>
		/// Whether or not there is a size match for the sSize param
		/// </summary>
		/// <param name="sSize">The size designation to test</param>
		/// <returns>True if there is a size, false otherwise</returns>
		bool HasMatchingSize( string sSize );

		/// <summary>
		/// Whether or not there is a diameter match for the nDiameter param
		/// </summary>
		/// <param name="nDiameter">The diameter value in meters</param>
		/// <returns>True if there is a diameter, false otherwise</returns>
		bool HasMatchingDiameter( double nDiameter );

		/// <summary>
		/// Using the input controllers to drive the solver
		/// </summary>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums SolveControllers();
		/// <summary>
		/// Resolve the file with a changed rule element.  Use the IUiElement interface 
		/// to determine the element that changed.
		/// </summary>
		/// <param name="nIdChanged">the id of the UI element that changed</param>
		/// <param name="sNewValue">the value</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums Resolve(int nIdChanged, string sNewValue );

		/// <summary>
		/// The count of the solves that have occurred.
		/// </summary>
		int SolveCount
		{
			// Valid GetSolve indexes run from zero up to SolveCount minus one.
			get;
		}


		/// <summary> 
		/// Sets the copy part mode used by the solver.
		/// </summary>
		/// <param name="bCopyPartMode">whether or not copy part mode is on</param>
		void SetCopyPartModeStringValue(bool bCopyPartMode);


		/// <summary>
		/// Retrieve an IToolboxSolve object
		/// </summary>
		/// <param name="nWhichOne">The index based on the SolveCount property</param>
		/// <returns>an IToolboxSolve object</returns>
		IToolboxSolve GetSolve( int nWhichOne );

		/// <summary>
		/// Returns an IToolboxSolve object (COM/MACRO Approach)
		/// </summary>
		/// <param name="nWhichOne">index into the solver</param>
		/// <param name="theSolve">The requested IToolboxSolve</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums GetSolve2( int nWhichOne, out IToolboxSolve theSolve );

		/// <summary>
		/// Sets a custom property value for a configuration of the toolbox part.
		/// </summary>
		/// <param name="sConfigName">The configuration name</param>
		/// <param name="sPropertyName">The custom property name</param>
		/// <param name="sPropertyValue">The custom property value</param>
		void SetConfigCustomPropertyValues(string sConfigName, string sPropertyName, string sPropertyValue);

		/// <summary>
		/// Sets the name of the SOLIDWORKS configuration to create.
		/// </summary>
		/// <param name="sConfigName">The name of the SOLIDWORKS configuration to create</param>
		void SetConfigNames(string sConfigName);

		/// <summary>
		/// Used to define a complex configuration based on the part number, description and name of the SOLIDWORKS configuration
		/// that should be generated.
		/// </summary>
		/// <param name="partNumber">The part number string</param>
		/// <param name="partDescription">The description param</param>
		/// <param name="sConfigName">The desired SOLIDWORKS config name</param>
		void SetConfigNamesDetailed(string partNumber, string partDescription, string sConfigName);

		/// <summary>
		/// The error message from the last solve
		/// </summary>
		string ErrorMessage
		{
			// Holds the message from the most recent solve.
			get;
		}
	}
}
