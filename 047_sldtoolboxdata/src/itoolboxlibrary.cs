using System;

namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IToolboxLibrary.
	/// </summary>
	[System.Runtime.InteropServices.Guid("2986F61A-189F-4b74-8666-8ABBF7CE8AEB")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IToolboxLibrary
	{
		/// <summary>
		/// Initialize the SOLIDWORKS Toolbox API
		/// </summary>
		/// <param name="sPartFolder">the SOLIDWORKS toolbox library, normally C:\ProgramData\Configuration\Toolbox</param>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums Initialize( string sPartFolder );

		/// <summary>
		/// Returns an IToolboxFile object based on a PartNumberID
		/// </summary>
		/// <param name="sPartNumberID">The PartNumberID (SOLIDWORKS configuration property)</param>
		/// <returns>IToolboxfile object</returns>
		IToolboxFile LoadByPartNumberID( string sPartNumberID );

		/// <summary>
		/// Returns an IToolboxFile object by file path
		/// </summary>
		/// <param name="sFilename">XML filename in toolbox</param>
		/// <returns>IToolboxfile object</returns>
		IToolboxFile LoadByFileName(string sFilename);

		/// <summary>
		/// Returns an IToolboxDirectory based on a directory path
		/// </summary>
		/// <param name="sPath">The directory path, e.g. CAPSCREWS or CAPSCREW\Hex</param>
		/// <returns>an IToolboxDirectory object</returns>
		IToolboxDirectory GetDirectory( string sPath );

		/// <summary>
		/// Returns an IToolboxDirectory that contains IToolboxFiles that match the passed FileFilter
		/// </summary>
		/// <param name="eFilter">The file filter</param>
		/// <returns>IToolboxDirectory object</returns>
		IToolboxDirectory GetFilteredDirectory( FileFilter eFilter );

		/// <summary>
		/// The IToolboxDirectory object
		/// </summary>
		IToolboxDirectory IToolboxDirectory
		{
			// The root directory of the initialized library.
			get;
		}

		/// <summary>
		/// Save Toolbox index file.  Must have editNLS permission
		/// </summary>
		/// <returns>ErrorEnums object</returns>
		ErrorEnums SaveIndex();
		/// <summary>
        /// Checks the toolbox library out of PDM.
        /// </summary>
        /// <returns>ErrorEnums.</returns>
        ErrorEnums EpdmCheckOutIndexFile();
        /// <summary>
        /// Sets the epdm get latest on initialize.
        /// </summary>
        /// <value>if set to <c>true</c>, get latest from EPDM; otherwise, <c>false</c>.</value>
        bool EpdmGetLatestOnInitialize
		{
			// Write-only; set it before Initialize so that it applies when the library loads.
			set;
		}
	}
}
