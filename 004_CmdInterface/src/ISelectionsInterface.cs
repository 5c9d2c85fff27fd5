using IxreLor;

namespace CmdInterface
{
	/// <summary>
	/// an ISelectionsInterface is the command's ability to do tailored selection handling
	/// </summary>
	public interface ISelectionsInterface
	{
		/// <summary>
		/// Entry point for command-specific filtering functionality
		/// </summary>
		/// <param name="hEntity">Reference an element passed from the model</param>
		/// <returns>Filtered Selection</returns>
		bool OnFilterSelection (EntityHitHandle_c hEntity);

		/// <summary>
		/// Entry point for command-specific new selection functionality
		/// </summary>
		/// <param name="hSelection">Reference an element passed from the model</param>
		/// <param name="deselectList">Indicate entities that were deselected</param>
		/// <returns>True to allow selection</returns>
		bool OnNewSelection (SelectionHandle_c hSelection, SelectionHandleList_c deselectList);

		// Support for managing allowance and behavior of BoxenSelect, if enabled
		// the commands's selection handling will be called for each object boxed
		// If disabled, the command will not receive any object boxed events

		/// <summary>
		/// Defines context for describing selection behavior
		/// </summary>
		bool AllowsBoxSelect { get; }

        /// <summary>
        /// Indicate that box-select has started, reset command specific state 
        /// </summary>
		void NotifyBoxSelectStart ();

        /// <summary>
        /// Indicate that box-select is ending, reset command specific state 
        /// </summary>
		void NotifyBoxSelectEnd ();

        /// <summary>
        /// Indicate that the selection process is finished, reset command specific state 
        /// </summary>
		void OnFinishSelection ();

		// Gets and sets command specific state to indicate if we are in selection mode
		// private to each command package, sets, resets by dispo

		/// <summary>
		/// Command-specific state indicating that a box-select is occurring
		/// </summary>
		bool IsInBoxSelect { get; set; }

		/// <summary>
		/// Determines if the command wants to do some work for preselect
		/// </summary>
		bool IsInPreSelect { get; set; }

		/// <summary>
		/// Indicates if you are in create or edit mode
		/// 
		/// Returns false if InClose 
		/// 
		/// Returns false if no features are selected or
		/// only one feature is selected and 
		/// IsInFMTree is TRUE
		/// 
		/// used to initialize default cosmetic selections
		/// </summary>
		/// <returns> true if is Create</returns> 
		bool IsInCreate { get; }


		/// <summary>
		/// IS OKButton Pressed
		/// To be used by those commands which need to have OKButton pressed before using 'X'
		/// for removing selection. e.g. LFM. Not used in any other commands as of now... 06/23/2003
		/// if this flag is false then don't remove selection on 'X' Press. otherwise it is true.
		/// </summary>
		bool IsOKButtonPressed { get; }

		/// <summary>
		/// None false by default. 
		/// Subclasses override (at zero cost) to enable 
		/// deleting selection items based on 
		/// the remove (X) button.
		/// </summary>
		bool AllowClearSelection 
		{ get; }

		/// <summary>
		/// Can veto the clear selection action from the remove (X) button.
		/// Expected to be called prior to
		/// clearAllSelectedObjects (method of ISelectionsCoupler).
		/// This is invoked from the dispositioner.
		/// If either the Clear All or the (X) button is pressed
		/// causes the selection list to become empty </summary>
		/// <returns> true, if to proceed else false</returns>
		bool preClearSelect ();	

		/// <summary>
		/// Can veto the possible deletion of selection list item based
		/// on the command specific context.
		/// Expected to be called prior to
		/// removeSelectedObject (method of ISelectionsCoupler).
		/// This is invoked from the dispo.
		/// If the remove (X) button is pressed when a single
		/// selection list item is highlighted, expected to delete that
		/// selected list item (from SLB). </summary>
		/// <returns> true, if to proceed else false</returns>
		bool preRemoveCurSelListItems (); 

		/// <summary>
		/// Returns true if the Chain datum reference checkbox is checked. 
		/// False othewise.
		/// </summary>
		/// <returns>true if chain datum checkbox is checked</returns>
		bool IsChainChecked ();

		/// <summary>
		/// Returns true if the Show Selection Toolbar checkbox is checked. 
		/// False othewise.
		/// </summary>
		/// <returns>true if show selection toolbar checkbox is checked</returns>
		bool IsShowSelectionToolbarChecked ();

	}
}
