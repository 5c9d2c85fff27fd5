/*
 * Base type for a selection handle, which records the selected wrapper type, a name and the
 * selection list order it was created under. Derived handles supply the wrapper, manipulator
 * coupler and points, and the defaults here return null or false. Every instance gets a sequence
 * number when it is constructed, and the < and > operators compare those numbers, so a smaller
 * handle was created earlier. removeFirstOfType relies on this to pick the oldest handle of a
 * type.
 */
using System;

using IxreLor;
using System.Linq.Expressions;

namespace CmdInterface
{
    public abstract class SelectionHandle_c
    {
        //------------------------------------------------------------------
        // Constructors
        //------------------------------------------------------------------

        #region Constructors
        public SelectionHandle_c(Type t, string name, int selectionListOrder)
        {
            m_selType = t;
            m_selName = name;
            m_selectionListOrder = selectionListOrder;
        }
        #endregion

        #region Public Methods
        public Type SelType { get { return m_selType; } set { m_selType = value; } }
        public string Name { get { return m_selName; } set { m_selName = value; } }
        public abstract void DestroyManipulatorCoupler();

            
        //------------------------------------------------------------------
        // Query Functions
        //------------------------------------------------------------------

        #region Query Functions
        public virtual CoreWrapper_w CoreWrapper { get { return (null); } }
        public virtual IManipulatorCoupler ManipulatorCoupler { get { return (null); } }
        public virtual CorePoint_s NearPoint { get { return (null); } }
        public virtual CorePoint_s ScreenPoint { get { return (null); } }
        public virtual bool HasMissingReference { get { return (false); } }
        #endregion
        #endregion

        #region Operators

        public static bool operator <(SelectionHandle_c h0, SelectionHandle_c h1)
        {
            // Both operands are dereferenced, so neither may be null; two equal IDs give false for
            // both < and >.
            return h0.m_id < h1.m_id;
        }

        public static bool operator >(SelectionHandle_c h0, SelectionHandle_c h1)
        {
            return h0.m_id > h1.m_id;
        }

        #endregion
        public int SelectionListOrder { get { return m_selectionListOrder; } }

        #region Private Members

        private Type m_selType;
        private string m_selName;
        private int m_selectionListOrder;

        private static int iSequenceNumber = 0;
        /// <summary>
        /// The field initializer runs before the constructor body, and the static counter is shared
        /// by every subclass, so IDs follow creation order across all handle kinds.
        /// </summary>
        private int m_id = iSequenceNumber++;

        #endregion
    }
}
