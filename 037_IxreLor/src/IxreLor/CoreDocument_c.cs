/*
 * Defines assembly and reference wrappers, plus a collection of references backed by a native
 * object list. CoreAssembly_c and CoreReference_c only forward their native pointers to the base
 * constructors, and reference pointers are cast to the feature type. ReferenceListBase owns the
 * native list, reports its count and turns each stored pointer into a CoreReference_c through
 * Create whenever CopyTo or its enumerator reads an item. ReferenceList implements Create by first
 * asking the managed type map for a wrapper already recorded for the pointer, so repeated reads
 * can return the same managed object instead of new ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreInterface;
using System.IO;

namespace IxreLor
{
    public class CoreAssembly_c : CoreModel_c
    {
        public unsafe CoreAssembly_c(moModel_c* model) : base(model) 
        { 
        }

        public unsafe CoreAssembly_c(ModelContext_c* context) : base(context) 
        {
        }
    }

    public class CoreReference_c : CoreFeature_c
    {
        public CoreReference_c(CoreFeature_c f) : base(f)
        {
        }
        /// <summary>
        /// Reinterprets a general native object pointer as a feature pointer for the base, so the
        /// caller must pass an object that really is a feature.
        /// </summary>
        public unsafe CoreReference_c(CObject* feat) : base((moFeature_c*)feat)
        {
        }
        /// <summary>
        /// A native reference pointer is cast to the feature type before being handed to
        /// CoreFeature_c.
        /// </summary>
        public unsafe CoreReference_c(moReference_c* feat) : base((moFeature_c*)feat)
        {
        }
        public CoreReference_c()
        {
        }
    }

    public abstract partial class ReferenceListBase : IEnumerable<CoreReference_c>, System.Collections.ICollection, IDisposable
    {
        /// <summary>
        /// Native list of reference items. CopyTo, Count, ObList and every enumerator from this
        /// list read it.
        /// </summary>
        private unsafe suObList* m_list;

        /// <summary>
        /// Builds the managed wrapper for one native item. It runs on each CopyTo slot and each
        /// Current read, not once per item in advance.
        /// </summary>
        protected abstract unsafe CoreReference_c Create(CObject* obj);

        public unsafe ReferenceListBase()
        {
            // Allocates raw native memory and constructs the list in it. If the allocation returns
            // null, m_list stays null.
            suObList* l = (suObList*)NativeMethods.GlobalNew(72UL);
            {
                try
                {
                    m_list = (l != null) ? NativeMethods.suObList__ctor_int(l, 10) : null;
                }
                catch
                {
                    // Frees the raw block when the list constructor throws, then rethrows the same
                    // exception.
                    NativeMethods.GlobalDeleteArray(l); throw;
                }
            }
            GC.KeepAlive(this);
        }

        ~ReferenceListBase()
        {
            // Finalizer path: passes false to Dispose(bool).
            Dispose(false);
        }

        #region reference_collection

        public virtual unsafe int Count
        {
            get
            {
                int count = NativeMethods.suObList_getCount(m_list);
                // Holds this wrapper alive past the native count call so a finalizer cannot
                // release the list mid-call.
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
                return this;
            }
        }

        /// <summary>
        /// Copies every item into arr, starting at arr[index]. For example, with index 1 and
        /// three items, items 0, 1 and 2 go to arr[1], arr[2] and arr[3].
        /// </summary>
        public virtual unsafe void CopyTo(Array arr, int index)
        {
            __POSITION* position = NativeMethods.suObList_getHeadPosition(m_list);
            {
                int idx = 0;
                // When the head position is null the list is empty and the array is not touched.
                if (position != null)
                {
                    int offset = index;
                    do
                    {
                        if (idx >= 0)
                        {
                            // The slot pointer from getAt is dereferenced to reach the stored
                            // object pointer.
                            CObject** ppvItem = NativeMethods.suObList_getAt(m_list, position);
                            arr.SetValue(Create(*ppvItem), offset + idx);
                        }
                        idx++;
                        // Stepping stops when getNext gives null, which happens after the last
                        // item.
                        position = NativeMethods.suObList_getNext(m_list, position);
                    }
                    while (position != null);
                }
                GC.KeepAlive(this);
            }
        }

        #endregion reference_collection

        #region reference_enumerator

        /// <summary>
        /// Returns a new enumerator each time, starting before the first item.
        /// </summary>
        public virtual unsafe IEnumerator<CoreReference_c> GetEnumerator()
        {
            return new enumerator(this, m_list);
        }

        public virtual unsafe System.Collections.IEnumerator GetEnumeratorNonGeneric()
        {
            return new enumerator(this, m_list);
        }

        /// <summary>
        /// The non-generic interface forwards to the virtual GetEnumeratorNonGeneric, so an
        /// override there also changes non-generic enumeration.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumeratorNonGeneric();
        }

        #endregion reference_enumerator

        /// <summary>
        /// Gives callers the same native list pointer that Count, CopyTo and the enumerators use.
        /// </summary>
        public unsafe suObList* ObList
        {
            get
            {
                return m_list;
            }
        }

        /// <summary>
        /// Walks the native list by position. m_pos marks the current item and m_next the one after
        /// it, and the back reference to the owning list supplies Create.
        /// </summary>
        private class enumerator : IEnumerator<CoreReference_c>
        {
            public unsafe suObList* m_list;
            public unsafe __POSITION* m_pos;
            public unsafe __POSITION* m_next;
            public ReferenceListBase m_enumerableList;

            public unsafe enumerator(ReferenceListBase enumerableList, suObList* list)
            {
                m_list = list;
                m_pos = default;
                m_next = NativeMethods.suObList_getHeadPosition(list);
                m_enumerableList = enumerableList;
            }

            /// <summary>
            /// Moves m_next into m_pos and advances m_next, returning false once no next position
            /// remains. A one-item list returns true once, then false.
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
            /// Valid only after MoveNext returned true, because it reads the item at m_pos and
            /// wraps it through the owner's Create.
            /// </summary>
            public virtual unsafe CoreReference_c Current
            {
                get
                {
                    ReferenceListBase enumerableList = m_enumerableList;
                    CObject* pt = *NativeMethods.suObList_getAt(m_list, m_pos);
                    CoreReference_c result = enumerableList.Create(pt);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            unsafe object System.Collections.IEnumerator.Current
            {
                get
                {
                    ReferenceListBase enumerableList = m_enumerableList;
                    CObject* pt = *NativeMethods.suObList_getAt(m_list, m_pos);
                    CoreReference_c result = enumerableList.Create(pt);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            /// <summary>
            /// Clears m_pos and reloads the head, which returns the enumerator to its starting
            /// state.
            /// </summary>
            public virtual unsafe void Reset()
            {
                m_pos = default;
                m_next = NativeMethods.suObList_getHeadPosition(m_list);
                GC.KeepAlive(this);
            }

            /// <summary>
            /// The enumerator allocates nothing of its own, so disposing it releases nothing.
            /// </summary>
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
        /// Explicit and finalizer disposal both release the native list here through ReleaseList.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseList();
        }

        public void Dispose()
        {
            Dispose(true);
            // Once disposed explicitly, the finalizer is suppressed so release does not run twice.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    public class ReferenceList : ReferenceListBase
    {
        /// <summary>
        /// Prefers an existing managed wrapper for the pointer over building a new one.
        /// </summary>
        protected unsafe override CoreReference_c Create(CObject* obj)
        {
            {
                // Looks up an instance recorded for this native pointer under the CoreReference_c
                // type.
                object recorded = NativeManagedTypeMap_c.GetInstance(typeof(CoreReference_c), obj);
                if (recorded != null)
                {
                    GC.KeepAlive(this);
                    // The as cast gives null rather than throwing if the recorded object is of
                    // another type.
                    return recorded as CoreReference_c;
                }
            }
            // With nothing recorded, a fresh wrapper is built around the pointer.
            return new CoreReference_c(obj);
        }
    }
}
