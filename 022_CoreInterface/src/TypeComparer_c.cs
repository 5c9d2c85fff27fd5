using System;
using System.Collections.Generic;

namespace CoreInterface
{
    /// This is for sorting list of types, for binary searches for example.
    public class TypeComparer_c : IComparer<Type>
    {
        #region Interface IComparer
        /// <summary>
        /// Orders by hash code only, so two different types with equal hash codes compare as equal.
        /// </summary>
        public Int32 Compare(Type k0, Type k1)
        {
            if (k0.GetHashCode() == k1.GetHashCode())
                return 0;

            if (k0.GetHashCode() < k1.GetHashCode())
                return -1;

            return 1;
        }
        #endregion
    }
}
