using System;

using IxreLor;
using CmdInterface;


namespace APICoupler
{
    /// <summary>
    /// Selections coupler that does nothing, for use by the API
    /// </summary>
    public class apiEmptySelCoupler_c : ISelectionsCoupler
    {
        /// <summary>
        /// constructor
        /// </summary>
        public apiEmptySelCoupler_c()
        { }

        /// <summary>
        /// setSelectionTypesRequired
        /// </summary>
        public virtual void setSelectionTypesRequired(SelectionSet_c selSet, int selectionListOrder)
        { }

        /// <summary>
        /// createSelObjectFromWrapper
        /// </summary>
        public virtual SelectionHandle_c createSelObjectFromWrapper(CoreWrapper_w wrapper,
                                                                    int selBindingID,
                                                                    int selectionListOrder)
        { return null; }

        /// <summary>
        /// clearAllSelectedObjects
        /// </summary>
        public virtual void clearAllSelectedObjects()
        { }

        /// <summary>
        /// highlightSelectedObject
        /// </summary>
        public virtual void highlightSelectedObject(SelectionHandle_c hSel, clrHighlight_e hFlag)
        { }

        /// <summary>
        /// listboxHighlight
        /// </summary>
        public virtual void listboxHighlight(SelectionHandle_c hSel)
        { }

        /// <summary>
        /// removeSelectedObject
        /// </summary>
        public virtual void removeSelectedObject(SelectionHandle_c hSel)
        { }

        /// <summary>
        /// FinalizeSelections
        /// </summary>
        public virtual void FinalizeSelections(SelectionsContext_c selContext)
        { }

        /// <summary>
        /// InitiateSuspension
        /// </summary>
        public virtual void InitiateSuspension()
        { }

        /// <summary>
        /// RevokeSuspension
        /// </summary>
        public virtual void RevokeSuspension()
        { }

        /// <summary>
        /// Record
        /// </summary>
        public virtual void Record(SelectionHandle_c selhandle, int selList)
        { }

        /// <summary>
        /// ProcessingNewSelection
        /// </summary>
        public virtual Boolean ProcessingNewSelection()
        { return false; }

        /// <summary>
        /// updateSelectionName
        /// </summary>
        public virtual void updateSelectionName(SelectionHandle_c selHandle)
        { }

        /// <summary>
        /// invalidateModelView
        /// </summary>
        public virtual void invalidateModelView()
        { }
    }
}
