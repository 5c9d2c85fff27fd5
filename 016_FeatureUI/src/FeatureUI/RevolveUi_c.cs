/*
 * Builds the input panel for a revolve command from binding objects, each created by its field
 * initializer and exposed through a read-only property. Attributes on the properties pair each
 * binding with a RevolveRequest_c packet type and a dotted path. The paths run from the root
 * packet into the main packet's primary data, two end specifications, and a thin feature
 * subpacket. Controls for the second direction share the enable dependency Direction2Selected.
 * Thin feature controls share the enable dependency IsThinFeatSelected. The constructor only
 * forwards its arguments to the base class and sets the page title key.
 */
using FeatureOperation;
using IxreLor;
namespace FeatureUI
{
	public class RevolveUi_c : UiBase.SelectionUserInterface_c
	{
		//variables
		private Controls.BoolBinding_c m_rootDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_mainDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_axisDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_dirOneDisplayGroup = new Controls.BoolBinding_c();
		private Controls.ExpanderBinding_c m_dirTwoDisplayGroup = new Controls.ExpanderBinding_c();
		private Controls.BoolBinding_c m_thinDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_contoursDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_flipDir = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_flipThinDir = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_dirTwoChkBox = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_thinFeatChkBox = new Controls.BoolBinding_c();
		private Controls.SingleSelectionBinding_c m_axisSelection = new Controls.SingleSelectionBinding_c();
		private Controls.SingleSelectionBinding_c m_endSpec1GeomSel = new Controls.SingleSelectionBinding_c();
		private Controls.SingleSelectionBinding_c m_endSpec2GeomSel = new Controls.SingleSelectionBinding_c();
		private Controls.SingleSelectionBinding_c m_thinFeatTypeSel = new Controls.SingleSelectionBinding_c();
		private Controls.MultipleSelectionBinding_c m_contourSelection = new Controls.MultipleSelectionBinding_c();
		private LineWrapper_w m_Line = new LineWrapper_w();
		private Controls.BoolBinding_c m_merge = new Controls.BoolBinding_c();
		private Controls.ComboBoxBinding_c m_endSpec1ComboBox = new Controls.ComboBoxBinding_c();
		private Controls.ComboBoxBinding_c m_endSpec2ComboBox = new Controls.ComboBoxBinding_c();
		private Controls.ComboBoxBinding_c m_thinFeatEndSpecComboBox = new Controls.ComboBoxBinding_c();
		private Controls.DoubleBinding_c m_Angle1 = new Controls.DoubleBinding_c();
		private Controls.DoubleBinding_c m_Angle2 = new Controls.DoubleBinding_c();
		private Controls.DoubleBinding_c m_Thickness = new Controls.DoubleBinding_c();
		private Controls.DoubleBinding_c m_Thickness2 = new Controls.DoubleBinding_c();
		private Controls.DoubleBinding_c m_surfOffsetDist = new Controls.DoubleBinding_c();
		private Controls.DoubleBinding_c m_surfOffsetDist2 = new Controls.DoubleBinding_c();
		private Controls.SingleSelectionBinding_c m_surfaceSelection = new Controls.SingleSelectionBinding_c();
		private Controls.SingleSelectionBinding_c m_pointSelection = new Controls.SingleSelectionBinding_c();
		Controls.DoubleBinding_c m_thickness = new Controls.DoubleBinding_c();
		private Controls.StaticBinding_c m_AngleOneImage = new Controls.StaticBinding_c();
		private Controls.StaticBinding_c m_AngleTwoImage = new Controls.StaticBinding_c();
		private Controls.StaticBinding_c m_FixedEntSelImage = new Controls.StaticBinding_c();
		private Controls.StaticBinding_c m_ThinFeatThickness2Image = new Controls.StaticBinding_c();
		private Controls.StaticBinding_c m_ThinFeatReverseDir = new Controls.StaticBinding_c();
		/// <summary>
		/// Field initializers have already built every binding before the base constructor runs;
		/// the title key is assigned only after the base constructor returns.
		/// </summary>
		public RevolveUi_c(RevolveOperation_c operation, CmdInterface.ISelectionsCoupler selectionInterface, CmdInterface.IEnvironmentCoupler envCoupler)
			: base(operation, selectionInterface, envCoupler)
		{
            this.PageTitleKey = "RevolveWin_c.Title";
        }

		#region UI properties

		/// <summary>
		/// MainDisplayGroup names this same type and path as its modal container, nesting the main
		/// group under this root group.
		/// </summary>
		[Controls.PacketGroup(typeof(RevolveRequest_c.RootRevolvePacket_c), "ActivePacket")]
		public Controls.BoolBinding_c RootDisplayGroup
		{
			get{ return m_rootDisplayGroup;}
		}

		[Controls.ModalGroupContainer(typeof(RevolveRequest_c.RootRevolvePacket_c), "ActivePacket")]
		[Controls.PacketGroup(typeof(RevolveRequest_c.MainRevolvePacket_c), "ActivePacket")]
		public Controls.BoolBinding_c MainDisplayGroup
		{
			get{ return m_mainDisplayGroup;}
		}

		/// <summary>
		/// Acts as the container for PrimaryRevolveData and also carries a registry parameter named
		/// ShowControls with Output usage on the main packet.
		/// </summary>
		[Controls.ModalGroupContainer(typeof(RevolveRequest_c.MainRevolvePacket_c), "PrimaryRevolveData")]
		[Controls.RegistryParameter(typeof(RevolveRequest_c.MainRevolvePacket_c), "ShowControls", Controls.RegistryUsage_e.Output)]
		[Controls.PacketGroup(typeof(RevolveRequest_c.MainRevolvePacket_c.PrimaryRevolveData_c), "PrimaryRevolveData")]
		public Controls.BoolBinding_c AxisDisplayGroup
		{
			get{ return m_axisDisplayGroup;}
		}

		/// <summary>
		/// The property name differs from its field m_axisSelection; the axis is wrapped from
		/// PrimaryRevolveData.Axis with the integer 1.
		/// </summary>
		[Controls.FocusFirst]
		[Controls.ModelWrapper(typeof(RevolveRequest_c.MainRevolvePacket_c.PrimaryRevolveData_c), "PrimaryRevolveData.Axis", 1)]
		public Controls.SingleSelectionBinding_c SelectionListAxis
		{
			get{ return m_axisSelection;}
		}

		/// <summary>
		/// Despite its name, this binding writes PrimaryRevolveData.Flip.
		/// </summary>
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.PrimaryRevolveData_c), "PrimaryRevolveData.Flip")]
		public Controls.BoolBinding_c DirType_Toggle
		{
			get{ return m_flipDir;}
		}

		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.PrimaryRevolveData_c), "PrimaryRevolveData.Merge")]
		public Controls.BoolBinding_c MergeResultCheckbox
		{
			get{ return m_merge;}
		}

		/// <summary>
		/// End specification one and two use the same subpacket base type and differ only by path,
		/// RevolveEndSpec1 here against RevolveEndSpec2 below.
		/// </summary>
		[Controls.ModalGroupContainer(typeof(RevolveRequest_c.MainRevolvePacket_c), "RevolveEndSpec1")]
		[Controls.PacketGroupAllSubTypesAttr(typeof(RevolveRequest_c.MainRevolvePacket_c.RevolveEndSpecSubPacket_c), "RevolveEndSpec1")]
		public Controls.ComboBoxBinding_c EndSpec1ComboBox
		{
			get{ return m_endSpec1ComboBox;}
		}

		/// <summary>
		/// Covers ToSurface, ToPoint and OffsetFromSurface but not BlindEndSpec_c, so it hides for
		/// the blind end type, where Angle1 is the active input instead. Both surface types map to
		/// the Surface path.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelWrapper(typeof(RevolveRequest_c.MainRevolvePacket_c.ToSurfaceEndSpec_c), "RevolveEndSpec1.Surface", 3)]
		[Controls.ModelWrapper(typeof(RevolveRequest_c.MainRevolvePacket_c.ToPointEndSpec_c), "RevolveEndSpec1.Point", 3)]
		[Controls.ModelWrapper(typeof(RevolveRequest_c.MainRevolvePacket_c.OffsetFromSurfaceEndSpec_c), "RevolveEndSpec1.Surface", 3)]
		public Controls.SingleSelectionBinding_c EndSpec1GeomSel
		{
			get{ return m_endSpec1GeomSel;}
		}

		/// <summary>
		/// Active only for BlindEndSpec_c, and hidden for every other end type.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.BlindEndSpec_c), "RevolveEndSpec1.Angle")]
		public Controls.DoubleBinding_c Angle1
		{
			get{ return m_Angle1;}
		}

		/// <summary>
		/// Bound to a path ending in Thickness although the property is named for the offset
		/// distance; active only for OffsetFromSurfaceEndSpec_c.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.OffsetFromSurfaceEndSpec_c), "RevolveEndSpec1.Thickness")]
		public Controls.DoubleBinding_c SurfOffsetDist
		{
			get{ return m_surfOffsetDist;}
		}

		/// <summary>
		/// Together with FixedEntSelImage1 this splits the four end types in two: this image goes
		/// with Blind and OffsetFromSurface.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.StaticVisibility(typeof(RevolveRequest_c.MainRevolvePacket_c.BlindEndSpec_c), "RevolveEndSpec1.Unused")]
		[Controls.StaticVisibility(typeof(RevolveRequest_c.MainRevolvePacket_c.OffsetFromSurfaceEndSpec_c), "RevolveEndSpec1.Unused")]
		public Controls.StaticBinding_c AngleImage1
		{
			get{ return m_AngleOneImage;}
		}

		/// <summary>
		/// Covers the other two end types, ToPoint and ToSurface, so exactly one of the two images
		/// is visible for any of those four types.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.StaticVisibility(typeof(RevolveRequest_c.MainRevolvePacket_c.ToPointEndSpec_c), "RevolveEndSpec1.Unused")]
		[Controls.StaticVisibility(typeof(RevolveRequest_c.MainRevolvePacket_c.ToSurfaceEndSpec_c), "RevolveEndSpec1.Unused")]
		public Controls.StaticBinding_c FixedEntSelImage1
		{
			get{ return m_FixedEntSelImage;}
		}

		/// <summary>
		/// Every direction-two binding from here to AngleImage2 carries the same Direction2Selected
		/// enable dependency on RevolveEndSpecSubPacket_c, on top of its own type-based activation.
		/// </summary>
		[Controls.ModalGroupContainer(typeof(RevolveRequest_c.MainRevolvePacket_c), "RevolveEndSpec2")]
		[Controls.PacketGroupAllSubTypesAttr(typeof(RevolveRequest_c.MainRevolvePacket_c.RevolveEndSpecSubPacket_c), "RevolveEndSpec2")]
		[Controls.SelectionbasedEnableDependency(typeof(RevolveRequest_c.MainRevolvePacket_c.RevolveEndSpecSubPacket_c), "Direction2Selected", "Direction2Selected")]
		public Controls.ComboBoxBinding_c EndSpec2ComboBox
		{
			get{ return m_endSpec2ComboBox;}
		}

		/// <summary>
		/// Mirrors EndSpec1GeomSel on the RevolveEndSpec2 paths, but its wrappers carry the integer
		/// 4 where the first direction uses 3.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelWrapper(typeof(RevolveRequest_c.MainRevolvePacket_c.ToPointEndSpec_c), "RevolveEndSpec2.Point", 4)]
		[Controls.ModelWrapper(typeof(RevolveRequest_c.MainRevolvePacket_c.ToSurfaceEndSpec_c), "RevolveEndSpec2.Surface", 4)]
		[Controls.ModelWrapper(typeof(RevolveRequest_c.MainRevolvePacket_c.OffsetFromSurfaceEndSpec_c), "RevolveEndSpec2.Surface", 4)]
		[Controls.SelectionbasedEnableDependency(typeof(RevolveRequest_c.MainRevolvePacket_c.RevolveEndSpecSubPacket_c), "Direction2Selected", "Direction2Selected")]
		public Controls.SingleSelectionBinding_c EndSpec2GeomSel
		{
			get{ return m_endSpec2GeomSel;}
		}

		/// <summary>
		/// Blind-only angle for the second direction; it needs both the blind type and
		/// Direction2Selected to be usable.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.BlindEndSpec_c), "RevolveEndSpec2.Angle")]
		[Controls.SelectionbasedEnableDependency(typeof(RevolveRequest_c.MainRevolvePacket_c.RevolveEndSpecSubPacket_c), "Direction2Selected", "Direction2Selected")]
		public Controls.DoubleBinding_c Angle2
		{
			get{ return m_Angle2;}
		}

		/// <summary>
		/// Second-direction counterpart of SurfOffsetDist, again bound to a Thickness path.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.OffsetFromSurfaceEndSpec_c), "RevolveEndSpec2.Thickness")]
		[Controls.SelectionbasedEnableDependency(typeof(RevolveRequest_c.MainRevolvePacket_c.RevolveEndSpecSubPacket_c), "Direction2Selected", "Direction2Selected")]
		public Controls.DoubleBinding_c SurfOffsetDist2
		{
			get{ return m_surfOffsetDist2;}
		}

		/// <summary>
		/// Shown for the same two end types as AngleImage1, read from the second end specification.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.StaticVisibility(typeof(RevolveRequest_c.MainRevolvePacket_c.BlindEndSpec_c), "RevolveEndSpec2.Unused")]
		[Controls.StaticVisibility(typeof(RevolveRequest_c.MainRevolvePacket_c.OffsetFromSurfaceEndSpec_c), "RevolveEndSpec2.Unused")]
		[Controls.SelectionbasedEnableDependency(typeof(RevolveRequest_c.MainRevolvePacket_c.RevolveEndSpecSubPacket_c), "Direction2Selected", "Direction2Selected")]
		public Controls.StaticBinding_c AngleImage2
		{
			get{ return m_AngleTwoImage;}
		}

		/// <summary>
		/// Registered against every subtype of ThinFeatureSubPacket_c on the ThinFeatureSubPacket
		/// path.
		/// </summary>
		[Controls.ModalGroupContainer(typeof(RevolveRequest_c.MainRevolvePacket_c), "ThinFeatureSubPacket")]
		[Controls.PacketGroupAllSubTypesAttr(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureSubPacket_c), "ThinFeatureSubPacket")]
		public Controls.ComboBoxBinding_c ThinFeatEndSpecComboBox
		{
			get{ return m_thinFeatEndSpecComboBox;}
		}

		/// <summary>
		/// The path starts at ActivePacket although the type named is MainRevolvePacket_c. The
		/// dependent group is given as a string, so the compiler does not check it against any
		/// property name.
		/// </summary>
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c), "ActivePacket.IsThinFeature")]
		[Controls.BoolDependent("ThinFeatDisplayGroup")]
		public Controls.BoolBinding_c ThinFeatureCheckbox
		{
			get{ return m_thinFeatChkBox;}
		}

		/// <summary>
		/// Same pattern as the thin feature checkbox: an ActivePacket path and a dependent group
		/// named only by string.
		/// </summary>
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c), "ActivePacket.IsDirection2")]
		[Controls.BoolDependent("DirTwoCheckboxGroup")]
		public Controls.BoolBinding_c DirTwoCheckbox
		{
			get{ return m_dirTwoChkBox;}
		}

		/// <summary>
		/// The same Thickness path is bound for all three thin feature subtypes. Unlike Thickness2
		/// it has no hide state, so switching thin type does not hide it.
		/// </summary>
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureUniDirectional_c), "ThinFeatureSubPacket.Thickness")]
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureBiDirectional_c), "ThinFeatureSubPacket.Thickness")]
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureMidPlane_c), "ThinFeatureSubPacket.Thickness")]
		[Controls.SelectionbasedEnableDependency(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureSubPacket_c), "IsThinFeatSelected", "IsThinFeatSelected")]
		public Controls.DoubleBinding_c Thickness
		{
			get{ return m_Thickness;}
		}

		/// <summary>
		/// Only the bidirectional thin type has a second thickness, so this input hides for the
		/// unidirectional and mid-plane types.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelParameter(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureBiDirectional_c), "ThinFeatureSubPacket.ThicknessDirTwo")]
		[Controls.SelectionbasedEnableDependency(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureSubPacket_c), "IsThinFeatSelected", "IsThinFeatSelected")]
		public Controls.DoubleBinding_c Thickness2
		{
			get{ return m_Thickness2;}
		}

		/// <summary>
		/// Visible only with the bidirectional thin type, matching Thickness2.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.StaticVisibility(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureBiDirectional_c), "ThinFeatureSubPacket.Unused")]
		[Controls.SelectionbasedEnableDependency(typeof(RevolveRequest_c.MainRevolvePacket_c.ThinFeatureSubPacket_c), "IsThinFeatSelected", "IsThinFeatSelected")]
		public Controls.StaticBinding_c ThicknessImage2
		{
			get{ return m_ThinFeatThickness2Image;}
		}

		/// <summary>
		/// No attributes, so nothing here ties it to a packet type or path.
		/// </summary>
		public Controls.BoolBinding_c ContoursDisplayGroup
		{
			get{ return m_contoursDisplayGroup;}
		}

		/// <summary>
		/// List wrapper over PrimaryRevolveData.Contours with the integer 2.
		/// </summary>
		[Controls.ModelWrapperList(typeof(RevolveRequest_c.MainRevolvePacket_c.PrimaryRevolveData_c), "PrimaryRevolveData.Contours", 2)]
		public Controls.MultipleSelectionBinding_c SelectionList_Contours
		{
			get{ return m_contourSelection;}
		}

		#endregion
	}
}
