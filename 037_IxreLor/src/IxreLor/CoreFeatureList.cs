using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace IxreLor
{
    /// <summary>
    /// This class wraps the list of features stored in interface class. As such, it has to implement
    /// the enumeration interfaces. This is the specialized class used for the wrapper of features.
    /// </summary>
    public abstract partial class FeatureListBase : IEnumerable<CoreFeature_c>, ICollection, IDisposable
    {
        unsafe suObList* m_list;

        /// <summary>
        /// The class that implements the enumerator ofr lists of features.
        /// </summary>
        private class enumerator : IEnumerator<CoreFeature_c>
        {
            [CLSCompliant(false)]
            public unsafe suObList* m_list;

            [CLSCompliant(false)]
            public unsafe __POSITION* m_pos;

            [CLSCompliant(false)]
            public unsafe __POSITION* m_next;

            public FeatureListBase m_enumerableList;

            /// <summary>
            /// Constructor for the enumerator of features
            /// </summary>
            /// <param name="enumerableList"> A valid list object</param>
            /// <param name="list">the native list</param>
            [CLSCompliant(false)]
            public unsafe enumerator(FeatureListBase enumerableList, suObList* list)
            {
                m_list = list;
                m_pos = null;
                // Starts before the first element; Current is undefined until MoveNext returns
                // true.
                m_next = m_list->GetHeadPosition();
                m_enumerableList = enumerableList;
            }

            /// <summary>
            /// Implementation of the MoveNext method of an IEnumerator interface.
            /// </summary>
            /// <returns>false if there are no more elements, true if there are</returns>
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual unsafe Boolean MoveNext()
            {
                __POSITION* iter = m_next;

                // A null next position ends enumeration, and an empty list ends it at once.
                if (iter != null && m_list != null)
                {
                    m_pos = iter;
                    suObList* soList = m_list;
                    m_next = soList->GetNext(iter);

                    GC.KeepAlive(this);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Implementation of the generic Current method of an IEnumerator
            /// </summary>

            public virtual unsafe CoreFeature_c Current
            {

                get
                {

                    FeatureListBase enumerableList;
                    CObject* obj;
                    CoreFeature_c ret;

                    enumerableList = m_enumerableList;
                    // Current makes a new wrapper on every read; compare features by their native
                    // pointer, not by reference.
                    obj = *m_list->GetAt(m_pos);
                    ret = enumerableList.Create(obj);

                    GC.KeepAlive(this);

                    return ret;
                }
            }

            /// <summary>
            /// Implementation of the non generic Current method.
            /// </summary>
            unsafe object IEnumerator.Current
            {
                get
                {
                    FeatureListBase enumerableList;
                    CObject* obj;
                    CoreFeature_c ret;

                    // Generic interface on non-generic method
                    enumerableList = m_enumerableList;
                    obj = *m_list->GetAt(m_pos);
                    // The cast only confirms the type Create already returns.
                    ret = enumerableList.Create(obj);

                    GC.KeepAlive(this);
                    return ret;
                }
            }

            /// <summary>
            /// Moves the enumerator back to the start of the list.
            /// </summary>
            public virtual unsafe void Reset()
            {
                m_pos = null;
                // Reset goes back to the current head, so changes made to the list since then are
                // seen.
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

        /// <summary>
        /// Implementation of creator for the iterator. In this case we will
        /// create a feature
        /// </summary>
        /// <param name="obj">Any CObject (in fact can be uFeature, uConcept, uConface,...etc</param>
        /// 
        [CLSCompliant(false)]
        protected abstract unsafe CoreFeature_c Create(CObject* obj);

        /// <summary>
        /// Default constructor. Uses the do types constructor.
        /// </summary>
        [CLSCompliant(false)]
        unsafe public FeatureListBase()
        {
            suObList* soList;

            // Allocates raw native storage for the list and constructs it in place with a block
            // size of 10.
            soList = (suObList*)(MyCObjectWrapper.New(72));
            soList = soList->Construct(10);
            m_list = soList;

            GC.KeepAlive(this);
        }

        ~FeatureListBase()
        {
            DeleteResources();
        }


        /// <summary>
        /// Implementation of the ICollection Count accessor
        /// </summary>
        virtual public unsafe int Count
        {
            get { int count; count = m_list->GetCount(); GC.KeepAlive(this);  return count; }
        }

        /// <summary>
        /// Implementation of the ICollection IsSynchronized accessor.
        /// </summary>
        virtual public Boolean IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        virtual public object SyncRoot
        {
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
                    if (pos != null)
                    {
                        arr.SetValue(Create(*(m_list->GetAt(pos))), index + i);
                    }
                    i++;
                    // Advance the position after copying, or the loop repeats the same element.
                    pos = m_list->GetNext(pos);
                } while (pos != null);
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Implementation of the GetEnumerator interface
        /// </summary>
        unsafe virtual public IEnumerator<CoreFeature_c> GetEnumerator()
        {
            return new enumerator(this, m_list);
        }

        /// <summary>
        /// Non generic enumerator
        /// </summary>
        unsafe virtual public IEnumerator GetEnumeratorNonGeneric()
        {
            return new enumerator(this, m_list);
        }

        /// <summary>
        /// A hidden implementation interface for the enumeratble object
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumeratorNonGeneric();
        }

        /// <summary>
        /// Returns the list being managed.
        /// </summary>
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
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// This class derives from the class that iterates a CObList of modeling objects, in this
    /// case it creates the managed wrapper for each feature.
    /// </summary>
    public class FeatureList : FeatureListBase
    {
        /// <summary>
        /// A registered subclass constructor for the native type is used first; otherwise a plain
        /// feature wrapper is returned.
        /// </summary>
        unsafe protected override CoreFeature_c Create(CObject* obj)
        {
            object instance;

            instance = NativeManagedTypeMap_c.GetInstance(typeof(CoreFeature_c), obj);
            if (instance != null)
            {
                GC.KeepAlive(this);
                return instance as CoreFeature_c;
            }

            return new CoreFeature_c(obj);
        }
    }
}
