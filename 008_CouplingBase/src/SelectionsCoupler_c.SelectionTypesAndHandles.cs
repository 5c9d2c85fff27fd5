using System;
using System.Collections.Generic;
using CmdInterface;
using IxreLor;

namespace CouplingBase
{
    /// <summary>
    /// The selections a command asks for, the handles made for its wrappers and the handles
    /// recorded for its selection lists.
    /// </summary>
    public partial class SelectionsCoupler_c
    {
        private readonly Dictionary<int, SelectionHandleList_c> m_recorded = new Dictionary<int, SelectionHandleList_c>();

        /// <summary>
        /// Tells the host which entity types the selection list of that order takes: the select
        /// types of the wrapper types its selections match, in the list's colour.
        /// </summary>
        public virtual unsafe void setSelectionTypesRequired(SelectionSet_c selSet, int selectionListOrder)
        {
            CurrentSelectionListOrder = selectionListOrder;
            m_selTypeConverter.Clear();
            if (m_getterMode != null)
                m_getterMode->ClearSelectTypes();
            foreach (SelectionList_c list in selSet.Values)
            {
                foreach (PropertySelection_c sel in list)
                {
                    foreach (Type type in sel.Matches())
                    {
                        m_selTypeConverter.Add(type);
                        if (m_getterMode != null)
                            m_getterMode->AddSelectType(m_selTypeConverter.UoSelectType(type), SelectedItemColor(selectionListOrder));
                    }
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A handle for a wrapper given by a packet rather than picked by the user.
        /// </summary>
        public virtual unsafe SelectionHandle_c createSelObjectFromWrapper(CoreWrapper_w wrapper, int selBindingID, int selectionListOrder)
        {
            if (wrapper == null)
                return null;
            m_selTypeConverter.Add(wrapper.GetType());
            WrapperFactory_c factory = m_selTypeConverter.Factory(wrapper.GetType());
            if (m_runningUiObj != null)
                factory.initialize(m_runningUiObj);
            return new SelHandleCoupler_c(null, wrapper, factory, m_cmdCoupler, wrapper.ToString(), selectionListOrder);
        }

        public virtual unsafe void clearAllSelectedObjects()
        {
            m_selMan->RemoveAllSelection(null, 1);
            m_recorded.Clear();
            GC.KeepAlive(this);
        }

        public virtual unsafe void highlightSelectedObject(SelectionHandle_c hSel, clrHighlight_e hFlag)
        {
            uoSelectedObj_c* selObj = ((SelHandleCoupler_c)hSel).SelectedObj;
            if (selObj != null)
                m_selMan->HighlightObject(selObj, (int)hFlag, SelectedItemColor(hSel.SelectionListOrder));
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The handle has been processed: it leaves the host's selection, its manipulator goes and
        /// it is no longer recorded.
        /// </summary>
        public virtual unsafe void removeSelectedObject(SelectionHandle_c hSel)
        {
            uoSelectedObj_c* selObj = ((SelHandleCoupler_c)hSel).SelectedObj;
            if (selObj != null)
                m_selMan->RemoveFromSelectedList(selObj);
            hSel.DestroyManipulatorCoupler();
            foreach (SelectionHandleList_c list in m_recorded.Values)
                list.Remove(hSel);
            GC.KeepAlive(this);
        }

        public virtual void FinalizeSelections(SelectionsContext_c selContext)
        {
            m_processingNewSelection = false;
        }

        public virtual void Record(SelectionHandle_c hSel, int selList)
        {
            SelectionHandleList_c list;
            if (!m_recorded.TryGetValue(selList, out list))
                m_recorded[selList] = list = new SelectionHandleList_c();
            if (!list.Contains(hSel))
                list.Add(hSel);
        }

        public virtual void updateSelectionName(SelectionHandle_c selHandle)
        {
            if (selHandle.CoreWrapper != null)
                selHandle.Name = selHandle.CoreWrapper.ToString();
        }

        public virtual unsafe void invalidateModelView()
        {
            uiBaseDoc_c.RedrawViews(m_baseDoc);
            GC.KeepAlive(this);
        }

        public unsafe uoSelectedObj_c* getPreselectedObjects()
        {
            uoSelectedObj_c* ret = m_selMan->GetPreselectedObjects();
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe void dehilightSelectedObject()
        {
            m_selMan->DehighlightAll();
            GC.KeepAlive(this);
        }
    }
}
