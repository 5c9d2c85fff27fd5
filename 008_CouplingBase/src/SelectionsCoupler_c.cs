using System;
using System.Runtime.ExceptionServices;
using CmdInterface;

namespace CouplingBase
{
    /// <summary>
    /// A class that handles the selection requests from the uiBase.
    /// </summary>
    public partial class SelectionsCoupler_c : ISelectionsCoupler, IDisposable
    {
        #region PRIVATE_MEMBERS
        private unsafe uiBaseDoc_c* m_baseDoc;
        private unsafe GetterModeBase_c* m_getterMode;
        private unsafe uiSelectionMan_c* m_selMan;
        private unsafe uiSelectorUtils_c* m_selectorUtil;
        private ISelectionsInterface m_runningUiObj;
        private SelTypeConverter_c m_selTypeConverter;
        private int m_currentSelectionListOrder;
        private bool m_processingNewSelection;
        private unsafe moProfileFeature_c* m_contourProfile;
        private ICmdCoupler m_cmdCoupler;

        #endregion // PRIVATE_MEMBERS

        #region PUBLIC_METHODS

        /// <summary>
        /// The base document starts null and is set later through BaseDoc; the selector utility is
        /// created here and freed in __Finalize.
        /// </summary>
        public unsafe SelectionsCoupler_c(GetterModeBase_c* getterMode, uiSelectionMan_c* selMan, ICmdCoupler cmdCoupler)
        {

            m_baseDoc = null;
            m_getterMode = getterMode;
            m_selMan = selMan;
            m_selectorUtil = new uiSelectorUtils_c();

            m_selTypeConverter = new SelTypeConverter_c();
            m_processingNewSelection = false;
            m_cmdCoupler = cmdCoupler;
        }

        public unsafe void setContourProfile(moProfileFeature_c* pf)
        {
            m_contourProfile = pf;
        }
        #endregion //PUBLIC_METHODS

        #region INTERFACE_IMPLEMENTATION

        /// <summary>
        /// This method handles stock selection filtering. It takes the type of
        /// the entity hit and asks to see whether it can be selected.
        /// It calls each ISelectionsInterface derived class's OnFilterSelection()
        /// method to ask if the selection is acceptible.
        /// </summary>
        /// <param name="hit">The entity hit to filter.</param>
        public unsafe bool filterSelection(moEntityHit_c* hit)
        {
            bool retVal;

            Type selType = m_selTypeConverter.SelType(hit);

            // A hit whose type the converter cannot map is rejected without asking the running UI.
            if (selType == null)
            {
                GC.KeepAlive(this);
                return false;
            }

            EntityHitHandle_c entityHit = new EntityHitCoupler_c(selType, hit);

            // m_runningUiObj must be set through SelectionUserInterface before filtering, because
            // it is used without a null check.
            retVal = m_runningUiObj.OnFilterSelection(entityHit);

            GC.KeepAlive(this);
            return retVal;
        }

        /// <param name="selObj">The requested actual selected entity.</param>
        public unsafe bool nonRequestedEntitySelected(uoSelectedObj_c* selObj)
        {
            return true;
        }

        /// <summary>
        /// This method takes the current entity that is selected and causes it
        /// to be highlighted.  This emulates the normal selection feedback: graphic
        /// highlighting and selection listbox highlighting.  The selection listbox
        /// is not known by the coupling class so this is a necessary function for
        /// derived classes.
        /// </summary>
        public virtual unsafe void listboxHighlight(SelectionHandle_c hSel)
        {
            uoSelectedObj_c* selectedObj = ((SelHandleCoupler_c)hSel).SelectedObj;

            // A handle that carries no selected object leaves the current selection unchanged.
            if (selectedObj == null)
            {
                GC.KeepAlive(this);
                return;
            }

            // Clearing the selection and adding back only this object makes it the single
            // highlighted item.
            m_selMan->RemoveAllSelection(null,1);
            m_selMan->AddToSelectedList(selectedObj,1);
            m_selMan->ObjectSelected(selectedObj);
            GC.KeepAlive(this);
        }
        public virtual unsafe void InitiateSuspension()
        {
            m_selMan->SuspendSelection(
                false
                );
            GC.KeepAlive(this);
        }

        public virtual unsafe void RevokeSuspension()
        {
            // Suspension is released only when it is active; Held is called in both cases.
            if (m_selMan->IsSelectionSuspended())
            {
                m_selMan->ReleaseSelectionSuspend();
            }
            m_selMan->Held();
            GC.KeepAlive(this);
        }
        public virtual bool ProcessingNewSelection()
        {
            return m_processingNewSelection;
        }

        public virtual bool preRemoveCurSelListItems()
        {
            bool retVal = m_runningUiObj.preRemoveCurSelListItems();
            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Method that determines whether the window that contains this coupler and
        /// its current selection list supports user box selection.
        /// </summary>
        /// <returns>True if box selection is supported, otherwise false.</returns>
        public bool AllowsBoxSelect()
        {
            bool retVal = m_runningUiObj.AllowsBoxSelect;
            GC.KeepAlive(this);
            return retVal;
        }

        public unsafe void dragPreSelectedObj(uoSelManipulator_c* selman)
        {
             // Dragging is set up only when something is preselected and a manipulator was passed.
             if (getPreselectedObjects() != null)
            {
                if (selman != null)
                {
                    selman->TurnOFFDynDragMinor();

                    // The manipulator pointer is passed to the selection manager as a selected
                    // object.
                    m_selMan->addToDynamicSelectList((uoSelectedObj_c*) selman);
                }
            }
            GC.KeepAlive(this);
        }

        public bool supportGroupSelectionPopup()
        {
            // A dex autocad mode of 0 turns the group popup off before the running UI is asked
            // anything.
            if (uiSelectorUtils_c.getDexAutocadMode() == 0)
            {
                GC.KeepAlive(this);
                return false;
            }
            if (m_runningUiObj.IsInBoxSelect)
            {
                GC.KeepAlive(this);
                return false;
            }
            bool result = false;
            // Only the DeleteFaceUi_c panel, matched by its full type name, can enable the popup,
            // and only when its selection toolbar is checked; renaming that class turns the popup
            // off.
            if (m_runningUiObj.GetType().FullName == "FeatureWPF.DeleteFaceUi_c")
            {
                result = m_runningUiObj.IsShowSelectionToolbarChecked();
                GC.KeepAlive(this);
                return result;
            }
            GC.KeepAlive(this);
            return false;
        }
        #endregion //INTERFACE_IMPLEMENTATION

        #region PROTECTED_METHODS

        // This method converts a selection color into a requested preselection color.
        // The translation is totally UI dependent.
        private int SelectedItemColor(int selectionListOrder)
        {
            // List orders 1, 2 and any order outside 1 to 6 all map to 14; for example, order 3
            // gives 31 and order 7 gives 14.
            switch (selectionListOrder)
            {
                case 1:
                    return 14;

                case 2:
                    return 14;

                case 3:
                    return 31;

                case 4:
                    return 32;

                case 5:
                    return 40;

                case 6:
                    return 86;

                default:
                    return 14;
            }
        }
        #endregion // PROTECTED_METHODS

        #region ACCESSORS

        public unsafe uiBaseDoc_c* BaseDoc { set { m_baseDoc = value; } }

        public ISelectionsInterface SelectionUserInterface
        {
            get
            {
                return m_runningUiObj;
            }
            set
            {
                m_runningUiObj = value;
            }
        }
        public SelTypeConverter_c Converter
        {
            get
            {
                return m_selTypeConverter;
            }
        }
        #endregion //ACCESSORS

        int CurrentSelectionListOrder
        {
            get { return m_currentSelectionListOrder; }
            set { m_currentSelectionListOrder = value; }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both the Dispose path and the finalizer path free only the native selector utility;
            // managed fields are not touched.
            __Finalize();
        }

        ~SelectionsCoupler_c()
        {
            Dispose(false);
        }

        private void __Finalize()
        {
            try
            {
                unsafe
                {
                    // Setting the pointer to null afterwards makes a second Dispose, or the
                    // finalizer after Dispose, do nothing.
                    if (m_selectorUtil!=null)
                    {
                        m_selectorUtil->uiSelectorUtilsDestructor();
                        m_selectorUtil->Dispose();
                        m_selectorUtil = null;
                    }
                }
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed only after the native memory has been freed.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
