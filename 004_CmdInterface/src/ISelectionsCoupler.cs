using IxreLor;

namespace CmdInterface
{
	/// <summary>
	/// An ISelectionsCoupler provides the interface for the Selections
	/// </summary>
	public interface ISelectionsCoupler
	{
		/// <summary>
		/// Maps the property selection object type declaration to	the SelectionSet
		/// that indicates which types to sense and act upon.
		/// </summary>
		/// <param name="selSet">The designated selection set</param>
		void setSelectionTypesRequired (SelectionSet_c selSet, int selectionListOrder);

		/// <summary>
		/// Builds a selection handle from a model item, tagged with its binding id and list order.
		/// </summary>
		SelectionHandle_c createSelObjectFromWrapper (
			CoreWrapper_w wrapper, int selBindingID, int selectionListOrder);

		void clearAllSelectedObjects ();

        /// <summary>
        /// This is a highlight function to call highlight in a dispo
        /// It could also be used to run selection before dispositioning
        /// </summary>
		/// <param name="hSel">Handle to selected SE Object</param>
		/// <param name="hFlag">State/Type of required highlight</param>
		void highlightSelectedObject (SelectionHandle_c hSel, clrHighlight_e hFlag);

        /// <summary>
        /// Highlights the handle's entry in the selection list box instead of in the model.
        /// </summary>
        void listboxHighlight (SelectionHandle_c hSel);

		// The selection has been successfully processed
		void removeSelectedObject (SelectionHandle_c hSel);

        /// <summary>
        /// Called for each selection type in SelectionSet_c when a selection
        ///  list box transition takes place
        /// </summary>
		/// <param name="selContext">The selection context</param>
		void FinalizeSelections (SelectionsContext_c selContext);

        /// <summary>
        /// The Selections coupler is handling a selection event, the listboxes
        ///  require this selection handling process not to recurse
        /// </summary>
		void InitiateSuspension ();

        /// <summary>
        /// The Selections coupler is done handling a selection event, the
        /// listboxes may recurse
        /// </summary>
		void RevokeSuspension ();

        /// <summary>
        /// Record a selected property to be used when dispositioning
        /// </summary>
		/// <param name="hSel">Handle to selected SE Object</param>
		/// <param name="selList">Index (0,1 or 2) of the SelectionList</param>
		void Record (SelectionHandle_c hSel, int selList);

		/// <summary>
		/// return true if we are in the middle of processing selections
		/// </summary>
		/// <returns>true if processing selections otherwise false</returns>
		bool ProcessingNewSelection();

		/// <summary>
		/// Update the selection item name in the selection list box when the user clicks on the name
		/// </summary>
		void updateSelectionName(SelectionHandle_c selHandle);
        
		/// <summary>
		/// Invalidate the Model View as a client may need it
		/// </summary>
		void invalidateModelView ();
	}
}
