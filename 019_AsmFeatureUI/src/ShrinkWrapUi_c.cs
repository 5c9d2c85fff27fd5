/*
 * Builds the property page for a shrink-wrap operation as a set of binding objects, each created
 * once in a field and handed out by a read-only property. Attributes on those properties tie each
 * binding to a request packet type and a path under "ActivePacket". Two selection lists feed the
 * packet's parts and face arrays, a checkbox carries the power-select flag, and two numeric
 * thresholds are made dependent on that flag. The constructor only forwards its arguments to the
 * base class, sets the title key and turns off auto-saved settings.
 */
using Controls;
using CmdInterface;
using UiBase;
using OperationBase;
using IxreLor;
using AsmFeatureOperation;

namespace AsmFeatureUI {
	// Define the user interface of a ShrinkWrap feature
	public class ShrinkWrapUi_c : SelectionUserInterface_c {
		// GroupBoxes
		private ExpanderBinding_c		m_RootDisplayGroup				= new ExpanderBinding_c();
		//-------------------------------------------------------------

		private BoolBinding_c			m_mainDisplayGroup				= new BoolBinding_c();
		private ExpanderBinding_c		m_GeometryDisplayGroup			= new ExpanderBinding_c();

		// Options
		private BoolBinding_c			m_RemoveGraphics				= new BoolBinding_c();
		private DoubleBinding_c			m_AllFacesThreshHold			= new DoubleBinding_c();
		private DoubleBinding_c			m_GeometryPartsThreshHold		= new DoubleBinding_c();

		// References
		private MultipleSelectionBinding_c m_reference1					= new MultipleSelectionBinding_c();
		private MultipleSelectionBinding_c m_reference2					= new MultipleSelectionBinding_c();
		//-------------------------------------------------------------

		// Automatic selection in multiple selections
		// Check Boxes
		private BoolBinding_c		m_ActivatePowerSelect				= new BoolBinding_c();

		/// <summary>
		/// Operation and both couplers go to the base constructor unchanged.
		/// </summary>
		public ShrinkWrapUi_c(ShrinkWrapOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler)
			: base(operation, selectionInterface, envCoupler) {
			PageTitleKey = "speedpak.Title";

			UseAutoSavedSettings = false;


		}

		//MainDisplayGroup
		[PacketGroup(typeof(ShrinkWrapRequest_c.CoreShrinkWrapPacket_c), "ActivePacket")]
		public ExpanderBinding_c RootDisplayGroup {
			get { return m_RootDisplayGroup; }
		}
		//-----------------------------------------------

		//geometry UI
		[ModalGroupContainer(typeof(ShrinkWrapRequest_c.CoreShrinkWrapPacket_c), "ActivePacket")]
		[PacketGroup(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket")]
		public BoolBinding_c MainDisplayGroup {
			get { return m_mainDisplayGroup; }
		}

		[ModelParameter(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket.RemoveGraphics")]
		public BoolBinding_c RemoveGraphics {
			get { return m_RemoveGraphics; }
		}

		/// <summary>
		/// Unlike the root group, this expander has no packet attribute, so it is exposed without
		/// any mapping to a packet field.
		/// </summary>
		public ExpanderBinding_c GeometryDisplayGroup {
			get { return m_GeometryDisplayGroup; }
		}

		/// <summary>
		/// Both selection lists pass 1 as the third attribute argument but target different arrays
		/// of the same packet: this one PartsArray, the next FaceArray.
		/// </summary>
		[ModelWrapperList(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket.PartsArray", 1)]
		public MultipleSelectionBinding_c Reference1 {
			get { return m_reference1; }
		}

		/// <summary>
		/// Initial focus goes to the face list, not to the parts list above it.
		/// </summary>
		[FocusFirst]
		[ModelWrapperList(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket.FaceArray", 1)]
		public MultipleSelectionBinding_c Reference2 {
			get { return m_reference2; }
		}

		[ModelParameter(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket.ActivatePowerSelect")]
		public BoolBinding_c ActivatePowerSelect {
			get { return m_ActivatePowerSelect; }
		}

		/// <summary>
		/// This slider is bound to AllFacesThreshHold and made dependent on ActivatePowerSelect
		/// being true.
		/// </summary>
		[InactiveState(InactiveState_e.InactiveWhenInvalid)]
		[ActivationDependencyBool(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket.ActivatePowerSelect", true)]
		[ModelParameter(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket.AllFacesThreshHold")]
		public DoubleBinding_c AllFacesSlider {
			get { return m_AllFacesThreshHold; }
		}

		/// <summary>
		/// Same dependency on the power-select flag as the slider above, but bound to
		/// GeometryPartsThreshHold.
		/// </summary>
		[InactiveState(InactiveState_e.InactiveWhenInvalid)]
		[ActivationDependencyBool(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket.ActivatePowerSelect", true)]
		[ModelParameter(typeof(ShrinkWrapRequest_c.GeomModePacket_c), "ActivePacket.GeometryPartsThreshHold")]
		public DoubleBinding_c GeometryPartsSlider {
			get { return m_GeometryPartsThreshHold; }
		}
	}
}
