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

namespace APICoupler
{
    /// <summary>
    /// Holds the data pointer for a simple extrude. The feature pointer stays null after
    /// construction.
    /// </summary>
    public class apiSimpleExtrudeCoupler_c
    {

        // member variables

        unsafe private moFeature_c* m_feature;
        unsafe private apiSimpleExtrudeData_c* m_data;


        /*!	Constructor to be used when a simple extrude is being driven from a RefGeom
         * feature.
         * \param data Pointer to the data.  */
        unsafe public apiSimpleExtrudeCoupler_c(apiSimpleExtrudeData_c* data)
        {
            // No feature is attached here, so getFeature returns null for objects built with this
            // constructor.
            m_data = data;
            m_feature = null;
        }



        ///	Runs the command.

        /// @return
        ///		true if command ran successfully, false otherwise.
        ///
        public bool runEdit()
        {
            return false;
        }


        /// <summary>
        /// Always reports status 0.
        /// </summary>
        public int getStatus()
        {
            return 0;
        }


        /// <summary>
        /// Returns null for objects built with the constructor above.
        /// </summary>
        unsafe public moFeature_c* getFeature()
        {
            return m_feature;
        }
    }

}
