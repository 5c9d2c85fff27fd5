using System;
using System.Collections.Generic;
using System.Reflection;

using IxreLor;

namespace CmdInterface
{
    /// <summary>
    /// A selection made of several child selections that fill one array property of a packet, child
    /// i filling element i.
    /// </summary>
    public abstract class GroupSelection_c<T> : PropertySelection_c where T : PropertySelection_c
    {
        protected List<T> m_sels = new List<T>();

        protected GroupSelection_c(PropertyInfo property, int selectionListOrder)
            : base(property, selectionListOrder)
        {
        }

        public override bool MatchesSelType(Type selType)
        {
            return m_sels.Exists(sel => sel.MatchesSelType(selType));
        }

        public override Type[] Matches()
        {
            List<Type> types = new List<Type>();
            foreach (T sel in m_sels)
                foreach (Type t in sel.Matches())
                    if (!types.Contains(t))
                        types.Add(t);
            return types.ToArray();
        }

        public override bool IsLimited()
        {
            return m_sels.TrueForAll(sel => sel.IsLimited());
        }

        /// <summary>
        /// Every child must claim a handle of its own.
        /// </summary>
        public override bool Satisfied(SelectionHandleList_c hList, ProcessedSels processed)
        {
            return m_sels.TrueForAll(sel => sel.Satisfied(hList, processed));
        }

        /// <summary>
        /// Each child takes the first handle left in the queue of its type; a child with none
        /// leaves its element null.
        /// </summary>
        public override void TransferToPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, OrderedSels orderedSelections)
        {
            Array array = Array.CreateInstance(GetMethod.ReturnType.GetElementType(), m_sels.Count);
            for (int i = 0; i < m_sels.Count; i++)
            {
                foreach (Type t in m_sels[i].Matches())
                {
                    LinkedList<SelectionHandle_c> queue;
                    if (orderedSelections.TryGetValue(t, out queue) && queue.Count > 0)
                    {
                        array.SetValue(queue.First.Value.CoreWrapper, i);
                        queue.RemoveFirst();
                        break;
                    }
                }
            }
            SetMethod.Invoke(dataPacket, new object[] { array });
        }

        public override void TransferFromPacket(DataPacket_c dataPacket, ISelectionsCoupler selCoupler, SelectionHandleList_c handleList)
        {
            Array array = GetMethod.Invoke(dataPacket, null) as Array;
            if (array == null)
                return;
            foreach (CoreWrapper_w wrapper in array)
            {
                if (wrapper != null && !wrapper.IsNull)
                    AddWrapper(wrapper, selCoupler, handleList);
            }
        }
    }

    /// <summary>
    /// An array property with one element of each type the FixedModelRefs attribute names.
    /// </summary>
    public class FixedArraySelection_c : GroupSelection_c<SingleSelection_c>
    {
        public FixedArraySelection_c(PropertyInfo property, FixedModelRefs attribute, int selectionListOrder)
            : base(property, selectionListOrder)
        {
            foreach (Type t in attribute.AcceptedTypes)
                m_sels.Add(new SingleSelection_c(t, property, selectionListOrder));
        }
    }

    /// <summary>
    /// An array property with a fixed number of elements of its element type.
    /// </summary>
    public class FixedSizeArraySelection_c : GroupSelection_c<SingleSelection_c>
    {
        public FixedSizeArraySelection_c(PropertyInfo property, int size, int selectionListOrder)
            : base(property, selectionListOrder)
        {
            Type elementType = property.GetGetMethod().ReturnType.GetElementType();
            for (int i = 0; i < size; i++)
                m_sels.Add(new SingleSelection_c(elementType, property, selectionListOrder));
        }
    }
}
