/*
 * Enumerations of status, projection, colour and split choices, plus a delegate for replacing one
 * data packet.
 */
using System.Diagnostics.CodeAnalysis;

namespace IxreLor
{
	public enum ClosedStatus_e
	{
		eClickToSplit,
		eClickClosedToSplit
	};

	/// <summary>
	/// Members run 0 to 4 in order, so eFullyDefined is the default.
	/// </summary>
	public enum PlaneStatus_e
	{
		eFullyDefined,
		eUnderdefined,
		eConflicting,
		eMissingReference,
		eRedundant
	}

	public enum ProjectionType_e
	{
		eSurfaceNormal,
		eSketchNormal,
	}

	public enum StatusColor_e
	{
		eWhite,
		eYellow,
		eGreen,
		eRed
	};

	/// <summary>
	/// Numbering starts at 1, so default(HemType_e), which is 0, matches no named member.
	/// </summary>
	public enum HemType_e
	{
		eHemOpen = 1,
		eHemClosed = 2,
		eHemTearDrop = 3,
		eHemRolled = 4,
		eHemDouble = 5
	}

	public enum RipDirType_e
	{
		e_RipDir1,
		e_RipDir2,
		e_RipBothDir
	}

	public enum ConvertSolidSelectionStatus_e
	{
		eOK,
		eContourManyOpen
	};

	public enum PropertyChangeType_e
	{
		eDataChanged,
		eSwitchPacketTypes,
		eStandardButton
	};

	/// <summary>
	/// Handlers get the old packet first, then the new one.
	/// </summary>
	public delegate void ReplacePacketEventHandler(DataPacket_c oldPacket, DataPacket_c newPacket);
}
