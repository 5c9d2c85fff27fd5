/*
 * Defines view and sheet wrappers and a collection of views backed by a native object list.
 * CoreView_c and CoreSheet_c cast native view, sheet or general object pointers to the feature
 * type and forward them to the feature base. ViewListBase allocates the native list when
 * constructed, reports its count, copies items into arrays and enumerates them. It turns each
 * stored pointer into a CoreView_c through Create at the moment the item is read. ViewList
 * implements Create by reusing a wrapper already recorded in the managed type map and builds a new
 * CoreView_c only when none is found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreInterface;
using System.IO;

namespace IxreLor
{
    public class CoreView_c : CoreFeature_c
    {
        public CoreView_c(CoreFeature_c f) : base(f)
        {
        }
        /// <summary>
        /// Reinterprets a general object pointer as a feature pointer, so the caller must pass an
        /// object that is a feature.
        /// </summary>
        public unsafe CoreView_c(CObject* feat) : base((moFeature_c*)feat)
        {
        }
        /// <summary>
        /// A native view pointer is cast to the feature type for CoreFeature_c.
        /// </summary>
        public unsafe CoreView_c(moDrView* feat) : base((moFeature_c*)feat)
        {
        }
        public CoreView_c()
        {
        }
    }

    public abstract partial class ViewListBase : IEnumerable<CoreView_c>, System.Collections.ICollection, IDisposable
    {
        /// <summary>
        /// Native list holding the view items. It is shared with CopyTo, Count, ObList and each
        /// enumerator.
        /// </summary>
        private unsafe suObList* m_list;

        /// <summary>
        /// Makes the wrapper for one native item. It is called on every CopyTo slot and every
        /// Current read.
        /// </summary>
        protected abstract unsafe CoreView_c Create(CObject* obj);

        public unsafe ViewListBase()
        {
            // Raw native memory is allocated and the list is constructed in it in place. A null
            // allocation leaves m_list null.
            suObList* l = (suObList*)NativeMethods.GlobalNew(72UL);
            {
                try
                {
                    m_list = (l != null) ? NativeMethods.suObList__ctor_int(l, 10) : null;
                }
                catch
                {
                    // If the list constructor throws, the raw block is freed and the exception is
                    // rethrown.
                    NativeMethods.GlobalDeleteArray(l); throw;
                }
            }
            GC.KeepAlive(this);
        }

        ~ViewListBase()
        {
            // The finalizer runs the disposal path with false.
            Dispose(false);
        }

        #region view_collection

        public virtual unsafe int Count
        {
            get
            {
                int count = NativeMethods.suObList_getCount(m_list);
                // KeepAlive after the native count call keeps the finalizer from releasing the
                // list while the call runs.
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
                // Returns the collection itself as the lock object.
                return this;
            }
        }

        /// <summary>
        /// Copies every item into arr starting at arr[index]. For example, with index 3 and four
        /// items, items 0 to 3 go to arr[3] to arr[6].
        /// </summary>
        public virtual unsafe void CopyTo(Array arr, int index)
        {
            __POSITION* position = NativeMethods.suObList_getHeadPosition(m_list);
            {
                int idx = 0;
                // A null head means the list is empty, and arr is left unchanged.
                if (position != null)
                {
                    int offset = index;
                    do
                    {
                        if (idx >= 0)
                        {
                            // Dereferences the slot pointer from getAt to reach the stored object
                            // pointer handed to Create.
                            CObject** ppvItem = NativeMethods.suObList_getAt(m_list, position);
                            arr.SetValue(Create(*ppvItem), offset + idx);
                        }
                        idx++;
                        // The loop ends when getNext returns null after the last item.
                        position = NativeMethods.suObList_getNext(m_list, position);
                    }
                    while (position != null);
                }
                GC.KeepAlive(this);
            }
        }

        #endregion view_collection

        #region view_enumerator

        /// <summary>
        /// Each call yields a separate enumerator that starts before the head.
        /// </summary>
        public virtual unsafe IEnumerator<CoreView_c> GetEnumerator()
        {
            return new enumerator(this, m_list);
        }

        public virtual unsafe System.Collections.IEnumerator GetEnumeratorNonGeneric()
        {
            return new enumerator(this, m_list);
        }

        /// <summary>
        /// Forwards to the virtual GetEnumeratorNonGeneric, so an override there also governs
        /// non-generic enumeration.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumeratorNonGeneric();
        }

        #endregion view_enumerator

        /// <summary>
        /// Exposes the same native list pointer that the collection reads internally.
        /// </summary>
        public unsafe suObList* ObList
        {
            get
            {
                return m_list;
            }
        }

        /// <summary>
        /// Tracks the current position in m_pos and the lookahead in m_next, and uses the owning
        /// list's Create to wrap items.
        /// </summary>
        private class enumerator : IEnumerator<CoreView_c>
        {
            public unsafe suObList* m_list;
            public unsafe __POSITION* m_pos;
            public unsafe __POSITION* m_next;
            public ViewListBase m_enumerableList;

            public unsafe enumerator(ViewListBase enumerableList, suObList* list)
            {
                m_list = list;
                m_pos = default;
                m_next = NativeMethods.suObList_getHeadPosition(list);
                m_enumerableList = enumerableList;
            }

            /// <summary>
            /// Shifts the lookahead into m_pos and then reads the following position. For three
            /// items the call returns true three times, then false when m_next is null.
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
            /// Meaningful only after MoveNext returned true, because it wraps the item at m_pos
            /// through the owner's Create.
            /// </summary>
            public virtual unsafe CoreView_c Current
            {
                get
                {
                    ViewListBase enumerableList = m_enumerableList;
                    CObject* pt = *NativeMethods.suObList_getAt(m_list, m_pos);
                    CoreView_c result = enumerableList.Create(pt);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            unsafe object System.Collections.IEnumerator.Current
            {
                get
                {
                    ViewListBase enumerableList = m_enumerableList;
                    CObject* pt = *NativeMethods.suObList_getAt(m_list, m_pos);
                    CoreView_c result = enumerableList.Create(pt);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            /// <summary>
            /// Reloads the head and clears m_pos, so the next MoveNext returns the first item
            /// again.
            /// </summary>
            public virtual unsafe void Reset()
            {
                m_pos = default;
                m_next = NativeMethods.suObList_getHeadPosition(m_list);
                GC.KeepAlive(this);
            }

            /// <summary>
            /// Nothing is allocated by the enumerator, so there is nothing to release.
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
        /// Explicit disposal and the finalizer both release the native list through ReleaseList.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseList();
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose, finalization is suppressed so release happens only once.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    public class ViewList : ViewListBase
    {
        /// <summary>
        /// Returns a recorded wrapper for the pointer if one exists, and otherwise builds a new
        /// view wrapper.
        /// </summary>
        protected unsafe override CoreView_c Create(CObject* obj)
        {
            {
                // Lookup is keyed by the CoreView_c type and the native pointer.
                object recorded = NativeManagedTypeMap_c.GetInstance(typeof(CoreView_c), obj);
                if (recorded != null)
                {
                    GC.KeepAlive(this);
                    // The as cast yields null instead of throwing if the recorded object is not a
                    // CoreView_c.
                    return recorded as CoreView_c;
                }
            }
            // When no wrapper is recorded, a new CoreView_c is built around the pointer.
            return new CoreView_c(obj);
        }
    }

    public class CoreSheet_c : CoreFeature_c
    {
        public CoreSheet_c(CoreFeature_c f) : base(f)
        {
        }
        public unsafe CoreSheet_c(CObject* feat) : base((moFeature_c*)feat)
        {
        }
        /// <summary>
        /// A native sheet pointer is cast to the feature type for the base constructor.
        /// </summary>
        public unsafe CoreSheet_c(moDrSheet* feat) : base((moFeature_c*)feat)
        {
        }
        public CoreSheet_c()
        {
        }

        public int NumDualDimensions
        {
            get
            {
                return 0;
            }
        }

        public int NumDesignTable
        {
            get
            {
                return 0;
            }
        }
    }
}
