using System;
using System.Collections.Generic;
using System.Reflection;

using IxreLor;

using CoreInterface;

namespace CmdInterface
{
    /// <summary>
    /// A selection that takes at most one handle of its exact type and counts as satisfied even
    /// when none is picked.
    /// </summary>
    public class OptionalSelection_c : SingleSelection_c
    {
        //------------------------------------------------------------------
        // Validators
        //------------------------------------------------------------------

        #region Public Validator Methods
        public OptionalSelection_c(System.Type wrapperType, PropertyInfo property, int selectionListOrder)
            : base(wrapperType, property, selectionListOrder)
        {
        }

        /// <summary>
        /// Optional selections are obey the one and only one selection rule
        /// </summary>
        /// <param name="hList"></param>
        /// <returns></returns>
        public override bool AllowsMoreSelections(SelectionHandleList_c hList)
        {
            // Room for more only while no handle of this selection's type is in the list.
            foreach (SelectionHandle_c handle in hList)
            {
                if (SelType == handle.SelType)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// We are satisfied if we only match one handle type and nothing else.
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public override bool Satisfied(SelectionHandle_c handle)
        {
            // A missing handle is acceptable, since the selection is optional.
            if (handle == null)
            {
                return true;
            }
            return (handle.SelType == SelType);
        }

        /// <summary>
        /// Always returns true. When a matching handle is still unclaimed, it is also claimed in
        /// processed so that later selections skip it.
        /// </summary>
        public override bool Satisfied(SelectionHandleList_c hList, ProcessedSels processed)
        {
            foreach (SelectionHandle_c handle in hList)
            {
                if (SelType == handle.SelType)
                {
                    if (!processed.ContainsKey(handle))
                    {
                        processed[handle] = true;
                        return true;
                    }
                }
            }
            return true;
        }

        #endregion
    }

    #region class PropertySelection_c - a base class for all selections
    /// <summary>
    /// A wrapper property  will always set itself from an argument that matches its type. If no argument can be
    /// matches it will set itself to null.
    /// 
    /// This object is configured via the properties and the ModelRef attributes on a wrapper.
    /// </summary>
    public abstract class PropertySelection_c
    {
        #region Private Members
        private PropertyInfo m_property;
        private int m_bindingID;
        private int m_selectionListOrder;

        private bool m_foundMissingRef = false;
        #endregion

        /// <summary>
        /// Because kdlib will assert a change if the same value is asserted with a new object, we need to be sure to use the 
        /// same object across Dms sessions. In order to do this we need to maintain a list of selections that are still in 
        /// process. Later selections that match the same type of earlier selections must update the handleReference in 
        /// selection order.
        /// </summary>
        public class ProcessedSels : Dictionary<SelectionHandle_c, bool > { }

        #region Public Methods
        
        public string Name
        {
            get
            {
                return m_property.Name;
            }
        }
        public int BindingID { get { return m_bindingID; } set { m_bindingID = value; } }

        #region Validators
        /// <summary>
        /// Override this in handle types that support variable size lists of selections.
        /// </summary>
        public virtual bool IsVariableSize { get { return false; } }

        /// <summary>
        /// AllowsMoreSelections return true if this selection allows for more selections based on the data type each accepts.
        /// </summary>
        public virtual bool AllowsMoreSelections(SelectionHandleList_c hList)
        {
            // A fresh claim map is used here, so this check ignores handles that other selections
            // would claim.
            PropertySelection_c.ProcessedSels dummy = new PropertySelection_c.ProcessedSels();

            return !Satisfied(hList, dummy);
        }

        /// <summary>
        /// IF the two types are equal or a subclass/superclass relationship exists we return true.
        /// </summary>
        /// <param name="selType"></param>
        /// <returns></returns>
        public abstract bool MatchesSelType(System.Type selType);

        /// <summary>
        /// Returns all the types that would match this selection.
        /// </summary>
        /// <returns></returns>
        public abstract System.Type[] Matches();

        /// <summary>
        /// Returns true if the set of required references is limited to a finite number.
        /// If this returns false then the property might accept as a valid reference the same type that will be ejected
        /// </summary>
        /// <returns></returns>
        public abstract bool IsLimited();

        /// <summary>
        /// Returns true if the winhandles that would be passed to the command match this selection.
        /// </summary>
        /// <param name="hList"></param>
        /// <returns></returns>
        public abstract bool Satisfied(SelectionHandleList_c hList, ProcessedSels processed);

        /// <summary>
        /// Returns true is the handle matches a type in matches().
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public virtual bool Satisfied(SelectionHandle_c handle)
        {
            return true;
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Does nothing by default. Only subclasses that take a single handle override it.
        /// </summary>
        public virtual void TransferToPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, SelectionHandle_c selHandle)
        {}

        public abstract void TransferToPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, OrderedSels orderedSelections);

        /// <summary>
        /// This function transfers the selections in the data packet to the coupler.
        /// </summary>
        /// <param name="dataPacket">A data packet of a particular class derived from DataPacket_c</param>
        /// <param name="selCoupler"></param>
        public abstract void TransferFromPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, SelectionHandleList_c handleList);

        /// <summary>
        /// This function transfers a single wrapper handle to the coupler.
        /// </summary>
        /// <param name="wrapperArgs">The event arguments holding the added wrapper</param>
        /// <param name="selCoupler"></param>
        public SelectionHandle_c TransferFromEventArgs(WrapperAddedEventArgs_c wrapperArgs, ISelectionsCoupler selCoupler,
            SelectionHandleList_c handleList)
        {
            CoreWrapper_w wrapper = wrapperArgs.CoreWrapper;
            if (wrapper != null)
            {
                return AddWrapper(wrapper, selCoupler, handleList);
            }
            return null;
        }

        /// <summary>
        /// A utility function to return a selection handle that will be made by the selection coupler
        /// to a given wrapper. It manages flagging the missing reference, and any other missing logic needed
        /// by the coupler.  The function will return null if it couldn't make a handle.
        /// </summary>
        /// <param name="wrapper">The wrapper that needs a handle</param>
        /// <param name="selCoupler">The selections coupler that is generating the handle</param>
        /// <param name="handleList">The list of handles that exist so far</param>
        /// <returns></returns>
        protected SelectionHandle_c AddWrapper(CoreWrapper_w wrapper, ISelectionsCoupler selCoupler,
            SelectionHandleList_c handleList)
        {
            // The coupler returns null when it cannot build a handle. That case is flagged as a
            // missing reference in the same way as a handle whose wrapper is missing.
            SelectionHandle_c handle = selCoupler.createSelObjectFromWrapper(wrapper, BindingID,
                SelectionListOrder);
            if (handle != null)
            {
                // A handle with a missing wrapper is still added to the list. Only the flag
                // records the problem.
                if (handle.CoreWrapper.IsMissing)
                {
                    m_foundMissingRef = true;
                }
                handleList.Add(handle);
            }
            else
            {
                m_foundMissingRef = true;
            }
            return handle;
        }

        #endregion

        #region Protected Methods
        protected MethodInfo SetMethod
        {
            get
            {
                return m_property.GetSetMethod();
            }
        }

        protected MethodInfo GetMethod
        {
            get
            {
                return m_property.GetGetMethod();
            }
        }

        protected PropertyInfo PropertyInfo
        {
            get
            {
                return m_property;
            }
        }
        #endregion

        #endregion
        //------------------------------------------------------------------
        // Constructors
        //------------------------------------------------------------------

        #region Constructors
        public PropertySelection_c(PropertyInfo property, int selectionListOrder)
        {
            m_property = property;
            m_selectionListOrder = selectionListOrder;
        }
        #endregion

        public int SelectionListOrder { get { return m_selectionListOrder; } }
        /// <summary>
        /// This flag is set once and never cleared, so it stays true for the life of this object
        /// once any missing reference is seen.
        /// </summary>
        public bool FoundMissingRef { get { return m_foundMissingRef; } }

        /// <summary>
        /// An ordered list of selections in each category, the sels must be ordered by selection order
        /// </summary>
        public class OrderedSels : Dictionary<Type, LinkedList<SelectionHandle_c>> { }
    }

    #endregion
}
