/*
 * Converts between user-interface text and system numbers for length, angle, density and scalar
 * values, checks such text, and exposes step increments and digit settings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace IxreLor
{
	public interface IUnitsConversion
	{
		Double ConvertToSystemLength ( String uiString );
		String ConvertToUiLength ( Double length );
		String ConvertToUiLengthValue ( Double length );
		Double convertToUiLengthVal ( String uiString );

		Double ConvertToSystemAngle ( String uiString );
		/// <summary>
		/// Unlike the length methods, this one takes two one-byte boolean flags, for unit names and
		/// padding zeros.
		/// </summary>
		String ConvertToUiAngle ( Double angle, [MarshalAs(UnmanagedType.U1)] bool showUnitNames, [MarshalAs(UnmanagedType.U1)] bool removePadZero );
		String ConvertToUiAngleValue( Double angle );

		Double ConvertToSystemDensity ( String uiString );
		String ConvertToUiDensity ( Double angle );
		String ConvertToUiDensityValue( Double angle );

		Double ConvertToSystemScalar ( String uiString );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean ValidSystemScalarValue ( String uiString );
		String ConvertToUiScalar ( Double val );

		[return: MarshalAs(UnmanagedType.U1)]
		Boolean ValidSystemLengthValue ( String uiString );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean ValidSystemAngleValue ( String uiString );
		[return: MarshalAs(UnmanagedType.U1)]
		Boolean ValidSystemDensityValue ( String uiString );

		[return: MarshalAs(UnmanagedType.U1)]
		bool RemovePadZero();
		[return: MarshalAs(UnmanagedType.U1)]
		bool RemoveStartZero();

		/// <summary>
		/// Both setters are write-only, and LengthStepIncrement below is read-only, so the metric
		/// and imperial values cannot be read back through these members.
		/// </summary>
		Double MetricLengthStepIncrement	{ set; }
		Double ImperialLengthStepIncrement	{ set; }

		Double LengthStepIncrement {
			get;
		}
		/// <summary>
		/// AngleStepIncrement, unlike the length increments, can be both read and written.
		/// </summary>
		Double AngleStepIncrement { get; set; }

		[System.CLSCompliant(false)]
		Int32 SignificantDigits {
			get;
		}
	}
}
