/*
 * Exposes a native suObList of dimensions as an IEnumerable and ICollection of managed
 * CoreDimension_c wrappers. The list is allocated natively in the constructor and released through
 * DeleteResources from both Dispose and the finalizer. The enumerator walks the native positions.
 * Each read of Current or each element copied asks the subclass's Create for a fresh wrapper.
 * DimensionList implements Create by letting NativeManagedTypeMap_c choose a CoreDimension_c
 * subclass, and falls back to the plain class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using CoreInterface;

namespace IxreLor
{
    /// <summary>
    /// This is an IEnumerable class for lists of dimension objects.
    /// </summary>
    public abstract partial class DimensionListBase : IEnumerable<CoreDimension_c>, ICollection, IDisposable
    {
        unsafe suObList* m_list;
        /// <summary>
        /// Shares the list's native pointer rather than copying it, so the list must stay alive and
        /// unchanged while enumeration is under way.
        /// </summary>
        private class enumerator : IEnumerator<CoreDimension_c>
        {
            [CLSCompliant(false)]
            public unsafe suObList* m_list;

            [CLSCompliant(false)]
            public unsafe __POSITION* m_pos;

            [CLSCompliant(false)]
            public unsafe __POSITION* m_next;

            public DimensionListBase m_enumerableList;

            [CLSCompliant(false)]
            public unsafe enumerator(DimensionListBase enumerableList, suObList* list)
            {
                m_list = list;
                m_pos = null;
                // m_next always holds the position MoveNext will step to next. m_pos stays null
                // until the first MoveNext.
                m_next = m_list->GetHeadPosition();
                m_enumerableList = enumerableList;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual unsafe Boolean MoveNext()
            {
                __POSITION* next = m_next;

                if (next != null && m_list != null)
                {
                    // The pending position becomes current and the following one is fetched in
                    // advance. For a two-item list this gives true, true, then false once m_next
                    // is null.
                    m_pos = next;
                    suObList* pList = m_list;
                    m_next = pList->GetNext(next);

                    GC.KeepAlive(this);
                    return true;
                }

                return false;
            }

            public virtual unsafe CoreDimension_c Current
            {

                get 
                {
                    DimensionListBase enumerableList;
                    CObject* obj;
                    CoreDimension_c ret;

                    enumerableList = m_enumerableList;
                    obj = *m_list->GetAt(m_pos);
                    // A new wrapper is built on every access, so reading Current twice yields two
                    // distinct objects for the same native element.
                    ret = enumerableList.Create(obj);

                    GC.KeepAlive(this);
                    return ret; 
                }
            }

            unsafe object IEnumerator.Current
            {
                get
                {
                    DimensionListBase enumerableList;
                    CObject* obj;
                    CoreDimension_c ret;

                    enumerableList = m_enumerableList;
                    obj = *m_list->GetAt(m_pos);
                    ret = enumerableList.Create(obj);

                    GC.KeepAlive(this);
                    return ret;
                }
            }

            public virtual unsafe void Reset()
            {
                m_pos = null;
                // Reset only rewinds to the head, so a list changed meanwhile is walked in its new
                // state.
                m_next = m_list->GetHeadPosition();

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
        
        [CLSCompliant(false)]
        protected abstract unsafe CoreDimension_c Create(CObject* obj);

        //default constructor
        unsafe public DimensionListBase()
        {
            suObList* soList;

            // Raw native memory is allocated and then constructed in place. The resulting pointer
            // is owned by this object until DeleteResources runs.
            soList = (suObList*)(MyCObjectWrapper.New(72));
            soList = soList->Construct(10);
            m_list = soList;

            GC.KeepAlive(this);
        }

        ~DimensionListBase()
        {
            DeleteResources();
        }

        virtual public unsafe int Count
        {
            // The count comes from the native list on each read.
            get { int count; count = m_list->GetCount(); GC.KeepAlive(this); return count; }
        }

        virtual public Boolean IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        virtual public object SyncRoot
        {
            // The list itself serves as the lock object, since IsSynchronized reports false.
            get { return this; }
        }

        /// <summary>
        /// Copies all the objects stored in this list to the 
        /// non generic array..
        /// </summary>
        /// <param name="arr"> A valid array</param>
        /// <param name="index"> Initial position to start </param>
        unsafe virtual public void CopyTo(Array arr, int index)
        {
            __POSITION* pos = m_list->GetHeadPosition();
            int i = 0;

            if (pos != null)
            {
                do
                {
                    if (i >= 0)
                    {
                        // The element at position i of the list lands at arr[index + i]. For
                        // example, three elements with index 2 fill arr[2] through arr[4].
                        // SetValue throws if arr is too short or of the wrong element type.
                        arr.SetValue(Create(*(m_list->GetAt(pos))), index + i);
                    }
                    i++;
                    pos = m_list->GetNext(pos);
                } while (pos != null);
            }

            GC.KeepAlive(this);
        }

        unsafe virtual public IEnumerator<CoreDimension_c> GetEnumerator()
        {
            // Each call creates an independent enumerator that starts before the head.
            return new enumerator(this, m_list);
        }

        unsafe virtual public IEnumerator GetEnumeratorNonGeneric()
        {
            return new enumerator(this, m_list);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumeratorNonGeneric();
        }

        [CLSCompliant(false)]
        public unsafe suObList* ObList
        {
            get
            {
                return m_list;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both the disposing path and the finalizer path release the native list, because it
            // is unmanaged memory either way.
            if (disposing)
            {
                DeleteResources();
                return;
            }

            DeleteResources();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit dispose keeps DeleteResources from
            // running a second time on the finalizer thread.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// This class derives from the class that iterates a CObList of modeling objects, in this
    /// case it creates the managed wrapper for each dimension.
    /// </summary>
    public class DimensionList : DimensionListBase
    {
        unsafe protected override CoreDimension_c Create(CObject* obj)
        {
            object instance;

            // NativeManagedTypeMap_c picks the most specific registered wrapper for the object's
            // native class. A null result falls back to the plain CoreDimension_c.
            instance = NativeManagedTypeMap_c.GetInstance(typeof(CoreDimension_c), obj);
            if(instance != null)
            {
                GC.KeepAlive(this);
                return instance as CoreDimension_c;
            }

            return new CoreDimension_c(obj);
        }
    }
}
