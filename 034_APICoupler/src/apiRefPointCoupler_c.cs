using System.Linq;
using Microsoft.Win32.SafeHandles;


using CmdInterface;
using OperationBase;
using FeatureOperation;
using IxreLor;

using APITools;
//-------------------------------------------------
// API coupler is the interface to the operation
// code. It provides a set of calls
// that set command dialog settings,start commands
// and provide other functions that are specific to
// specific API commands and features
//---------------------------------------------------

public class apiRefPointCoupler_c
{

	// member variables

	unsafe private moFeature_c* m_feature;
	unsafe private apiRefPointData_c* m_data;


	/*!	Constructor to be used when a RefPoint is being driven from a RefGeom
	 * feature.
	 * \param data Pointer to the data.  */
	unsafe public apiRefPointCoupler_c(apiRefPointData_c *data)
	{
		// This constructor attaches no feature, so getFeature returns null for objects built with
		// it.
		m_data = data;
		m_feature= null;
	}




	/// <summary>
	/// Always reports status 0.
	/// </summary>
	public int getStatus()
	{
		return 0;
	}


    unsafe public moFeature_c* getFeature()
    {
        return m_feature;
    }
}
