/*
 * Builds the input panel for an extrude command as read-only properties over binding objects
 * created by field initializers, so no getter returns null. The constructor only hands the
 * operation and the two couplers to the base class. The attributes on each property pair a binding
 * with a request packet type and a dotted path. Those paths nest from the core extrusion packet
 * through the extrusion packet into its from specification and its first end specification.
 */
using FeatureOperation;

namespace FeatureUI
{
	public class ExtrudeUi_c : UiBase.SelectionUserInterface_c
	{
		//variables
		private Controls.BoolBinding_c m_rootDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_mainDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_fromDisplayGroup = new Controls.BoolBinding_c();
		private Controls.ComboBoxBinding_c m_fromSpecComboBox = new Controls.ComboBoxBinding_c();
		private Controls.MultipleSelectionBinding_c m_fromSpecSketchSel = new Controls.MultipleSelectionBinding_c();
		private Controls.BoolBinding_c m_endSpec1DisplayGroup = new Controls.BoolBinding_c();
		private Controls.ComboBoxBinding_c m_endSpec1ComboBox = new Controls.ComboBoxBinding_c();
		private Controls.SingleSelectionBinding_c m_endSpec1VectorSel = new Controls.SingleSelectionBinding_c();
		private Manipulator.DistanceManipulator_c m_endSpec1Manipulator = new Manipulator.DistanceManipulator_c();
		private Controls.BoolBinding_c m_endSpec1Flip = new Controls.BoolBinding_c();
		private Controls.SingleSelectionBinding_c m_endSpec1GeomSel = new Controls.SingleSelectionBinding_c();
		/// <summary>
		/// Field initializers run before the base constructor, so every binding already exists
		/// while the base class is being set up.
		/// </summary>
		public ExtrudeUi_c(ExtrudeOperation_c operation, CmdInterface.ISelectionsCoupler selectionInterface, CmdInterface.IEnvironmentCoupler envCoupler)
			: base(operation, selectionInterface, envCoupler)
		{
        }

		#region UI properties

		/// <summary>
		/// MainDisplayGroup below names this same type and path as its modal container, which makes
		/// this the outer group of the panel.
		/// </summary>
		[Controls.PacketGroup(typeof(IxreLor.ExtrusionRequest_c.CoreExtrusion_c), "ActivePacket")]
		public Controls.BoolBinding_c RootDisplayGroup
		{
			get{ return m_rootDisplayGroup;}
		}

		[Controls.ModalGroupContainer(typeof(IxreLor.ExtrusionRequest_c.CoreExtrusion_c), "ActivePacket")]
		[Controls.PacketGroup(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c), "ActivePacket")]
		public Controls.BoolBinding_c MainDisplayGroup
		{
			get{ return m_mainDisplayGroup;}
		}

		/// <summary>
		/// Carries no attributes, so nothing here ties it to a packet type or path.
		/// </summary>
		public Controls.BoolBinding_c FromDisplayGroup
		{
			get{ return m_fromDisplayGroup;}
		}

		/// <summary>
		/// Registered against FromSpecification_c with the all-subtypes attribute on the
		/// FromSpecification path, and declared as the container that the sketch selection below
		/// sits in.
		/// </summary>
		[Controls.ModalGroupContainer(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c), "FromSpecification")]
		[Controls.PacketGroupAllSubTypesAttr(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.FromSpecification_c), "FromSpecification")]
		public Controls.ComboBoxBinding_c FromSpecComboBox
		{
			get{ return m_fromSpecComboBox;}
		}

		/// <summary>
		/// Bound as a list to FromSpecification.Profiles only for the SketchPlaneFromSpec_c
		/// subtype, and hidden rather than disabled when another from specification is active.
		/// </summary>
		[Controls.FocusFirst]
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelWrapperList(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.SketchPlaneFromSpec_c), "FromSpecification.Profiles", 1)]
		public Controls.MultipleSelectionBinding_c FromSpecSketchSel
		{
			get{ return m_fromSpecSketchSel;}
		}

		public Controls.BoolBinding_c EndSpec1DisplayGroup
		{
			get{ return m_endSpec1DisplayGroup;}
		}

		[Controls.ModalGroupContainer(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c), "EndSpecification1")]
		[Controls.PacketGroupAllSubTypesAttr(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.EndSpecification_c), "EndSpecification1")]
		public Controls.ComboBoxBinding_c EndSpec1ComboBox
		{
			get{ return m_endSpec1ComboBox;}
		}

		/// <summary>
		/// Bound to DirectionGeometry for every subtype of EndSpecification_c, so it stays in play
		/// whatever end type is chosen.
		/// </summary>
		[Controls.ModelWrapperAllSubTypes(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.EndSpecification_c), "EndSpecification1.DirectionGeometry", 2)]
		public Controls.SingleSelectionBinding_c EndSpec1VectorSel
		{
			get{ return m_endSpec1VectorSel;}
		}

		/// <summary>
		/// Applies only to BlindEndSpec_c: base point and direction are read from the end
		/// specification but never written back, while Distance is the one value the manipulator
		/// edits.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelParameterReadOnly(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.BlindEndSpec_c), "EndSpecification1.BasePoint", "BasePoint")]
		[Controls.ModelParameterReadOnly(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.BlindEndSpec_c), "EndSpecification1.Direction", "Direction")]
		[Controls.ModelParameter(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.BlindEndSpec_c), "EndSpecification1.Distance")]
		public Manipulator.DistanceManipulator_c EndSpec1Manipulator
		{
			get{ return m_endSpec1Manipulator;}
		}

		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ModelParameter(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.BlindEndSpec_c), "EndSpecification1.Flip")]
		public Controls.BoolBinding_c EndSpec1Flip
		{
			get{ return m_endSpec1Flip;}
		}

		/// <summary>
		/// Four end specification types share this one selector. ToSurfaceEndSpec_c and
		/// OffsetFromSurfaceEndSpec_c both map to the Surface path, and every wrapper carries the
		/// same integer 3. When inactive it is disabled, not hidden like the blind-only controls.
		/// </summary>
		[Controls.FirstSelection]
		[Controls.InactiveState(Controls.InactiveState_e.Disable)]
		[Controls.ModelWrapper(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.ToPointEndSpec_c), "EndSpecification1.Point", 3)]
		[Controls.ModelWrapper(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.ToSurfaceEndSpec_c), "EndSpecification1.Surface", 3)]
		[Controls.ModelWrapper(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.OffsetFromSurfaceEndSpec_c), "EndSpecification1.Surface", 3)]
		[Controls.ModelWrapper(typeof(IxreLor.ExtrusionRequest_c.ExtrusionPacket_c.UpToBodyEndSpec_c), "EndSpecification1.Body", 3)]
		public Controls.SingleSelectionBinding_c EndSpec1GeomSel
		{
			get{ return m_endSpec1GeomSel;}
		}
		#endregion
	}
}
