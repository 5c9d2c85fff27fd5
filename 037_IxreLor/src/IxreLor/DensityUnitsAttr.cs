using System;

namespace IxreLor
{
    /// <summary>
    /// Class holds the attributes for the density-unit type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DensityUnitsAttr : UnitsAttr
    {
        #region Constructor

        /// <summary>
        /// The constructor initializes the class with default values.
        /// </summary>
		public DensityUnitsAttr()
              : base(UnitsAttr.Units.density, (double)0.0, (double)1000.0)
        {
        }
        #endregion

        #region Overridden functions from UnitsAttr class

        /// <summary>
        /// Method converts the actual value into the display value with units.
        /// </summary>
        /// <param name="value">
        /// Density value to be converted.
        /// </param>
        /// <returns>
        /// Returns string containing the density value in current density-unit format.
        /// </returns>
        public override string ConvertToUi( IUnitsConversion converter, double value, bool showUnitNames, bool removePadZero)
        {
            string retStr;

            // Neither showUnitNames nor removePadZero is passed on, so the output is whatever
            // ConvertToUiDensity gives for the value alone.
            retStr = converter.ConvertToUiDensity( value);
            // Keeps this attribute reachable until the converter call has returned.
            GC.KeepAlive( this);
            return( retStr);
        }

        /// <summary>
        /// Method converts the actual value into the display value without displaying any units.
        /// </summary>
        /// <param name="value">
        /// Density value to be converted.
        /// </param>
        /// <returns>
        /// Returns a string containing the density value in the current density-unit format without the unit name.
        /// </returns>
        public override string ConvertToUiValue( IUnitsConversion converter, double value)
        {
            string retStr;

            retStr = converter.ConvertToUiDensityValue( value);
            GC.KeepAlive( this);
            return( retStr);
        }

        /// <summary>
        /// Converts the density-unit value to the actual density value.
        /// </summary>
        /// <param name="value">
        /// Density value in current density-unit format(without the unit name).
        /// </param>
        /// <returns>
        /// Returns a double value holding the actual density value.
        /// </returns>
        public override double ConvertToSystem( IUnitsConversion converter, string value)
        {
            double retVal;
			
            retVal = converter.ConvertToSystemDensity( value);
            GC.KeepAlive( this);
            return( retVal);
        }

        /// <summary>
        /// Convert the input value(string) to a double value using format depending
        /// upon the length unit.
        /// </summary>
        /// <param name="value">
        /// Density value to be converted to a double value.
        /// </param>
        /// <returns>
        /// Returns a zero value since no uiLenVal is used for the density value.
        /// </returns>
		public override double convertToUiLengthVal(IUnitsConversion converter, string value )
		{
			// Density has no length-based UI value, so this always returns zero whatever the input
			// string is.
			double retVal = 0;
			
			return( retVal );
		}

        /// <summary>
        /// Method to check if the input value(string) is a valid unit value.
        /// </summary>
        /// <param name="value">
        /// Density value (without a unit name) to be validated.
        /// </param>
        /// <returns>
        /// Returns true if the value string is a valid density value.
        /// </returns>
		public override bool IsValidValueString( IUnitsConversion converter, string value )
		{
            // Only the format is checked here; unlike the angle attribute, the parsed value is
            // never compared with MinimumValue or MaximumValue, so text outside 0 to 1000 can
            // still pass.
            bool retVal = converter.ValidSystemDensityValue( value );
            GC.KeepAlive(this);
            return (retVal);

		}

        /// <summary>
        /// Method returns the step value to be used for spinners, taken from the length step increment.
        /// </summary>
        /// <returns>
        /// Returns the length step increment in use.
        /// </returns>
        public override double StepValue( IUnitsConversion converter)
        {
            double retVal;

            // Density spinners step by the length increment, since the converter is given no
            // density step here.
            retVal = converter.LengthStepIncrement;
            GC.KeepAlive( this);
            return (retVal);
        }
        #endregion
    }
}
