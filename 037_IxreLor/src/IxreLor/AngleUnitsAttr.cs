using System;

namespace IxreLor
{
    /// <summary>
    /// Validate the value-property against the Angle-unit type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class AngleUnitsAttr : UnitsAttr
    {

        /// <summary>
        /// Default constructor.
        /// </summary>
		public AngleUnitsAttr()
              : base(UnitsAttr.Units.angle, 0.0, (2.0 * Math.PI))
        {
        }

        /// <summary>
        /// Constructor allows the maximum of range to be used along with the angle-unit.
        /// </summary>
        /// <param name="min">
        /// Minimum value in actual units.
        /// </param>
        /// <param name="max">
        /// Maximum value in actual units.
        /// </param>
        public AngleUnitsAttr(double min, double max)
            : base(UnitsAttr.Units.angle, min, max)
        {
        }

        /// <summary>
        /// Constructor allows the maximum of range and values to be used along with the angle-unit.
        /// </summary>
        /// <param name="minActual">
        /// Minimum value in actual units.
        /// </param>
        /// <param name="minDisplay">
        /// Minimum value in display units.
        /// </param>
        /// <param name="maxActual">
        /// Maximum value in actual units.
        /// </param>
        /// <param name="maxDisplay">
        /// Maximum value in display units.
        /// </param>
        public AngleUnitsAttr(double minActual, double minDisplay, double maxActual, double maxDisplay)
            : base(UnitsAttr.Units.angle, minActual, minDisplay, maxActual, maxDisplay)
        {
        }

        #region Overridden functions from UnitsAttr class

        /// <summary>
        /// Method converts the actual value into the display value with units.
        /// </summary>
        /// <param name="value">
        /// Angle value (in radians) to be converted.
        /// </param>
        /// <returns>
        /// Returns string containing the angle value in current angle-unit format along with the unit name.
        /// </returns>
        public override string ConvertToUi(IUnitsConversion converter, double value, bool showUnitNames, bool removePadZero)
        {
            string retStr;

            retStr = converter.ConvertToUiAngle(value, showUnitNames, removePadZero);
            // Keeps this attribute reachable until the converter call has returned; the same
            // pattern follows every converter call in this class.
            GC.KeepAlive(this);
            return retStr;
        }

        /// <summary>
        /// Method converts the actual value into the display value without displaying any units.
        /// </summary>
        /// <param name="value">
        /// Angle value (in radians) to be converted.
        /// </param>
        /// <returns>
        /// Returns a string containing the angle value in the current angle-unit format without the unit name.
        /// </returns>
        public override string ConvertToUiValue(IUnitsConversion converter, double value)
        {
            string retStr;

            retStr = converter.ConvertToUiAngleValue(value);
            GC.KeepAlive(this);
            return retStr;
        }

        /// <summary>
        /// Converts the angle-unit value to radians(actual angle value).
        /// </summary>
        /// <param name="value">
        /// Angle value in current angle-unit format (without the unit name).
        /// </param>
        /// <returns>
        /// Returns a double value in radians (actual angle value).
        /// </returns>
        public override double ConvertToSystem(IUnitsConversion converter, string value)
        {
            double retVal;

            // The result is in radians, the unit MinimumValue and MaximumValue are held in.
            retVal = converter.ConvertToSystemAngle(value);
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Convert the input value(string) to a double value using format depending
        /// upon the length unit.
        /// </summary>
        /// <param name="value">
        /// Angle value to be converted to a double value.
        /// </param>
        /// <returns>
        /// Returns a zero value since no uiLenVal is used for angle.
        /// </returns>
        public override double convertToUiLengthVal(IUnitsConversion converter, string value)
        {
            // Angles have no length-based UI value, so this always returns zero whatever the input
            // string is.
            double retVal = 0;

            return (retVal);
        }

        /// <summary>
        /// Method to check if the input value(string) is a valid unit value.
        /// </summary>
        /// <param name="value">
        /// Angle value (without a unit name) to be validated.
        /// </param>
        /// <returns>
        /// Returns true if the value string is a valid angle value.
        /// </returns>
        public override bool IsValidValueString(IUnitsConversion converter, string value)
        {
            bool retVal = false;
            // Check the text's format first, so ConvertToSystem only ever runs on a string the
            // converter has already accepted as an angle.
            if (converter.ValidSystemAngleValue(value) == true)
            {
                // The range check runs on the parsed value in radians, not on the display text, so
                // MinimumValue and MaximumValue are compared in actual units whatever angle unit
                // is shown.
                double actualVal = ConvertToSystem(converter, value);
                // Allow values a hair outside the stored range so an angle parsed from display
                // text at the exact limit still passes. For example, the default maximum of 2π may
                // come back from a rounded display such as 360 degrees as slightly over
                // 6.283185307, and the 1e-11 margin still accepts it.
                if ((actualVal >= ((double)(this.MinimumValue - 0.00000000001)))
                   && (actualVal <= ((double)(this.MaximumValue + 0.00000000001))))
                    retVal = true;
                else
                    retVal = false;
            }
            else
                retVal = false;
            // Returns false both for unreadable text and for a value outside the range, so a
            // caller cannot tell which check failed.
            return (retVal);
        }

        /// <summary>
        /// Method returns the step value to be used for spinners for angles.
        /// </summary>
        /// <returns>
        /// Returns an angle value in radians.
        /// </returns>
        public override double StepValue(IUnitsConversion converter)
        {
            double retVal;

            // The spinner step comes from the converter's current angle setting rather than from
            // this attribute's range.
            retVal = converter.AngleStepIncrement;
            GC.KeepAlive(this);
            return (retVal);
        }

        #endregion
    }
}
