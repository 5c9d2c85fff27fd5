using System;
using System.Reflection;

using IxreLor;

namespace CmdInterface
{
    /// <summary>
	/// A wrapper property  will always set itself from an argument that matches its type. If no argument can be
	/// matches it will set itself to null.
	/// 
	/// This object is configured via the properties and the ModelRef attributes on a wrapper.
	/// </summary>
    public class SingleSelection_c : PropertySelection_c
    {
        //------------------------------------------------------------------
        // Constructors
        //------------------------------------------------------------------

        #region Constructors
        public SingleSelection_c(System.Type wrapperType, PropertyInfo property, int selectionListOrder)
            :base(property, selectionListOrder)
        {
            // Only strict subclasses pass, so CoreWrapper_w itself is rejected.
            if(wrapperType.IsSubclassOf(typeof(CoreWrapper_w)))
            {
                m_selType = wrapperType;
            }
            else
            {
                throw new ApplicationException(String.Format("{0} is not a wrapper type",
                    wrapperType.ToString()));
            }
        }
        #endregion

        //------------------------------------------------------------------
        // Validators
        //------------------------------------------------------------------

        #region Public Validator Methods

        /// <summary>
        /// A single selection always takes a particular type. It is never limited between
        /// multiple types.
        /// </summary>
        /// <returns></returns>
        public override Type[] Matches()
        {
            return new Type[] { m_selType };
        }

        /// <summary>
        /// Always limited.
        /// </summary>
        public override bool IsLimited()
        {
            return true;
        }

        /// <summary>
        /// We are satisfied if we only match one handle type and nothing else.
        /// </summary>
        /// <param name="hList"></param>
        /// <returns></returns>
        public override bool Satisfied(SelectionHandleList_c hList, ProcessedSels processed)
        {
            // Claims the first unclaimed handle of exactly this type. Returns false when there is
            // none, so the selection is required.
            foreach (SelectionHandle_c handle in hList)
            {
                if (MatchesSelType(handle.SelType))
                {
                    if (!processed.ContainsKey(handle))
                    {
                        processed[handle] = true;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// We are satisfied if we only match one handle type and nothing else.
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        public override bool Satisfied(SelectionHandle_c handle)
        {
            if (handle == null)
            {
                return false;
            }
            return MatchesSelType(handle.SelType);
        }

        public override bool MatchesSelType(Type selType)
        {
            // This is an exact type match. Subclasses of the selection type do not match.
            return SelType == selType;
        }

        #endregion

        #region Public Utility Methods
        public override void TransferToPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler,
            SelectionHandle_c selHandle)
        {
            // A null handle writes null into the packet property.
            CoreWrapper_w coreSet = selHandle!=null?selHandle.CoreWrapper:null;;
            SetMethod.Invoke(dataPacket, new object[] { coreSet });
        }

        /// <summary>
        /// This function transfers a modelref to the coupler.
        /// </summary>
        public override void TransferToPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, OrderedSels orderedSelections)
        {

            // Each call takes one handle from the front of this type's queue, so several
            // selections of the same type get handles in selection order.
            if (orderedSelections.ContainsKey(this.SelType) && orderedSelections[this.SelType].Count > 0)
            {
                // if the keyvalue pair exists for this selection and it has handles
                // take the first selection of type, and remove it so we can iterate through them.
                SelectionHandle_c selHandle = orderedSelections[this.SelType].First.Value;
                SetMethod.Invoke(dataPacket, new object[] { selHandle.CoreWrapper });
                orderedSelections[this.SelType].RemoveFirst();
            }
            else
            {
                // if not take the default selection by invoking with a null.
                SetMethod.Invoke(dataPacket, new object[] { null });
            }
        }

        /// <summary>
        /// This function transfers the selections in the data packet to the coupler.
        /// </summary>
        /// <param name="dataPacket">A data packet of a particular class derived from DataPacket_c</param>
        /// <param name="selCoupler"></param>
        public override void TransferFromPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, 
            SelectionHandleList_c handleList)
        {
            // Invoke the function to get this selection
            object found = GetMethod.Invoke(dataPacket, null);
            // if we found a wrapper, make sure its a good wrapper and then make a handle for it.
            if (found != null)
            {
                // Make a handle
                CoreWrapper_w foundSels = found as CoreWrapper_w;
                // Wrappers marked IsNull are treated as if nothing were selected, and no handle is
                // made for them.
                if (foundSels != null && !(foundSels.IsNull))
                {
                    AddWrapper(foundSels, selCoupler, handleList);
                }
            }
        }

        #endregion

        //------------------------------------------------------------------
        // Query Functions
        //------------------------------------------------------------------

        #region Query Functions

        internal Type SelType
        {
            get { return m_selType; }
        }
        #endregion

        //------------------------------------------------------------------
        // Private Members
        //------------------------------------------------------------------

        #region Private Methods
        private Type m_selType;
        #endregion
    }
}
