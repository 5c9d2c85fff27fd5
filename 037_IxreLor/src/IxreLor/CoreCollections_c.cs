/*
 * Provides the base for a managed collection of body wrappers over a native object list. The
 * constructor builds the native list, and Count, CopyTo and the nested enumerator all read that
 * same list pointer through native calls. Items are stored as native object pointers, and each
 * read turns one into a CoreBody_c through the abstract Create factory, so a subclass decides how
 * wrappers are made. Disposal, whether explicit or by finalizer, goes through Dispose(bool), which
 * in BodyList deletes the entries before the base releases the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreInterface;

namespace IxreLor
{
    public abstract partial class BodyListBase : IEnumerable<CoreBody_c>, System.Collections.ICollection, IDisposable
    {
        /// <summary>
        /// Native list holding the items. It is set in the constructor and shared by Count, CopyTo,
        /// ObList and each enumerator handed out.
        /// </summary>
        private unsafe suObList* m_list;

        /// <summary>
        /// Turns one stored native object pointer into its managed wrapper. CopyTo and enumerator
        /// Current call it on every read, so reading the same item twice calls it twice.
        /// </summary>
        protected abstract unsafe CoreBody_c Create(CObject* obj);

        public unsafe BodyListBase()
        {
            // Raw native memory is allocated first and the list constructor then runs on it in
            // place. A null allocation leaves m_list null instead of throwing.
            suObList* l = (suObList*)NativeMethods.GlobalNew(72UL);
            {
                try
                {
                    m_list = (l != null) ? NativeMethods.suObList__ctor_int(l, 10) : null;
                }
                catch
                {
                    // If the in-place constructor throws, the raw block is freed before the
                    // exception is rethrown, so it does not leak.
                    NativeMethods.GlobalDeleteArray(l); throw;
                }
            }
            GC.KeepAlive(this);
        }

        ~BodyListBase()
        {
            // The finalizer passes false to mark this path for Dispose(bool) overrides.
            Dispose(false);
        }

        #region body_collection

        public virtual unsafe int Count
        {
            get
            {
                int count = NativeMethods.suObList_getCount(m_list);
                // KeepAlive after the native call stops the finalizer from releasing the list
                // while the call is still using it.
                GC.KeepAlive(this);
                return count;
            }
        }

        public virtual bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public virtual object SyncRoot
        {
            get
            {
                // The wrapper itself serves as the lock object for callers that synchronise on
                // SyncRoot.
                return this;
            }
        }

        /// <summary>
        /// Copies every item into arr, starting at arr[index]. For example, with index 2 and five
        /// items, items 0 to 4 land in arr[2] to arr[6].
        /// </summary>
        public virtual unsafe void CopyTo(Array arr, int index)
        {
            __POSITION* position = NativeMethods.suObList_getHeadPosition(m_list);
            {
                int idx = 0;
                // An empty list has a null head, so nothing is written and arr is left unchanged.
                if (position != null)
                {
                    // Adding this offset to idx turns a list position into an array slot, so the
                    // first item goes to slot index.
                    int offset = index;
                    do
                    {
                        if (idx >= 0)
                        {
                            // getAt yields a pointer to the stored slot, which is dereferenced to
                            // get the object pointer passed to Create.
                            CObject** ppvItem = NativeMethods.suObList_getAt(m_list, position);
                            arr.SetValue(Create(*ppvItem), offset + idx);
                        }
                        idx++;
                        // getNext returns null after the last item, which ends the loop.
                        position = NativeMethods.suObList_getNext(m_list, position);
                    }
                    while (position != null);
                }
                GC.KeepAlive(this);
            }
        }

        #endregion body_collection

        #region body_enumerator

        /// <summary>
        /// Each call returns a new enumerator positioned before the head, so separate loops over
        /// the list do not share a position.
        /// </summary>
        public virtual unsafe IEnumerator<CoreBody_c> GetEnumerator()
        {
            return new enumerator(this, m_list);
        }

        public virtual unsafe System.Collections.IEnumerator GetEnumeratorNonGeneric()
        {
            return new enumerator(this, m_list);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumeratorNonGeneric();
        }

        #endregion body_enumerator

        public unsafe suObList* ObList
        {
            get
            {
                return m_list;
            }
        }

        /// <summary>
        /// m_pos is the item Current reads and m_next is the position MoveNext steps to next.
        /// Starting with m_pos null and m_next at the head puts the enumerator before the first
        /// item.
        /// </summary>
        private class enumerator : IEnumerator<CoreBody_c>
        {
            public unsafe suObList* m_list;
            public unsafe __POSITION* m_pos;
            public unsafe __POSITION* m_next;
            public BodyListBase m_enumerableList;

            public unsafe enumerator(BodyListBase enumerableList, suObList* list)
            {
                m_list = list;
                m_pos = default;
                m_next = NativeMethods.suObList_getHeadPosition(list);
                m_enumerableList = enumerableList;
            }

            /// <summary>
            /// Copies the lookahead into m_pos and then fetches the position after it. With two
            /// items A and B, the first call sets m_pos to A and returns true, the second sets
            /// m_pos to B and returns true, and the third finds m_next null and returns false.
            /// </summary>
            public virtual unsafe bool MoveNext()
            {
                __POSITION* next = m_next;
                if (next != null)
                {
                    suObList* list = m_list;
                    if (list != null)
                    {
                        m_pos = next;
                        suObList* _ = list;
                        {
                            m_next = NativeMethods.suObList_getNext(list, next);
                            GC.KeepAlive(this);
                            return true;
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// Reads the item at m_pos and wraps it through the owning list's Create, so the value
            /// is meaningful only after MoveNext has returned true.
            /// </summary>
            public virtual unsafe CoreBody_c Current
            {
                get
                {
                    BodyListBase enumerableList = m_enumerableList;
                    CObject* pt = *NativeMethods.suObList_getAt(m_list, m_pos);
                    CoreBody_c result = enumerableList.Create(pt);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            unsafe object System.Collections.IEnumerator.Current
            {
                get
                {
                    BodyListBase enumerableList = m_enumerableList;
                    CObject* pt = *NativeMethods.suObList_getAt(m_list, m_pos);
                    CoreBody_c result = enumerableList.Create(pt);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            /// <summary>
            /// Re-reads the head position so that the next MoveNext lands on the first item again.
            /// </summary>
            public virtual unsafe void Reset()
            {
                m_pos = default;
                m_next = NativeMethods.suObList_getHeadPosition(m_list);
                GC.KeepAlive(this);
            }

            protected virtual void Dispose(bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Both explicit disposal and the finalizer end here and release the native list through
        /// ReleaseList.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseList();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit dispose keeps the finalizer from running
            // Dispose a second time.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    public partial class BodyList : BodyListBase
    {
        private unsafe moComponent_c* m_component;

        /// <summary>
        /// Deletes the list entries before letting the base release the list. On both the explicit
        /// and the finalizer paths, the finally block makes sure the base release still runs if
        /// DeleteEntries throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DeleteEntries();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    DeleteEntries();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
