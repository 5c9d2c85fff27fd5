using System;
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IToolboxDirectory.
	/// </summary>
	[System.Runtime.InteropServices.Guid("4D4B7BEB-BD93-48fb-9805-CDA0A039A8A2")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IToolboxDirectory
	{
		/// <summary>
		/// Returns the collection of sub IToolboxDirectory in current folder.
		/// </summary>
		IToolboxDirectories Directories
		{
			get;
		}

		/// <summary>
		/// Returns the collection of IToolboxFiles in current folder.
		/// </summary>
		IToolboxFiles ToolboxFiles
		{
			get;
		}

		/// <summary>
		/// Name of current folder
		/// </summary>
		bool GetTitle(out string sTitle);
        
		/// <summary>
		/// The sub IToolboxDirectories of current folder.
		/// </summary>
		bool GetDirectories(out IToolboxDirectories toolboxDirectories);


		/// <summary>
		/// The IToolboxFiles of current folder.
		/// </summary>
		bool GetToolboxFiles(out IToolboxFiles toolboxFiles);

		/// <summary>
		/// The parent IToolboxDirectory of current folder.
		/// </summary>
		IToolboxDirectory ParentDirectory
		{
			// Same as GetParentDirectory, exposed as a property.
			get;
		}
		
		/// <summary>
		/// Retrieves the parent folder of current folder.
		/// </summary>
		bool GetParentDirectory(out IToolboxDirectory parentDirectory);

		/// <summary>
		/// Whether or not this IToolboxDirectory contains IToolboxFiles which have EnabledStatus true.
		/// </summary>
		bool HasEnabledFiles
		{
			get;
		}
		
		/// <summary>
		/// Retrieves the latest files of current folder.
		/// </summary>
		/// <returns>ErrorEnums error value</returns>
		ErrorEnums GetLatestFiles();

        /// <summary>
        /// Whether or not this IToolboxDirectory contains IToolboxFiles which have the specified 
        /// part number ID.
        /// </summary>
        ///  <param name="inPartNumberID">The subject PartNumberID.</param>
        bool HasPartNumberId(string inPartNumberID);


	}
}
