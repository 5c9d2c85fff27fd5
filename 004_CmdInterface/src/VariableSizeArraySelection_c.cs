/*
 * Models a selection group that takes any number of objects of one element type and moves them
 * between selection handles and a list-typed packet property. The constructor derives the element
 * type and seeds one child selection. Satisfied checks handles against that child, and the two
 * transfer methods build or read the property's list by reflection.
 */
using System;
using System.Collections;
using System.Reflection;

using IxreLor;
using CoreInterface;

namespace CmdInterface
{
    internal class VariableSizeArraySelection_c : 
		GroupSelection_c<SingleSelection_c>
    {
		private Type m_elementType;
		public VariableSizeArraySelection_c (PropertyInfo property, bool isOptional, int selectionListOrder)
			: base(property, selectionListOrder)
        {
			// The property's return type must be generic, such as List<T>, and its first type
			// argument becomes the element type that every handle must match.
			Type[] types = property.GetGetMethod().ReturnType.GetGenericArguments();
			m_elementType = types [0];

			// An optional child lets an empty selection count as satisfied.
			if (!isOptional)
				m_sels.Add(new SingleSelection_c(m_elementType, property, SelectionListOrder));
			else
				m_sels.Add(new OptionalSelection_c(m_elementType, property, SelectionListOrder));
        }

        /// <summary>
        /// There is no upper bound, so more selections are always allowed.
        /// </summary>
        public override Boolean IsLimited()
        {
            return false;
        }

        public override Boolean AllowsMoreSelections(SelectionHandleList_c hList)
        {
            return true;
        }

		public override Boolean Satisfied (SelectionHandleList_c hList, ProcessedSels processed)
        {
			if (m_sels.Count != 1)
				throw new ApplicationException(string.Format("A VariableSizeArraySelection_c must have one SingleSelection_c type that is takes"));

            SingleSelection_c single = m_sels[0];

			// Must have at least one selection per sel type
			if (hList.Count < 1)
				return single is OptionalSelection_c;

			// Stops at the first handle of another type and returns false, while handles checked
			// before it stay marked as processed.
			foreach (SelectionHandle_c handle in hList) // for each selection
			{
				if (!single.MatchesSelType (handle.SelType))
					return false;

				processed [handle] = true;
			}

			return true;
        }

        public override void TransferToPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, OrderedSels orderedSelections)
        {
			if (m_sels.Count != 1)
				throw new ApplicationException(string.Format("A VariableSizeArraySelection_c must have one SingleSelection_c type that is takes"));

			// A fresh list of the property's own type is built on each call, so with no handles
			// under the child's type the packet gets an empty list.
			IList iList = Activator.CreateInstance (GetMethod.ReturnType) as IList;
			iList.Clear();

			SingleSelection_c sel = m_sels [0];

			if (orderedSelections.ContainsKey (sel.SelType))
				foreach (SelectionHandle_c handle in orderedSelections [sel.SelType]) // for each selection
					iList.Add(handle.CoreWrapper);

			SetMethod.Invoke (dataPacket, new object[] {iList});
        }

		public override void TransferFromPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, SelectionHandleList_c handleList)
        {
			IList iList = GetMethod.Invoke (dataPacket, null) as IList;

			// A null list on the packet adds no handles.
			if (iList != null)
            {
				foreach (CoreWrapper_w wrapper in iList) 
                    AddWrapper(wrapper, selCoupler, handleList);
			}
        }
    }
}
