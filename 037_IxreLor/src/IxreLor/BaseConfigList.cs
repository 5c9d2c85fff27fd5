/*
 * Presents a native object list as a read-only collection of BaseConfig_c. The constructor
 * allocates and builds the native list. Native code fills it through ObList. Count, CopyTo and the
 * nested enumerator walk it from its head position to each next position. Every visited entry goes
 * through the subclass's Create, so a managed wrapper is produced each time an entry is read.
 * Dispose ignores its flag and always calls ReleaseList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using IxreLor;
namespace IxreLor
{
    public abstract partial class BaseConfigList : IEnumerable<BaseConfig_c>, ICollection, IDisposable
    {
        private unsafe suObList *m_list;
        

        /// <summary>
        /// Maps one native entry pointer to a managed wrapper. It is called once per CopyTo slot
        /// and on every read of Current.
        /// </summary>
        protected abstract unsafe BaseConfig_c Create(CObject *obj);

        public unsafe BaseConfigList()
        {
            // Raw memory is allocated first and the list is built in place with argument 10. If
            // allocation returns null, m_list ends up null.
            suObList *obList = (suObList *) Module1.operatorNew(72UL);
            bool constructed = false;
            suObList *retval;
            try
            {
                if (obList != null)
                {
                    retval = obList->construct(10);
                }
                else
                {
                    retval = null;
                }
                constructed = true;
            }
            finally
            {
                // constructed is still false only when construct threw. The raw block is then
                // passed, with destroyObList, to the unwind helper before the exception
                // propagates.
                if (!constructed)
                {
                    Module1.___CxxCallUnwindDelDtor((delegate*<void *, void>)(&Module1.destroyObList), (void *)obList);
                }
            }
            m_list = retval;
            GC.KeepAlive(this);
        }

        public virtual unsafe int Count
        {
            get
            {
                // Count comes from the native list, not a managed field, so it reflects entries
                // that native code added through ObList.
                int count = ((su_CObList *) m_list)->getCount();
                GC.KeepAlive(this);
                return count;
            }
        }

        public virtual bool IsSynchronized
        {
            get
            {
                // Access is not synchronized, and SyncRoot is the collection itself.
                return false;
            }
        }

        public virtual Object SyncRoot
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Writes every entry of the native list into the array starting at slot index,
        /// because offset + idx equals index plus idx. With index 2 and five entries, entries 0
        /// to 4 go to slots 2 to 6. An empty list writes nothing.
        /// </summary>
        public virtual unsafe void CopyTo(Array arr, int index)
        {
            __POSITION *pos = ((su_CObList *) m_list)->getHeadPosition();
            int idx = 0;
            if (pos != null)
            {
                int offset = index;
                do
                {
                    CObject **cObjectPPtr = ((su_CObList *) m_list)->getCObjectPPtr(pos);
                    arr.SetValue(Create(*cObjectPPtr), offset + idx);
                    idx++;
                    pos = ((su_CObList *) m_list)->getNext(pos);
                }
                while (pos != null);
            }
            GC.KeepAlive(this);
        }

        public virtual unsafe IEnumerator<BaseConfig_c> GetEnumerator()
        {
            // The enumerator keeps this collection, for Create, and the native pointer it walks.
            // It is the same type for generic and non-generic use.
            return new enumerator(this, m_list);
        }

        public virtual unsafe IEnumerator GetEnumeratorNonGeneric()
        {
            return new enumerator(this, m_list);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumeratorNonGeneric();
        }

        public unsafe suObList *ObList
        {
            get { return m_list; }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // ReleaseList runs whatever the value of disposing.
            ReleaseList();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private class enumerator : IEnumerator<BaseConfig_c>
        {
            public unsafe suObList *m_list;

            /// <summary>
            /// The entry that Current reads. It stays null until the first successful MoveNext.
            /// </summary>
            public unsafe __POSITION *m_pos;

            /// <summary>
            /// The position MoveNext will visit next. Null means the end of the list.
            /// </summary>
            public unsafe __POSITION *m_next;

            public BaseConfigList m_enumerableList;

            /// <summary>
            /// Starts before the first element: no current position, with the head queued as next.
            /// </summary>
            public unsafe enumerator(BaseConfigList enumerableList, suObList *list)
            {
                m_list = list;
                m_pos = null;
                m_next = ((su_CObList *) list)->getHeadPosition();
                m_enumerableList = enumerableList;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual unsafe bool MoveNext()
            {
                // For a list A, B, the first call sets pos to A and next to B. The second sets pos
                // to B and next to null. The third returns false and leaves pos at B.
                __POSITION *next = m_next;
                if (next != null)
                {
                    suObList *list = m_list;
                    // A null native list yields no elements even if a position is queued.
                    if (list != null)
                    {
                        m_pos = next;
                        suObList *obList = list;
                        m_next = ((su_CObList *) obList)->getNext(next);
                        GC.KeepAlive(this);
                        return true;
                    }
                }
                return false;
            }

            public virtual unsafe BaseConfig_c Current
            {
                get
                {
                    BaseConfigList enumerableList = m_enumerableList;
                    // Create runs on every read, so reading Current twice calls it twice.
                    CObject *obj = *((su_CObList *) m_list)->getCObjectPPtr(m_pos);
                    BaseConfig_c retval = enumerableList.Create(obj);
                    GC.KeepAlive(this);
                    return retval;
                }
            }

            unsafe Object IEnumerator.Current
            {
                get
                {
                    BaseConfigList enumerableList = m_enumerableList;
                    CObject *obj = *((su_CObList *) m_list)->getCObjectPPtr(m_pos);
                    BaseConfig_c retval = enumerableList.Create(obj);
                    GC.KeepAlive(this);
                    return retval;
                }
            }

            public virtual unsafe void Reset()
            {
                m_pos = null;
                // Returns to the start state, so the next MoveNext lands on the head again.
                m_next = ((su_CObList *) m_list)->getHeadPosition();
                GC.KeepAlive(this);
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }
    }
}
