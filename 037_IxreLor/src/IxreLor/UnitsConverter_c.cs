/*
 * Converts between system values and the strings shown in the UI. The model's length unit is read
 * from the native model on each call, so a unit change takes effect at once. Parsing goes Split,
 * then TryLength, TryAngle or TryDensity. Each ConvertToSystem method then passes the result to
 * Parsed, which throws FormatException. The matching ValidSystem method runs the same Try method
 * and returns false instead. Output uses two fixed decimals in the invariant culture.
 */
using CoreInterface;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace IxreLor
{
    internal class UnitsConverter_c : IUnitsConversion
    {
        private CoreModel_c m_coreModel;
        /// <summary>
        /// Step sizes are set by the caller, start at 0, and are read back through
        /// LengthStepIncrement and AngleStepIncrement.
        /// </summary>
        private double m_metricLengthIncrement;
        private double m_imperialLengthIncrement;
        private double m_angleIncrement;

        public UnitsConverter_c(CoreModel_c model)
        {
            m_coreModel = model;
        }

        public virtual double MetricLengthStepIncrement
        {
            set { m_metricLengthIncrement = value; }
        }
        public virtual double ImperialLengthStepIncrement
        {
            set { m_imperialLengthIncrement = value; }
        }
        unsafe public virtual double LengthStepIncrement
        {
            get {
                // The six metric unit values pick the metric step, and any other unit, inch and
                // foot included, picks the imperial step.
                switch (Module1.bqlo(Module1.bqlu(m_coreModel.Model))) {
                  case moLengthUnit_e.moMILLIMETER:
                  case moLengthUnit_e.moCENTIMETER:
                  case moLengthUnit_e.moMETER:
                  case moLengthUnit_e.moCENTIMETERS:
                  case moLengthUnit_e.moMILLIMETERS:
                  case moLengthUnit_e.moMETERS:
                    GC.KeepAlive(this);
                    return m_metricLengthIncrement;
                  default:
                    return m_imperialLengthIncrement;
                }
            }
        }

        public virtual double AngleStepIncrement
        {
            get { return m_angleIncrement; }
            set { m_angleIncrement = value; }
        }

        // System units are metres, radians and kg/m^3; the UI shows the model's length unit,
        // degrees, and the density unit that goes with the length unit.
        private const int m_digits = 2;

        /// <summary>
        /// Read through the model each time rather than cached, so every conversion uses the
        /// model's current unit.
        /// </summary>
        private unsafe moLengthUnit_e LengthUnit
        {
            get { return Module1.bqlo(Module1.bqlu(m_coreModel.Model)); }
        }

        /// <summary>
        /// Metres per one model unit. For example, 0.0254 for inches, so 2 in is 0.0508 m; any unit
        /// not listed counts as metres.
        /// </summary>
        private static double LengthFactor(moLengthUnit_e unit)
        {
            switch (unit)
            {
                case moLengthUnit_e.moMILLIMETER:
                case moLengthUnit_e.moMILLIMETERS:
                    return 0.001;
                case moLengthUnit_e.moCENTIMETER:
                case moLengthUnit_e.moCENTIMETERS:
                    return 0.01;
                case moLengthUnit_e.moINCH:
                    return 0.0254;
                case moLengthUnit_e.moFOOT:
                    return 0.3048;
                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Abbreviation appended to displayed lengths; it uses the same grouping of units as
        /// LengthFactor, so display and scale stay consistent.
        /// </summary>
        private static string LengthName(moLengthUnit_e unit)
        {
            switch (unit)
            {
                case moLengthUnit_e.moMILLIMETER:
                case moLengthUnit_e.moMILLIMETERS:
                    return "mm";
                case moLengthUnit_e.moCENTIMETER:
                case moLengthUnit_e.moCENTIMETERS:
                    return "cm";
                case moLengthUnit_e.moINCH:
                    return "in";
                case moLengthUnit_e.moFOOT:
                    return "ft";
                default:
                    return "m";
            }
        }

        /// <summary>
        /// Parallel arrays: the name at an index maps to the factor at that index, so both must
        /// keep the same length and order; the quote marks are accepted as inches and feet.
        /// </summary>
        private static readonly string[] m_lengthNames = { "mm", "cm", "m", "in", "\"", "ft", "'" };
        private static readonly double[] m_lengthFactors = { 0.001, 0.01, 1.0, 0.0254, 0.0254, 0.3048, 0.3048 };

        /// <summary>
        /// Multiplier from the DensityName unit into system density. For example, a millimetre
        /// model shows g/cm^3, so 7.85 becomes 7850.
        /// </summary>
        private double DensityFactor
        {
            get
            {
                switch (LengthUnit)
                {
                    case moLengthUnit_e.moINCH:
                        return 27679.9047;
                    case moLengthUnit_e.moFOOT:
                        return 16.0184634;
                    case moLengthUnit_e.moMETER:
                    case moLengthUnit_e.moMETERS:
                        return 1.0;
                    default:
                        return 1000.0;
                }
            }
        }

        private string DensityName
        {
            get
            {
                switch (LengthUnit)
                {
                    case moLengthUnit_e.moINCH:
                        return "lb/in^3";
                    case moLengthUnit_e.moFOOT:
                        return "lb/ft^3";
                    case moLengthUnit_e.moMETER:
                    case moLengthUnit_e.moMETERS:
                        return "kg/m^3";
                    default:
                        return "g/cm^3";
                }
            }
        }

        /// <summary>
        /// F2 always keeps two decimals: 12.5 gives "12.50", and trimming gives "12.5"; 3 gives
        /// "3.00", and trimming gives "3".
        /// </summary>
        private string Format(double value, bool removePadZero)
        {
            string text = value.ToString("F" + m_digits, CultureInfo.InvariantCulture);
            // The dot check keeps text with no decimal point, such as "NaN", from being trimmed.
            if (removePadZero && text.Contains("."))
                text = text.TrimEnd('0').TrimEnd('.');
            return text;
        }

        /// <summary>
        /// Splits "25.4mm" or "7.85 g/cm^3" into its number and unit name; false when the number does not parse.
        /// </summary>
        private static bool Split(string uiString, out double value, out string unit)
        {
            // Null input becomes an empty string, which then fails to parse.
            string text = (uiString ?? "").Trim();
            int end = 0;
            // Digits, dots and signs are taken from the start, and the scan stops at the first
            // other character. "25.4mm" splits as 25.4 and "mm", while "1e3mm" splits as "1" and
            // "e3mm", an unknown unit.
            while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.' || text[end] == '-' || text[end] == '+'))
                end++;
            unit = text.Substring(end).Trim();
            return double.TryParse(text.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>A length with or without a unit name, in metres; false for an unknown unit.</summary>
        private bool TryLength(string uiString, out double metres)
        {
            metres = 0.0;
            double value;
            string unit;
            if (!Split(uiString, out value, out unit))
                return false;
            // A bare number is read in the model's own unit: with a millimetre model, "25" gives
            // 0.025 m.
            double factor = LengthFactor(LengthUnit);
            if (unit.Length > 0)
            {
                // The unit is lowercased before lookup, so "MM" matches "mm".
                int index = Array.IndexOf(m_lengthNames, unit.ToLowerInvariant());
                if (index < 0)
                    return false;
                factor = m_lengthFactors[index];
            }
            metres = value * factor;
            return true;
        }

        private static bool TryAngle(string uiString, out double radians)
        {
            radians = 0.0;
            double value;
            string unit;
            if (!Split(uiString, out value, out unit))
                return false;
            // Angle unit names are compared case-sensitively: "90deg" gives about 1.5708 rad,
            // while "90DEG" fails.
            if (unit == "rad")
                radians = value;
            else if (unit.Length == 0 || unit == "deg" || unit == "\u00b0")
                radians = value * Math.PI / 180.0;
            else
                return false;
            return true;
        }

        private bool TryDensity(string uiString, out double density)
        {
            density = 0.0;
            double value;
            string unit;
            // A density unit is accepted only when it exactly equals the current model's
            // DensityName; an inch model rejects "7.85 g/cm^3".
            if (!Split(uiString, out value, out unit) || (unit.Length > 0 && unit != DensityName))
                return false;
            density = value * DensityFactor;
            return true;
        }

        /// <summary>
        /// Turns a failed Try result into a FormatException that quotes the input.
        /// </summary>
        private static double Parsed(bool valid, double value, string uiString)
        {
            if (!valid)
                throw new FormatException(string.Format("Invalid value '{0}'", uiString));
            return value;
        }

        public virtual double ConvertToSystemLength(string uiString)
        {
            double metres;
            return Parsed(TryLength(uiString, out metres), metres, uiString);
        }

        public virtual string ConvertToUiLength(double length)
        {
            // The unit name follows the number with no space, as in "25.40mm".
            return ConvertToUiLengthValue(length) + LengthName(LengthUnit);
        }

        public virtual string ConvertToUiLengthValue(double length)
        {
            return Format(length / LengthFactor(LengthUnit), RemovePadZero());
        }

        /// <summary>
        /// The text is parsed to metres and then scaled into model units: with a millimetre model,
        /// "1in" gives 25.4.
        /// </summary>
        public virtual double convertToUiLengthVal(string uiString)
        {
            return ConvertToSystemLength(uiString) / LengthFactor(LengthUnit);
        }

        public virtual double ConvertToSystemAngle(string uiString)
        {
            double radians;
            return Parsed(TryAngle(uiString, out radians), radians, uiString);
        }

        public virtual string ConvertToUiAngle(double angle, bool showUnitNames, bool removePadZero)
        {
            // Radians become degrees, so π/2 gives "90.00", followed by "°" only when
            // showUnitNames is set.
            string text = Format(angle * 180.0 / Math.PI, removePadZero);
            return showUnitNames ? text + "\u00b0" : text;
        }

        public virtual string ConvertToUiAngleValue(double angle)
        {
            return ConvertToUiAngle(angle, false, RemovePadZero());
        }

        public virtual double ConvertToSystemDensity(string uiString)
        {
            double density;
            return Parsed(TryDensity(uiString, out density), density, uiString);
        }

        public virtual string ConvertToUiDensity(double angle)
        {
            // Unlike lengths, densities get a space before the unit, as in "7.85 g/cm^3".
            return ConvertToUiDensityValue(angle) + " " + DensityName;
        }

        public virtual string ConvertToUiDensityValue(double angle)
        {
            return Format(angle / DensityFactor, RemovePadZero());
        }

        /// <summary>
        /// Scalars take no unit; any text that double.TryParse rejects throws FormatException.
        /// </summary>
        public virtual double ConvertToSystemScalar(string uiString)
        {
            double value;
            return Parsed(double.TryParse(uiString, NumberStyles.Float, CultureInfo.InvariantCulture, out value), value, uiString);
        }

        public virtual bool ValidSystemScalarValue(string uiString)
        {
            double value;
            return double.TryParse(uiString, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public virtual string ConvertToUiScalar(double val)
        {
            return Format(val, RemovePadZero());
        }

        public virtual bool ValidSystemLengthValue(string uiString)
        {
            double metres;
            return TryLength(uiString, out metres);
        }

        public virtual bool ValidSystemAngleValue(string uiString)
        {
            double radians;
            return TryAngle(uiString, out radians);
        }

        public virtual bool ValidSystemDensityValue(string uiString)
        {
            double density;
            return TryDensity(uiString, out density);
        }

        public virtual bool RemovePadZero()
        {
            return false;
        }

        public virtual bool RemoveStartZero()
        {
            return false;
        }

        /// <summary>
        /// Reports m_digits, the same count Format uses as decimal places.
        /// </summary>
        public virtual int SignificantDigits
        {
            get { return m_digits; }
        }
    }
}
