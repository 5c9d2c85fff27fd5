/*
 * Presents a native suObArray of sheet objects as a read-only .NET collection. Count, CopyTo and
 * the enumerator read the native array through Module1.bqdq for the size and Module1.bqdr for an
 * element at an index. Each element read is passed to the abstract Create, so a subclass decides
 * which CoreSheet_c wrapper comes back, and one slot read twice may yield two different objects.
 * Dispose releases through DeleteResources.
 */
using System;
using System.Collections.Generic;

namespace IxreLor
{
    public abstract partial class CoreSheetCollection: IEnumerable<CoreSheet_c>, System.Collections.ICollection, IDisposable
    {
        /// <summary>
        /// Raw native array that every read of this collection and of its enumerators goes through;
        /// ObArray hands the same pointer out.
        /// </summary>
        unsafe private suObArray* m_array;
        /// <summary>
        /// Turns one native element into its managed wrapper; Current and CopyTo call it on every
        /// element they return.
        /// </summary>
        protected abstract unsafe CoreSheet_c Create(CObject* obj);
        /// <summary>
        /// A cursor over the native array, shared by the generic and non-generic GetEnumerator.
        /// </summary>
        private class enumerator : System.Collections.Generic.IEnumerator<CoreSheet_c>
        {
            unsafe public suObArray* m_array;
            /// <summary>
            /// m_pos is the index Current reads, and m_next is the index the next MoveNext tries;
            /// both start at 0, so Current read before any MoveNext returns element 0.
            /// </summary>
            public int m_pos;
            public int m_next;
            public CoreSheetCollection m_enumerableArray;
            unsafe public enumerator(CoreSheetCollection enumerableArray, suObArray* arr)
            {
                m_array = arr;
                m_pos = 0;
                m_next = 0;
                m_enumerableArray = enumerableArray;
            }

            /// <summary>
            /// The count is read again on each call. With 3 elements, the first three calls set
            /// m_pos to 0, 1 and 2 and return true; the fourth sees 3 not below 3, returns false
            /// and leaves m_pos at 2. A null array enumerates as empty.
            /// </summary>
            public virtual unsafe bool MoveNext()
            {
                if (m_array != null)
                {
                    int next;
                    next = m_next;
                    if (next < Module1.bqdq((su_CObArray*)m_array))
                    {
                        m_pos = next;
                        m_next = next + 1;
                        return true;
                    }

                }
                return false;
            }
            /// <summary>
            /// Builds a new wrapper through Create on each read, so two reads of Current at the
            /// same position can give two objects.
            /// </summary>
            public virtual unsafe CoreSheet_c Current
            {
                get
                {
                    CoreSheetCollection re;
                    CObject* obj;
                    CoreSheet_c cur;
                    re = m_enumerableArray;
                    obj = Module1.bqdr((su_CObArray*)m_array, m_pos);
                    cur = re.Create(obj);
                    System.GC.KeepAlive(this);
                    return cur;
                }
            }
            unsafe object System.Collections.IEnumerator.Current
            {
                get
                {
                    CoreSheetCollection re;
                    CObject* obj;
                    CoreSheet_c cur;
                    re = m_enumerableArray;
                    obj = Module1.bqdr((su_CObArray*)m_array, m_pos);
                    cur = re.Create(obj);
                    System.GC.KeepAlive(this);
                    return cur;
                }
            }
            /// <summary>
            /// Puts both indices back to 0, so the next MoveNext starts again at element 0.
            /// </summary>
            public virtual void Reset()
            {
                m_pos = 0;
                m_next = 0;

            }

            protected virtual void Dispose(bool disposing)
            {
            }
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reads the native count each time, so it follows changes made to the native array.
        /// </summary>
        public virtual int Count
        {
            get
            {
                unsafe
                {
                    int res;
                    res = Module1.bqdq((su_CObArray*)m_array);
                    System.GC.KeepAlive(this);
                    return res;
                }
            }
        }
        public virtual bool IsSynchronized
        {

            get {
                return false;
            }
        }
        /// <summary>
        /// Neither IsSynchronized nor SyncRoot adds locking; SyncRoot is this object, and callers
        /// must lock on it themselves.
        /// </summary>
        public virtual object SyncRoot
        {
            get {
                return this;
            }
        }
        /// <summary>
        /// Copies every item into arr, starting at arr slot index. For example, with 5 items and
        /// index 2, items 0 to 4 land in slots 2 to 6.
        /// </summary>
        public virtual void CopyTo(System.Array arr, int index)
        {
            unsafe
            {
                int pos;
                int counter;
                counter = 0;
                // An empty array copies nothing.
                if (counter < Module1.bqdq((su_CObArray*)m_array))
                {
                    pos = index;
                    for (; counter < Module1.bqdq((su_CObArray*)m_array); ++counter)
                    {
                        suObArray* next;
                        next = m_array;
                        // The count is read again each pass, and each slot gets a fresh Create
                        // result; Array.SetValue throws if arr is too short or cannot hold a
                        // CoreSheet_c.
                        arr.SetValue(Create(Module1.bqdr((su_CObArray*)next, counter)), pos);
                        ++pos;
                    }
                }
                System.GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Each call gives an independent cursor over the same native array.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerator<CoreSheet_c> GetEnumerator()
        {
            unsafe
            {
                return new enumerator(this, m_array);
            }
        }
        public virtual System.Collections.IEnumerator GetEnumeratorNonGeneric()
        {
            unsafe
            {
                return new enumerator(this, m_array);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumeratorNonGeneric();
        }
        unsafe public suObArray* ObArray
        {
            get {
                return m_array;
            }
        }
        /// <summary>
        /// Releases through DeleteResources whatever the value of disposing.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            DeleteResources();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }
}
