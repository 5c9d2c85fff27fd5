using System;
   
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IPartNumbers.
	/// </summary>
	[System.Runtime.InteropServices.Guid("9B35CBA9-8696-483e-B788-4DF6CC5610F5")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IPartNumbers
	{
		/// <summary>
		/// The number of IPartNumber objects
		/// </summary>
		int Count
		{
			// Bounds the index passed to GetItem, from zero up to Count minus one.
			get;
		}


		/// <summary>
		/// Returns an IPartNumber object based on an index
		/// </summary>
		/// <param name="nItem">index</param>
		/// <returns>an IPartNumber object</returns>
		IPartNumber GetItem( int nItem );

		/// <summary>
		/// Returns an IPartNumber object based on a PartNumber
		/// </summary>
		/// <param name="sPartNumber">the PartNumber value</param>
		/// <returns>an IPartNumber object</returns>
		IPartNumber GetPartNumber( string sPartNumber );

		/// <summary>
		/// Returns an IPartNumber object based on a SOLIDWORKS configuration name
		/// </summary>
		/// <param name="sConfigName">The SOLIDWORKS configuration name</param>
		/// <returns>an IPartNumber object</returns>
		IPartNumber GetPartNumberByConfigName( string sConfigName );

		/// <summary>
		/// Adds a part number to the IPartNumbers object
		/// </summary>
		/// <param name="sPartNumber">A part number value</param>
		/// <param name="sDescription">The part number description</param>
		/// <param name="sConfigName">The configuration name</param>
		/// <param name="sGridValues">Grid values to recreate the part</param>
		/// <returns>an ErrorEnums object</returns>
		ErrorEnums Add( string sPartNumber, string sDescription, string sConfigName, string sGridValues );
		
		/// <summary>
		/// Update the member values in the IPartNumbers object
		/// </summary>
		/// <param name="sOldPartNumber">current part number value</param>
		/// <param name="sPartNumber">new part number value</param>
		/// <param name="sDescription">new part number description</param>
		/// <param name="sConfigName">The configuration name</param>
		/// <param name="sGridValues">Grid values to recreate the part number value</param>
		/// <returns>an ErrorEnums object</returns>
		ErrorEnums UpdateOnEdit(string sOldPartNumber, string sPartNumber, string sDescription, string sConfigName, string sGridValues);

		/// <summary>
		/// Update the grid vales for an IPartNumber item.
		/// </summary>
		/// <param name="sConfigName">configuration name of the ipartnumber that should be updated</param>
		/// <param name="sGridValues">New grid values</param>
		/// <returns>an ErrorEnums object</returns>
		ErrorEnums UpdateGridValues(string sConfigName, string sGridValues);


		/// <summary>
		/// Returns an IPartNumber object based on a GridValue string
		/// </summary>
		/// <param name="gridValue">The GridValue value</param>
		/// <param name="lengthId">The Id of the length control in the grid values string</param>
		/// <returns>an IPartNumber object</returns>
		IPartNumber GetPartNumberByGridValue(string gridValue, string lengthId);

		/// <summary>
		/// Remove an IPartNumber object from the IPartNumbers object
		/// </summary>
		/// <param name="sPartNumber">The PartNumber value</param>
		/// <returns>an ErrorEnums object</returns>
		ErrorEnums Remove(string sPartNumber);

		/// <summary>
		/// Remove an IPartNumber object from the IPartNumbers object
		/// </summary>
		/// <param name="sConfigName">The SOLIDWORKS configuration name</param>
		/// <returns>an ErrorEnums object</returns>
		ErrorEnums RemoveByConfigName(string sConfigName);

		/// <summary>
		/// The error message if there was an error
		/// </summary>
		string ErrorMessage
		{
			// Holds the message from the most recent operation that failed.
			get;
		}

    }
}
