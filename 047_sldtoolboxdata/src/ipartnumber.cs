using System;
   
namespace sldtoolboxdata
{
	/// <summary>
	/// Summary description for IPartNumber.
	/// </summary>
	[System.Runtime.InteropServices.Guid("D4C71B67-D283-4793-9484-99A6C075ED40")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IPartNumber
	{

		/// <summary>
		/// The generated part number
		/// </summary>
		string PartNumberValue
		{
			// PartNumberValue is what the IPartNumbers lookups and Remove match against.
			get; set;
		}

		/// <summary>
		/// The configuration name within the SOLIDWORKS model where the part resides
		/// </summary>
		string ConfigName
		{
			get; set;
		}


		/// <summary>
		/// The grid values to re-create the PartNumber
		/// </summary>
		string GridValues
		{
			// This string can be passed back to the solver to rebuild the same part number.
			get; set;
		}

		/// <summary>
		/// Description for the part
		/// </summary>
		string Description
		{
			get; set;
		}


		/// <summary>
		/// Comment for the part
		/// </summary>
		string Comment
		{
			get; set;
		}

    }
}
