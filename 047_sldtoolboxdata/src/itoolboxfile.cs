using System;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IToolboxFile.
	/// </summary>
	[System.Runtime.InteropServices.Guid("A305B40F-E3BD-4023-B7AD-E46702B3C19D")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IToolboxFile
	{
		/// <summary>
		/// The fully qualified XML filename.
		/// </summary>
		string Filename
		{
			get;
		}

		/// <summary>
		/// The error message associated with the file if the filename is not valid.
		/// </summary>
		string ErrorMessage
		{
			// Holds text only when Filename is not valid.
			get;
		}

		/// <summary>
		/// Load a file.
		/// </summary>
		/// <param name="sPartFilename">fully qualified XML filename</param>
		/// <returns>ErrorEnums error value</returns>
		ErrorEnums Load( string sPartFilename );

		/// <summary>
		/// Save a toolbox file.
		/// </summary>
		/// <returns>ErrorEnums error value</returns>
		ErrorEnums Save();


		/// <summary>
		/// Get the title of the current file.
		/// </summary>
		/// <param name="sTitle">out parameter which is the title</param>
		bool GetTitle( out string sTitle );

		/// <summary>
		/// Get the base designation of the current file.
		/// </summary>
		/// <param name="sBaseDesignation">out parameter which is the base designation</param>

		bool GetBaseDesignation( out string sBaseDesignation );

		/// <summary>
		/// Returns whether the current file is enabled.
		/// </summary>
		/// <param name="bEnabled">out parameter whether or not the IToolboxFile is enabled</param>
		bool GetEnabled( out bool bEnabled );

		/// <summary>
		/// Returns whether the current file is Isolator file.
		/// </summary>
		/// <param name="bIsStackComponent">out parameter whether current file is Isolator or not</param>
        bool GetIsStackComponent(out bool bIsStackComponent);

		/// <summary>
		/// Returns whether the current file is one that has been created
		/// by the user.
		/// </summary>
		/// <param name="bIsUserPart">out parameter whether or not the current file is user created</param>
		bool GetIsUserPart(out bool bIsUserPart);

		/// <summary>
		/// Returns the PartNumberID of the current file.
		/// </summary>
		/// <param name="sPartNumberID">out parameter the PartNumberID string</param>
        bool GetPartNumberID(out string sPartNumberID);
		/// <summary>
		/// Returns the Thread Diameter for a particular size.  Used for stand-alone fasteners only.
		/// </summary>
		/// <param name="sSize">The size designation and thread nominal diameter on the LH value</param>
		/// <returns>The size in meters</returns>
        double GetThreadDiameterForSize(string sSize);

		/// <summary>
		/// Returns the Thread Advance for a particular size.  Used for stand-alone fasteners only.
		/// </summary>
		/// <param name="sSize">The size designation and thread nominal diameter on the LH value</param>
		/// <returns>The advance in meters</returns>
        double GetThreadAdvanceForSize(string sSize);
		/// <summary>
		/// Returns whether or not the current file is intended to only have a single part
		/// number to be generated. 
		/// </summary>
		/// <param name="bAllowSinglePartNumber">out paramater whether or not a single part number will be generated</param>
		bool GetAllowSinglePartNumber(out bool bAllowSinglePartNumber);

        /// <summary>
        /// The IToolboxSolver, used for solving each part file.
        ///</summary>
        IToolboxSolver ISolver
		{
			// The solver works on this file, and IPartNumbers holds its results.
			get;
		}


        /// <summary>
        ///  The available Part Units.
        /// </summary>
		ePartUnits PartUnits
        {
			get;
		}

		/// <summary>
		/// The type of SOLIDWORKS model represented in the file.
		/// </summary>
		ToolboxComponentType ComponentType
		{
			get;
		}

		/// <summary>
		/// The part standard name of the current file.
		/// </summary>
		string StandardName
		{
			get;
		}

		/// <summary>
		/// Whether or not the current file has a non-blank string assigned to
		/// the grid value.  Use this to determine if you will use feature or
		/// custom property approach for setting data values.
		/// </summary>
		bool HasDataset
		{
			// Decides whether values go through features or through custom properties.
			get;
		}

		/// <summary>
		/// The IPartNumbers object, which is the generated part numbers from
		/// the IToolboxSolver object.  Note this object is only valid if you have "Solved".

		/// </summary>
        IPartNumbers IPartNumbers
		{
			// Holds valid data only after a solve has run.
			get;
		}
        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>The color.</value>
        int Color
        {
            // The color is returned as a packed int.
            get;
        }
	}
}
