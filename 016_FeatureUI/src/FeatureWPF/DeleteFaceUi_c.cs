/*
 * Builds the input panel for a delete face command. Most controls are bindings exposed as
 * read-only properties, tied by attributes to paths on the active DeleteFaceRequest_c packet.
 * Three radio bindings write the values 0, 1 and 2 into Refill. Other controls are shown or
 * enabled from Refill or from SelectionHasMeshFace. The overrides at the end report that a
 * selection popup toolbar exists, and they read and set its visibility through the
 * ShowSelectionToolbar checkbox binding.
 */
using FeatureOperation;
using OperationBase;

namespace FeatureWPF
{
	public class DeleteFaceUi_c : UiBase.SelectionUserInterface_c
	{
		//variables
		private Controls.BoolBinding_c m_rootDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_mainDisplayGroup = new Controls.BoolBinding_c();
		private Controls.ExpanderBinding_c m_controlsMessageDisplay = new Controls.ExpanderBinding_c();
		private Controls.ExpanderBinding_c m_selectionsDisplayGroup = new Controls.ExpanderBinding_c();
		private Controls.ExpanderBinding_c m_controlsDisplayGroup = new Controls.ExpanderBinding_c();
		private Controls.MultipleSelectionBinding_c m_selection = new Controls.MultipleSelectionBinding_c();
		private Controls.RadioValueBinding_c m_DeleteButton = new Controls.RadioValueBinding_c();
		private Controls.RadioValueBinding_c m_DeletePatchButton = new Controls.RadioValueBinding_c();
		private Controls.RadioValueBinding_c m_DeleteFillButton = new Controls.RadioValueBinding_c();
		private Controls.BoolBinding_c m_TangentFillCheckbox = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_ShowPreviewCheckbox = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_ShowSelectionToolbarCheckbox = new Controls.BoolBinding_c();
		/// <summary>
		/// Field initializers build every binding before the base constructor runs; the title key
		/// is set afterwards.
		/// </summary>
		public DeleteFaceUi_c(DeleteFaceOperation_c operation, CmdInterface.ISelectionsCoupler selectionInterface, CmdInterface.IEnvironmentCoupler envCoupler)
			: base(operation, selectionInterface, envCoupler)
		{
            this.PageTitleKey = "DeleteFaceWin_c.Title";
        }

		#region UI properties

		/// <summary>
		/// MainDisplayGroup names this same type and path as its modal container.
		/// </summary>
		[Controls.PacketGroup(typeof(IxreLor.DeleteFaceRequest_c.CoreDeleteFace_c), "ActivePacket")]
		public Controls.BoolBinding_c RootDisplayGroup
		{
			get{ return m_rootDisplayGroup;}
		}

		[Controls.ModalGroupContainer(typeof(IxreLor.DeleteFaceRequest_c.CoreDeleteFace_c), "ActivePacket")]
		[Controls.PacketGroup(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket")]
		public Controls.BoolBinding_c MainDisplayGroup
		{
			get{ return m_mainDisplayGroup;}
		}

		/// <summary>
		/// Visibility follows SelectionHasMeshFace being true, the opposite condition to the one
		/// that activates DeletePatchButton. The expander is also bound to
		/// ShowMessageDummyProperty.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.StaticVisibiltyDependencyBool(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.SelectionHasMeshFace", true)]
		[Controls.ModelParameter(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.ShowMessageDummyProperty")]
		public Controls.ExpanderBinding_c MessageExpander
		{
			get{ return m_controlsMessageDisplay;}
		}

		/// <summary>
		/// These two expanders carry no attributes, so nothing here ties them to a packet path.
		/// </summary>
		public Controls.ExpanderBinding_c GroupBox
		{
			get{ return m_selectionsDisplayGroup;}
		}

		public Controls.ExpanderBinding_c GroupBox_Copy
		{
			get{ return m_controlsDisplayGroup;}
		}

		/// <summary>
		/// Selected faces are wrapped as a list into SingleFaceArray with the integer 1.
		/// </summary>
		[Controls.FocusFirst]
		[Controls.ModelWrapperList(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.SingleFaceArray", 1)]
		public Controls.MultipleSelectionBinding_c SelectionList
		{
			get{ return m_selection;}
		}

		/// <summary>
		/// Selecting this radio writes 0 into Refill; the patch and fill buttons write 1 and 2 to
		/// the same field.
		/// </summary>
		[Controls.ModelParameterValue(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.Refill", 0)]
		public Controls.RadioValueBinding_c DeleteButton
		{
			get{ return m_DeleteButton;}
		}

		/// <summary>
		/// Active only while SelectionHasMeshFace is false, so a selection containing a mesh face
		/// hides the patch choice and shows the message expander instead.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ActivationDependencyBool(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.SelectionHasMeshFace", false)]
		[Controls.ModelParameterValue(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.Refill", 1)]
		public Controls.RadioValueBinding_c DeletePatchButton
		{
			get{ return m_DeletePatchButton;}
		}

		[Controls.ModelParameterValue(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.Refill", 2)]
		public Controls.RadioValueBinding_c DeleteFillButton
		{
			get{ return m_DeleteFillButton;}
		}

		/// <summary>
		/// Active only when Refill equals 2, the value DeleteFillButton writes; with Refill at 0 or
		/// 1 it hides.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ActivationDependencyInt(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.Refill", 2)]
		[Controls.ModelParameter(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.TangentFillType")]
		public Controls.BoolBinding_c TangentFillCheckbox
		{
			get{ return m_TangentFillCheckbox;}
		}

		/// <summary>
		/// Active for Refill 1 or 2. Choosing DeleteButton sets Refill to 0, which lies outside the
		/// range and hides this checkbox; patch or fill shows it.
		/// </summary>
		[Controls.InactiveState(Controls.InactiveState_e.Hide)]
		[Controls.ActivationDependencyRange(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.Refill", new int[] { 1, 2 })]
		[Controls.ModelParameter(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.ShowPreview")]
		public Controls.BoolBinding_c ShowPreviewCheckbox
		{
			get{ return m_ShowPreviewCheckbox;}
		}

		[Controls.ModelParameter(typeof(IxreLor.DeleteFaceRequest_c.ActualDeleteFacePacket_c), "ActivePacket.ShowSelectionToolbar")]
		public Controls.BoolBinding_c ShowSelectionToolbarCheckbox
		{
			get{ return m_ShowSelectionToolbarCheckbox;}
		}
		#endregion

		/// <summary>
		/// Reads the checkbox bound to ActivePacket.ShowSelectionToolbar, so the answer follows
		/// that binding's current state.
		/// </summary>
		public override bool IsShowSelectionToolbarChecked()
		{
		    return ShowSelectionToolbarCheckbox.IsChecked;
		}
		/// <summary>
		/// Returns true unconditionally, so the base class is told this panel offers a selection
		/// popup toolbar.
		/// </summary>
		public override bool hasSelectionPopupToolbar()
		{
			return true;
		}
		/// <summary>
		/// Writes through the same checkbox binding that IsShowSelectionToolbarChecked reads, so
		/// the two stay consistent.
		/// </summary>
		public override void setShowSelectionToolbar(bool show)
		{
		    ShowSelectionToolbarCheckbox.IsChecked = show;
		}
		/// <summary>
		/// Only forwards to the base implementation, so behaviour is the same as the base class's.
		/// </summary>
		public override void dataChanged(Controls.PacketGroupAttribute sender, string corePropertyChanged)
		{
			base.dataChanged(sender, corePropertyChanged);
		}
	}
}
